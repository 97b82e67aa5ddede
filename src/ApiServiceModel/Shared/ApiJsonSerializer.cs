/*
 * Converts one type T to and from JSON text through a single DataContractJsonSerializer built in
 * the constructor and reused by both methods. This serializer does not read Newtonsoft
 * JsonProperty attributes, so member names come from T's own names or its data-contract
 * attributes.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace ApiServiceModel.Shared
{
    public class ApiJsonSerializer<T> where T : class
    {
        private readonly DataContractJsonSerializer jsonSerializer;

        public ApiJsonSerializer()
        {
            jsonSerializer = new DataContractJsonSerializer(typeof(T));
        }
        public string Serialize(T t)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                jsonSerializer.WriteObject(memoryStream, t);
                // Rewinds the stream so the reader starts at the written bytes; without this,
                // ReadToEnd would return an empty string.
                memoryStream.Position = 0;
                using (StreamReader streamReader = new StreamReader(memoryStream))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }
        public T Deserialize(string objectString)
        {
            using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(objectString)))
            {
                // The as cast yields null instead of throwing when the result is not a T.
                // Malformed JSON throws from ReadObject, and a null input string throws from
                // GetBytes.
                return jsonSerializer.ReadObject(memoryStream) as T;
            }

        }
    }
}
