using System;

namespace SrpgPacket.Gift
{
	/// <summary>
	/// Reads the payload written as the value's little-endian bytes.
	/// </summary>
	public static class Energy
	{
		public static ushort Deserialize(byte[] data)
		{
			return BitConverter.ToUInt16(data, 0);
		}
	}
}
