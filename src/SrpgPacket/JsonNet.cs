using System.IO;
using System.IO.Compression;
using Newtonsoft.Json;

namespace SrpgPacket
{
    /// <summary>
    /// Packet and data serializer: JSON through Json.NET; a packet body on the wire is that JSON, gzipped.
    /// </summary>
    public static class JsonNet
    {
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static T ZipToObject<T>(byte[] zipped)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(zipped), CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(zip))
            {
                return ToObject<T>(reader.ReadToEnd());
            }
        }
    }
}
