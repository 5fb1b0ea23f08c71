/*
 * Holds a device address, an offset and a size. Packets add the size to DataSize when they check
 * their limits.
 */
namespace Jalvatia.PLC.Library
{
	public class MitsubishiDeviceInfo
	{
		public string Address { set; get; }

		public int nOffSet { set; get; }

		public int nSize { set; get; }

		public MitsubishiDeviceInfo(string address, int offset, int size)
		{
			this.Address = address;
			this.nOffSet = offset;
			this.nSize = size;
		}
	}
}
