// Stand-in for the maker's library BLSoft (also referenced as MineRia): replaces its XmlHelper,
// which reads and writes objects as XML files with XmlSerializer.
using System;
using System.IO;
using System.Xml.Serialization;

namespace BLSoft
{
    public static class XmlHelper
    {
        /// <summary>
        /// Writes obj to path. With overwrite false an existing file is left as it is. Returns
        /// false, after logging, when the file could not be written.
        /// </summary>
        public static bool Serialize<T>(T obj, string path, bool overwrite)
        {
            if (!overwrite && File.Exists(path))
            {
                return false;
            }
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    new XmlSerializer(typeof(T)).Serialize(stream, obj);
                    File.WriteAllBytes(path, stream.ToArray());
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorLog.Log("XmlHelper.Serialize " + path, ex);
                return false;
            }
        }

        /// <summary>
        /// Reads a T from path; default (null) when the file is missing or unreadable.
        /// </summary>
        public static T Deserialize<T>(string path)
        {
            if (!File.Exists(path))
            {
                return default(T);
            }
            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    return DeserializeFromStream<T>(stream);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log("XmlHelper.Deserialize " + path, ex);
                return default(T);
            }
        }

        public static T DeserializeFromStream<T>(Stream stream)
        {
            try
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
            catch (Exception ex)
            {
                ErrorLog.Log("XmlHelper.Deserialize", ex);
                return default(T);
            }
        }
    }
}
