// Stand-in for LibUsbDotNet, which can't be had here: only the members EvriRex calls, handed on
// to Debian's libusb-1.0.
using System.Collections.Generic;

namespace LibUsbDotNet.Main
{
	/// <summary>
	/// A device as AllDevices listed it, found again by its bus and address.
	/// </summary>
	public class UsbRegistry
	{
		readonly byte bus;
		readonly byte address;
		readonly UsbDevice.DeviceDescriptor descriptor;

		internal UsbRegistry(byte bus, byte address, UsbDevice.DeviceDescriptor descriptor)
		{
			this.bus = bus;
			this.address = address;
			this.descriptor = descriptor;
		}

		public int Vid
		{
			get { return descriptor.idVendor; }
		}

		public int Pid
		{
			get { return descriptor.idProduct; }
		}

		/// <summary>
		/// The product string; null when the device can't be opened.
		/// </summary>
		public string Name
		{
			get
			{
				UsbDevice device;
				if (!Open(out device))
				{
					return null;
				}
				string name = device.GetString(descriptor.iProduct);
				device.Close();
				return name;
			}
		}

		/// <summary>
		/// The device, opened; null when it can't be opened.
		/// </summary>
		public UsbDevice Device
		{
			get
			{
				UsbDevice device;
				Open(out device);
				return device;
			}
		}

		public bool IsAlive
		{
			get { return UsbDevice.AllDevices.Exists(registry => registry.bus == bus && registry.address == address); }
		}

		public bool Open(out UsbDevice device)
		{
			device = UsbDevice.Open((deviceBus, deviceAddress, deviceDescriptor) => deviceBus == bus && deviceAddress == address);
			return device != null;
		}
	}

	public class UsbRegDeviceList : List<UsbRegistry>
	{
	}

	public class UsbDeviceFinder
	{
		public readonly int Vid;
		public readonly int Pid;

		public UsbDeviceFinder(int vid, int pid)
		{
			Vid = vid;
			Pid = pid;
		}
	}

	public struct UsbSetupPacket
	{
		public byte RequestType;
		public byte Request;
		public short Value;
		public short Index;
		public short Length;

		public UsbSetupPacket(byte requestType, byte request, short value, short index, short length)
		{
			RequestType = requestType;
			Request = request;
			Value = value;
			Index = index;
			Length = length;
		}
	}
}
