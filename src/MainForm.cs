/*
 * Finds a USB programmer by vendor and product ID, with name and serial string checks off Linux,
 * and keeps a connection flag current through a device notifier. That flag enables or disables the
 * Scan button. A scan opens the device, sends the chosen clock, then probes each 7-bit I2C address
 * from 0x08 to 0x77 with a vendor control request, listing responders with an optional description
 * from a text file. The static MyUsbRegistry, set by FindATBUSBaspDevice, is what
 * OpenATBUSBaspDevice opens off Linux, so a successful search must come before a scan there.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using LibUsbDotNet.DeviceNotify;

namespace EvriRex
{
	public partial class MainForm : Form
	{
        //================================================================================

        static UsbRegistry MyUsbRegistry = null;
        /// <summary>
        /// Null until OpenATBUSBaspDevice first runs; SendToATBUSBaspDevice and both close paths
        /// use it.
        /// </summary>
        static UsbDevice MyUsbDevice = null;
        /// <summary>
        /// Used only by the Linux path of OpenATBUSBaspDevice, which opens by vendor and product ID
        /// alone.
        /// </summary>
        static UsbDeviceFinder MyUsbFinder = new UsbDeviceFinder(ATBUSBasp_VID, ATBUSBasp_PID);
        /// <summary>
        /// Subscribed in the constructor and unsubscribed in MainFormFormClosing.
        /// </summary>
        public static IDeviceNotifier UsbDeviceNotifier = null;

        const string ATBUSBasp_NAME = "USBasp";
        const short ATBUSBasp_PID = 0x05DC;
        const short ATBUSBasp_VID = 0x16C0;
        const string ATBUSBasp_SERIAL_STRING = "www.atnel.pl";

        /// <summary>
        /// Current connection state; SetATBUSBaspStatus turns it into the button state and status
        /// label.
        /// </summary>
        bool ATBUSBasp = false;

        /// <summary>
        /// True once at least one description line has been parsed; CheckI2CDeviceDescription
        /// returns an empty string while it is false.
        /// </summary>
        bool I2CDescriptionInfo = false;

        const string I2C_DESCRIPTION_FILE = "i2c_table.txt";

        /// <summary>
        /// The scan covers 0x08 through 0x77 inclusive, 112 addresses; these bounds also set the
        /// progress bar range.
        /// </summary>
        const byte I2C_7BIT_ADDRESS_MIN = 0x08;
        const byte I2C_7BIT_ADDRESS_MAX = 0x77;

        /// <summary>
        /// Sent as the request code of the setup packet.
        /// </summary>
        const byte USBASP_I2C_SLA_CHECK = 100;
        const byte USBASP_FUNC_I2C_BITRATE = 101;

        //================================================================================

		public MainForm()
		{
			InitializeComponent();

			// ShowDialog is modal, so device lookup and notifier setup wait until the splash form
			// closes.
			SplashForm splashForm = new SplashForm();
			splashForm.ShowDialog();

			progressBarScan.Minimum = I2C_7BIT_ADDRESS_MIN;
			progressBarScan.Maximum = I2C_7BIT_ADDRESS_MAX;

            // The first lookup runs before the notifier is enabled; later plug and unplug changes
            // arrive through OnDeviceNotifyEvent.
            ATBUSBasp = FindATBUSBaspDevice();
            SetATBUSBaspStatus();
            UsbDeviceNotifier = DeviceNotifier.OpenDeviceNotifier();
            UsbDeviceNotifier.OnDeviceNotify += OnDeviceNotifyEvent;
            UsbDeviceNotifier.Enabled = true;

            // The description file is read once, at startup.
            I2CDescriptionInfo = readI2CDeviceDescriptionFile();

        }

        //---------------------------------------------------------

        private void OnDeviceNotifyEvent(object sender, DeviceNotifyEventArgs e)
        {
            // Events for any other device are ignored.
            if ((e.Device.IdProduct == ATBUSBasp_PID) && (e.Device.IdVendor == ATBUSBasp_VID))
            {
                if (e.EventType == EventType.DeviceArrival)
                {
                    // On Linux an arrival with matching IDs counts as connected; elsewhere the
                    // full registry search runs again, which also refreshes MyUsbRegistry for the
                    // next open.
                    if (UsbDevice.IsLinux)
                    {
                        ATBUSBasp = true;
                    }
                    else
                    {
                        ATBUSBasp = FindATBUSBaspDevice();
                    }
                }
                else
                if (e.EventType == EventType.DeviceRemoveComplete)
                {
                    ATBUSBasp = false;
                }
                // Runs for every event type of this device; types other than arrival and removal
                // leave the flag unchanged.
                SetATBUSBaspStatus();
            }
        }

        //---------------------------------------------------------

        private bool FindATBUSBaspDevice()
        {

            bool result = false;
            UsbRegDeviceList allDevices = UsbDevice.AllDevices;

            foreach (UsbRegistry usbRegistry in allDevices)
            {
                // Each entry has its own try, so an entry that throws while its name or serial is
                // read is skipped and the search goes on.
                try
                {
                    if ((usbRegistry.Vid == ATBUSBasp_VID) && (usbRegistry.Pid == ATBUSBasp_PID))
                    {
                        // When several entries match, the last one is kept in MyUsbRegistry.
                        if ((UsbDevice.IsLinux) || ((usbRegistry.Name == ATBUSBasp_NAME) && (usbRegistry.Device.Info.SerialString == ATBUSBasp_SERIAL_STRING)))
                        {
                            MyUsbRegistry = usbRegistry;
                            result = true;
                        }
                    }
                }
                catch { }
            }

            UsbDevice.Exit();

            return result;
        }

        //---------------------------------------------------------

        private bool CheckATBUSBaspDevice()
        {
            return MyUsbRegistry.IsAlive;
        }

        //---------------------------------------------------------

        private bool OpenATBUSBaspDevice()
        {
            bool result = false;

            try
            {
                // Any exception, such as a null MyUsbRegistry when no device was ever found,
                // leaves the result false.
                if (UsbDevice.IsLinux)
                {
                    MyUsbDevice = UsbDevice.OpenUsbDevice(MyUsbFinder);
                    if (MyUsbDevice != null)
                    {
                        result = true;
                    }

                }
                else
                {
                    if (MyUsbRegistry.Open(out MyUsbDevice))
                    {
                        result = true;
                    }
                }

            }
            catch
            {
            }

            return result;

        }

        //---------------------------------------------------------

        private void CloseATBUSBaspDevice()
        {
            try
            {
                // The try also swallows the exception thrown when MyUsbDevice is still null.
                if (MyUsbDevice.IsOpen)
                {
                    MyUsbDevice.Close();
                }
            }
            catch
            {
            }
        }

        //---------------------------------------------------------

        private bool SendToATBUSBaspDevice(UsbSetupPacket setupPacket, byte[] dataBuffer)
        {
            int length;

            // Counts as success only when the transfer succeeds and fewer than 5 bytes come back,
            // though 254 are requested; a 1-byte reply gives true, a 5-byte reply false.
            if (MyUsbDevice.ControlTransfer(ref setupPacket, dataBuffer, dataBuffer.Length, out length) && length < 5)
            {
                return true;
            }

            return false;
        }

        //---------------------------------------------------------

        private bool i2cSetSCL(short clock)
        {
            // The buffer length equals the wLength of 254 in the packet; 0xC0 is the standard
            // request type for a vendor request read from device to host.
            byte[] dataBuffer = new byte[254];

            // The track bar value, 5 to 800, goes unchanged into wValue.
            UsbSetupPacket setupPacket = new UsbSetupPacket(0xC0, USBASP_FUNC_I2C_BITRATE, clock, 0x00, 254);

            if (SendToATBUSBaspDevice(setupPacket, dataBuffer) == true)
            {
                return true;
            }

            return false;
        }

        //---------------------------------------------------------

        private bool i2cCheck(byte address)
        {
            byte[] dataBuffer = new byte[254];
            // The address travels in wValue; ButtonScanClick passes the 8-bit form, the 7-bit
            // address shifted left by one.
            UsbSetupPacket setupPacket = new UsbSetupPacket(0xC0, USBASP_I2C_SLA_CHECK, address, 0x00, 254);

            if (SendToATBUSBaspDevice(setupPacket, dataBuffer) == true)
            {
                return true;
            }
           
            return false;
        }

        //---------------------------------------------------------

        private void SetATBUSBaspStatus()
        {
            if (ATBUSBasp)
            {
                buttonScan.Enabled = true;
                toolStripStatusLabelATBUSBaspStatus.BackColor = Color.YellowGreen;
                toolStripStatusLabelATBUSBaspStatus.Text = "ATB-USBasp Connected";
            }
            else
            {
                buttonScan.Enabled = false;
                toolStripStatusLabelATBUSBaspStatus.BackColor = Color.Red;
                toolStripStatusLabelATBUSBaspStatus.Text = "ATB-USBasp Disconnected";
            }
        }

        //---------------------------------------------------------

        struct I2CDeviceDescription
        {
            public byte Address;
            public string Description;
        }

        //---------------------------------------------------------

        private String CheckI2CDeviceDescription(byte address)
        {
            // Stays empty when no descriptions were loaded.
            string result = "";

            if (I2CDescriptionInfo == true)
            {
                // Find returns the first match, or a default struct with a null Description when
                // no line has this address.
                I2CDeviceDescription description = listI2CDeviceDescriptions.Find(x => x.Address == address);
                result = description.Description;
            }

            return result;
        }

        //---------------------------------------------------------

        List<I2CDeviceDescription> listI2CDeviceDescriptions = new List<I2CDeviceDescription>();

        private bool readI2CDeviceDescriptionFile()
        {
            bool result = false;
            try
            {
                string line;
                I2CDeviceDescription description;

                // A relative path resolved against the current directory; a missing file falls to
                // the outer catch and returns false.
                using (StreamReader streamReader = new StreamReader(I2C_DESCRIPTION_FILE))
                {
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        try
                        {
                            // Expected line form: two hex digits, one separator character, then
                            // the text, so "3C display" gives address 0x3C and text "display";
                            // lines too short or not hex are skipped by the inner catch.
                            description.Address = Convert.ToByte(line.Substring(0, 2), 16);
                            description.Description = line.Substring(3);
                            listI2CDeviceDescriptions.Add(description);
                            result = true;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        //---------------------------------------------------------

        private void ShowClosingInfo()
        {
            // Every item but the first is removed, and the first is then widened to the full strip
            // width.
            while (statusStrip.Items.Count > 1)
            {
                statusStrip.Items.RemoveAt(1);
            }

            statusStrip.Items[0].Text = "Closing BELNOZA-I2Cscan application ...";
            statusStrip.Items[0].BackColor = Color.DimGray;
            statusStrip.Items[0].ForeColor = Color.White;
            statusStrip.Items[0].Size = new System.Drawing.Size(636, 32);

            // Forces an immediate paint, because the closing handler ends the process before the
            // message loop would repaint.
            statusStrip.Refresh();
        }

        //---------------------------------------------------------

        private void SetProgressNoAnimation(ProgressBar pb, int value)
        {
            // To get around that, you need to either Step past your goal, or momentarily pause the updates.
            // http://stackoverflow.com/questions/5332616/disabling-net-progressbar-animation-when-changing-value
            if (value == pb.Maximum)
            {
                // Special case, can't increment past Maximum.
                pb.Value = value;
                // At the maximum, say 119, the bar is set 119, 118, 119; below it, say 50, it is
                // set 51 then 50.
                pb.Value = value - 1;
            }
            else
            {
                pb.Value = value + 1;
            }

            pb.Value = value;
        }

        //================================================================================

        private void ButtonScanClick(object sender, EventArgs e)
        {

            // Controls are disabled because Application.DoEvents inside the loop lets UI events
            // run, and a second scan or a speed change mid-scan must not start.
            buttonScan.Enabled = false;
            trackBarI2CSpeed.Enabled = false;
            // Clearing first restarts the Nbr column at 1.
            listViewI2CDevices.Items.Clear();
            if (OpenATBUSBaspDevice() == true)
            {
                if (i2cSetSCL((short) trackBarI2CSpeed.Value) == true)
                {
                    progressBarScan.Value = I2C_7BIT_ADDRESS_MIN;
                    progressBarScan.Visible = true;
                    labelProgress.Text = "0x" + I2C_7BIT_ADDRESS_MIN.ToString("X2");
                    labelProgress.Visible = true;

                    // The upper bound I2C_7BIT_ADDRESS_MAX keeps the byte counter from wrapping.
                    for (byte b = I2C_7BIT_ADDRESS_MIN; b <= I2C_7BIT_ADDRESS_MAX; b++)
                    {
                        SetProgressNoAnimation(progressBarScan, b);

                        // For 7-bit address 0x3C the request carries 0x78; the row then shows
                        // "0x3C (60)" and "0x78 (120)".
                        if (i2cCheck((byte) (b << 1)) == true)
                        {
                            // The count before Add is the index of the new row, so its number is
                            // that index plus one.
                            int i = listViewI2CDevices.Items.Count;
                            listViewI2CDevices.Items.Add((i + 1).ToString());
                            listViewI2CDevices.Items[i].SubItems.Add("0x" + b.ToString("X2") + " (" + b.ToString() + ")");
                            listViewI2CDevices.Items[i].SubItems.Add("0x" + (b << 1).ToString("X2") + " (" + (b << 1).ToString() + ")");
                            listViewI2CDevices.Items[i].SubItems.Add(CheckI2CDeviceDescription(b));
                        }
                        labelProgress.Text = "0x" + b.ToString("X2");
                        // Lets the progress bar and label repaint after each address.
                        Application.DoEvents();
                    }

                    // -2 is the WinForms value that auto-sizes a column; on this last column it
                    // takes the remaining width.
                    listViewI2CDevices.Columns[3].Width = -2;

                    labelProgress.Visible = false;
                    progressBarScan.Visible = false;

                    if (listViewI2CDevices.Items.Count == 0)
                    {
                        MessageBox.Show("No I2C device found.", "BELNOZA-I2Cscan", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Found I2C devices: " + listViewI2CDevices.Items.Count + ".", "BELNOZA-I2Cscan", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Can't set SCK Clock.", "BELNOZA-I2Cscan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Closed whether or not the clock was set; not reached when the open failed.
                CloseATBUSBaspDevice();
            }
            else
            {
                MessageBox.Show("Can't open ATB-USBasp device.", "BELNOZA-I2Cscan", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Controls come back after every outcome, including a failed open.
            trackBarI2CSpeed.Enabled = true;
            buttonScan.Enabled = true;
        }

        //---------------------------------------------------------

        private void TrackBarI2CSpeedValueChanged(object sender, EventArgs e)
        {
            // The label shows the raw track bar value next to the kHz unit in labelSCLSpeedInfo.
            labelSCLSpeed.Text = trackBarI2CSpeed.Value.ToString();
        }

        //---------------------------------------------------------

        private void MainFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // The notifier is disabled and unsubscribed first so no device event runs while the
            // form shuts down.
            ShowClosingInfo();
            UsbDeviceNotifier.Enabled = false;
            UsbDeviceNotifier.OnDeviceNotify -= OnDeviceNotifyEvent;

            try
            {
                if (MyUsbDevice.IsOpen)
                {
                    MyUsbDevice.Close();
                }
            }
            catch
            {
            }
            
            // Ends the process from inside the handler with exit code 0, so Application.Run in
            // Main never returns normally.
            Environment.Exit(0);
        }

        //---------------------------------------------------------
    }
}
