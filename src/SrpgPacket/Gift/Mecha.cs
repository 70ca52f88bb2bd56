using System.Text;
using SrpgPacket.Common;

namespace SrpgPacket.Gift
{
	/// <summary>
	/// Reads the payload written as the JSON of the value, in UTF-8.
	/// </summary>
	public static class Mecha
	{
		public static MechaCard Deserialize(byte[] data)
		{
			return JsonNet.ToObject<MechaCard>(Encoding.UTF8.GetString(data));
		}
	}
}
