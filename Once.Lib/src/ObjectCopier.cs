/*
 * Deep-copies an object by serializing it to a memory stream with BinaryFormatter and
 * deserializing the result. Every object in the graph must be serializable, and a null source
 * returns default(T) without serializing.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Once.Lib
{
    /// <summary>
    /// Copia profunda de objetos [Serializable].
    /// </summary>
    public static class ObjectCopier
    {
        public static T Clone<T>(T source)
        {
            if (source == null) return default(T);
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, source);
                // The stream is rewound so deserialization reads from the bytes just written.
                ms.Position = 0;
                return (T)formatter.Deserialize(ms);
            }
        }
    }
}
