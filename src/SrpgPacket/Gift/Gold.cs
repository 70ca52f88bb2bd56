using System;

namespace SrpgPacket.Gift
{
	/// <summary>
	/// Reads the payload written as the value's little-endian bytes.
	/// </summary>
	public static class Gold
	{
		public static int Deserialize(byte[] data)
		{
			return BitConverter.ToInt32(data, 0);
		}
	}
}
