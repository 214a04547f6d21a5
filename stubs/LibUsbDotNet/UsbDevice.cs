// Stand-in for LibUsbDotNet, which can't be had here: only the members EvriRex calls, handed on
// to Debian's libusb-1.0.
using System;
using System.Runtime.InteropServices;
using System.Text;
using LibUsbDotNet.Main;

namespace LibUsbDotNet
{
	/// <summary>
	/// An opened USB device. It owns its own libusb context, so UsbDevice.Exit() leaves it open.
	/// </summary>
	public class UsbDevice
	{
		const string LIBUSB = "libusb-1.0.so.0";

		[StructLayout(LayoutKind.Sequential)]
		internal struct DeviceDescriptor
		{
			public byte bLength, bDescriptorType;
			public ushort bcdUSB;
			public byte bDeviceClass, bDeviceSubClass, bDeviceProtocol, bMaxPacketSize0;
			public ushort idVendor, idProduct, bcdDevice;
			public byte iManufacturer, iProduct, iSerialNumber, bNumConfigurations;
		}

		[DllImport(LIBUSB)] internal static extern int libusb_init(out IntPtr context);
		[DllImport(LIBUSB)] internal static extern void libusb_exit(IntPtr context);
		[DllImport(LIBUSB)] static extern int libusb_get_device_list(IntPtr context, out IntPtr list);
		[DllImport(LIBUSB)] static extern void libusb_free_device_list(IntPtr list, int unrefDevices);
		[DllImport(LIBUSB)] static extern int libusb_get_device_descriptor(IntPtr device, out DeviceDescriptor descriptor);
		[DllImport(LIBUSB)] internal static extern byte libusb_get_bus_number(IntPtr device);
		[DllImport(LIBUSB)] internal static extern byte libusb_get_device_address(IntPtr device);
		[DllImport(LIBUSB)] static extern int libusb_open(IntPtr device, out IntPtr handle);
		[DllImport(LIBUSB)] static extern void libusb_close(IntPtr handle);
		[DllImport(LIBUSB)] static extern int libusb_get_string_descriptor_ascii(IntPtr handle, byte index, byte[] data, int length);
		[DllImport(LIBUSB)] static extern int libusb_control_transfer(IntPtr handle, byte requestType, byte request, ushort value, ushort index, byte[] data, ushort length, uint timeout);

		static IntPtr listContext = IntPtr.Zero;

		IntPtr context;
		IntPtr handle;
		internal readonly byte SerialNumberIndex;

		UsbDevice(IntPtr context, IntPtr handle, byte serialNumberIndex)
		{
			this.context = context;
			this.handle = handle;
			SerialNumberIndex = serialNumberIndex;
		}

		public static bool IsLinux
		{
			get { return Environment.OSVersion.Platform == PlatformID.Unix; }
		}

		/// <summary>
		/// The devices libusb sees now, each with its bus, address and device descriptor.
		/// </summary>
		public static UsbRegDeviceList AllDevices
		{
			get
			{
				if (listContext == IntPtr.Zero)
				{
					libusb_init(out listContext);
				}
				UsbRegDeviceList result = new UsbRegDeviceList();
				ForEachDevice(listContext, (device, descriptor) =>
				{
					result.Add(new UsbRegistry(libusb_get_bus_number(device), libusb_get_device_address(device), descriptor));
					return false;
				});
				return result;
			}
		}

		/// <summary>
		/// Releases the context that AllDevices holds.
		/// </summary>
		public static void Exit()
		{
			if (listContext != IntPtr.Zero)
			{
				libusb_exit(listContext);
				listContext = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Calls found for each device of the context until it returns true. The device pointer is
		/// valid only inside the call.
		/// </summary>
		internal static void ForEachDevice(IntPtr context, Func<IntPtr, DeviceDescriptor, bool> found)
		{
			IntPtr list;
			int count = libusb_get_device_list(context, out list);
			for (int i = 0; i < count; i++)
			{
				IntPtr device = Marshal.ReadIntPtr(list, i * IntPtr.Size);
				DeviceDescriptor descriptor;
				if (libusb_get_device_descriptor(device, out descriptor) == 0 && found(device, descriptor))
				{
					break;
				}
			}
			if (count >= 0)
			{
				libusb_free_device_list(list, 1);
			}
		}

		/// <summary>
		/// Opens the first device that match accepts (bus, address, descriptor); null when none opens.
		/// </summary>
		internal static UsbDevice Open(Func<byte, byte, DeviceDescriptor, bool> match)
		{
			IntPtr context;
			IntPtr handle = IntPtr.Zero;
			byte serialNumberIndex = 0;
			if (libusb_init(out context) != 0)
			{
				return null;
			}
			ForEachDevice(context, (device, descriptor) =>
			{
				if (!match(libusb_get_bus_number(device), libusb_get_device_address(device), descriptor) || libusb_open(device, out handle) != 0)
				{
					return false;
				}
				serialNumberIndex = descriptor.iSerialNumber;
				return true;
			});
			if (handle == IntPtr.Zero)
			{
				libusb_exit(context);
				return null;
			}
			return new UsbDevice(context, handle, serialNumberIndex);
		}

		public static UsbDevice OpenUsbDevice(UsbDeviceFinder finder)
		{
			return Open((bus, address, descriptor) => descriptor.idVendor == finder.Vid && descriptor.idProduct == finder.Pid);
		}

		public bool IsOpen
		{
			get { return handle != IntPtr.Zero; }
		}

		public void Close()
		{
			if (IsOpen)
			{
				libusb_close(handle);
				libusb_exit(context);
				handle = IntPtr.Zero;
			}
		}

		/// <summary>
		/// One control transfer, with a timeout of a second. True when it completed.
		/// </summary>
		public bool ControlTransfer(ref UsbSetupPacket setupPacket, byte[] buffer, int length, out int lengthTransferred)
		{
			lengthTransferred = libusb_control_transfer(handle, setupPacket.RequestType, setupPacket.Request, (ushort) setupPacket.Value, (ushort) setupPacket.Index, buffer, (ushort) length, 1000);
			if (lengthTransferred < 0)
			{
				lengthTransferred = 0;
				return false;
			}
			return true;
		}

		internal string GetString(byte index)
		{
			byte[] data = new byte[256];
			int length = libusb_get_string_descriptor_ascii(handle, index, data, data.Length);
			return length < 0 ? null : Encoding.ASCII.GetString(data, 0, length);
		}

		public UsbDeviceInfo Info
		{
			get { return new UsbDeviceInfo(this); }
		}
	}

	public class UsbDeviceInfo
	{
		UsbDevice device;

		internal UsbDeviceInfo(UsbDevice device)
		{
			this.device = device;
		}

		public string SerialString
		{
			get { return device.GetString(device.SerialNumberIndex); }
		}
	}
}
