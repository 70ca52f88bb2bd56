using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace SrpgPacket
{
    /// <summary>
    /// Packet and data serializer: JSON through Json.NET; a packet body on the wire is that JSON, gzipped.
    /// </summary>
    public static class JsonNet
    {
        // A list a constructor fills (MechaCard's five crystal slots) is replaced by the one read, not appended to.
        static readonly JsonSerializerSettings s_readSettings = new JsonSerializerSettings { ContractResolver = new NewCollectionResolver() };

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, s_readSettings);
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

    sealed class NewCollectionResolver : DefaultContractResolver
    {
        protected override JsonObjectContract CreateObjectContract(Type objectType)
        {
            JsonObjectContract contract = base.CreateObjectContract(objectType);
            foreach (JsonProperty property in contract.Properties)
            {
                // Not read back: the reader then builds a new collection instead of filling the old one.
                if (property.Writable && property.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(property.PropertyType))
                {
                    property.Readable = false;
                }
            }
            return contract;
        }
    }
}
