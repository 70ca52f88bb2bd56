using System.Text;
using SrpgPacket.Common;

namespace SrpgPacket.Gift
{
	/// <summary>
	/// Reads the payload written as the JSON of the value, in UTF-8.
	/// </summary>
	public static class Boost
	{
		public static ItemAndExpiration Deserialize(byte[] data)
		{
			return JsonNet.ToObject<ItemAndExpiration>(Encoding.UTF8.GetString(data));
		}
	}
}
