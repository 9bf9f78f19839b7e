/*
 * Copies objects to and from files with a binary formatter. SerializeBinary writes an object graph
 * to a file. DeserializeBinary reads it back, and any failure becomes a logged error and a default
 * value. CloneObject simply forwards to DeepCopy.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Common
{
    /// <summary>
    /// 对象与文件之间的二进制序列化
    /// </summary>
    public class Serializer
    {
        /// <summary>
        /// 对象的深拷贝
        /// </summary>
        public static T CloneObject<T>(T obj)
        {
            return obj.DeepCopy();
        }

        public static void SerializeBinary<T>(T obj, string file, Encoding encoding)
        {
            // FileMode.Create truncates an existing file before the graph is written, so the old
            // content is always replaced.
            using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                new BinaryFormatter().Serialize(fs, obj);
            }
        }

        /// <summary>
        /// 读取失败时记日志(caller 为调用位置)并返回默认值
        /// </summary>
        public static T DeserializeBinary<T>(string file, Encoding encoding, string caller = "")
        {
            try
            {
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    return (T)new BinaryFormatter().Deserialize(fs);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("{0} {1}", caller, ex.ToString()));
                // Callers cannot tell a missing or unreadable file from a stored default value;
                // for a reference type T the result is null.
                return default(T);
            }
        }
    }
}
