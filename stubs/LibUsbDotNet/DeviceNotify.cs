// Stand-in for LibUsbDotNet, which can't be had here: only the members EvriRex calls, handed on
// to Debian's libusb-1.0.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LibUsbDotNet.DeviceNotify
{
	public enum EventType
	{
		DeviceArrival,
		DeviceRemoveComplete
	}

	public class UsbDeviceNotifyInfo
	{
		public int IdVendor;
		public int IdProduct;
	}

	public class DeviceNotifyEventArgs : EventArgs
	{
		public UsbDeviceNotifyInfo Device;
		public EventType EventType;
	}

	public interface IDeviceNotifier
	{
		event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify;
		bool Enabled { get; set; }
	}

	public static class DeviceNotifier
	{
		/// <summary>
		/// The events come on the thread that calls this, from its message loop.
		/// </summary>
		public static IDeviceNotifier OpenDeviceNotifier()
		{
			return new PollingDeviceNotifier();
		}
	}

	/// <summary>
	/// Lists the devices once a second and reports those that came and went since the last list.
	/// </summary>
	class PollingDeviceNotifier : IDeviceNotifier
	{
		readonly Timer timer = new Timer();
		HashSet<long> devices;

		public event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify;

		public PollingDeviceNotifier()
		{
			timer.Interval = 1000;
			timer.Tick += TimerTick;
		}

		public bool Enabled
		{
			get { return timer.Enabled; }
			set
			{
				if (value && !timer.Enabled)
				{
					devices = ListDevices();
				}
				timer.Enabled = value;
			}
		}

		/// <summary>
		/// Each device as bus, address, VID and PID in one number, from a fresh libusb context.
		/// </summary>
		static HashSet<long> ListDevices()
		{
			HashSet<long> result = new HashSet<long>();
			IntPtr context;
			if (UsbDevice.libusb_init(out context) == 0)
			{
				UsbDevice.ForEachDevice(context, (device, descriptor) =>
				{
					result.Add(((long) UsbDevice.libusb_get_bus_number(device) << 40) | ((long) UsbDevice.libusb_get_device_address(device) << 32) | ((long) descriptor.idVendor << 16) | descriptor.idProduct);
					return false;
				});
				UsbDevice.libusb_exit(context);
			}
			return result;
		}

		void TimerTick(object sender, EventArgs e)
		{
			HashSet<long> now = ListDevices();
			foreach (long device in now)
			{
				if (!devices.Contains(device))
				{
					Notify(device, EventType.DeviceArrival);
				}
			}
			foreach (long device in devices)
			{
				if (!now.Contains(device))
				{
					Notify(device, EventType.DeviceRemoveComplete);
				}
			}
			devices = now;
		}

		void Notify(long device, EventType eventType)
		{
			DeviceNotifyEventArgs args = new DeviceNotifyEventArgs();
			args.Device = new UsbDeviceNotifyInfo();
			args.Device.IdVendor = (int) (device >> 16) & 0xFFFF;
			args.Device.IdProduct = (int) device & 0xFFFF;
			args.EventType = eventType;
			if (Enabled && OnDeviceNotify != null)
			{
				OnDeviceNotify(this, args);
			}
		}
	}
}
