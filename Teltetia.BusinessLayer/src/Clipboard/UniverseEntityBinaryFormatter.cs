/*
 * Turns a UniverseEntity into a byte array and back with BinaryFormatter. An entity can then be
 * held as bytes and rebuilt as a separate object graph.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public static class UniverseEntityBinaryFormatter<T> 
        where T : UniverseEntity
    {
        public static byte[] Serialize(T objectToSerialize)
        {
            using (MemoryStream memStream = new MemoryStream())
            {
                // The Clone streaming context lets serialization callbacks see that the data is
                // being produced for a copy.
                BinaryFormatter binaryFormatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));
                binaryFormatter.Serialize(memStream, objectToSerialize);
                return memStream.ToArray();
            }
        }

        public static T DeSerialize(byte[] bytes)
        {
            T deSerializedObject;
            using (Stream memStream = new MemoryStream(bytes))
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // The cast throws InvalidCastException if the bytes hold an object that is not a
                // T.
                deSerializedObject = (T) binaryFormatter.Deserialize(memStream);
            }

            return deSerializedObject;
        }
    }
}
