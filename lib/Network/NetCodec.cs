/*
 * Turns a named, numbered list of values into one length-prefixed byte frame, and back again.
 * EncodeFrame writes the header and calls WriteValue for each value, which recurses through
 * arrays, generic lists, dictionaries and object fields. ReadFrame reads exactly one frame from a
 * stream, and ReadValue rebuilds each value from its tag. Type names travel with enums,
 * collections and objects, and FindType resolves them on the receiving side, so both ends must
 * load the same types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Network
{
    /// <summary>
    /// 与服务器之间的帧: [Int32 后续长度][名称(BinaryWriter字符串)][Int32 序号][值的个数][值...]
    /// 每个值先写一个类型字节再写内容; 列表、字典逐项写, 对象写类型名和全部实例字段, 双方用同一套程序集还原
    /// </summary>
    public static class NetCodec
    {
        /// <summary>
        /// Member order fixes the tag byte written for each kind (Null is 0, Bool is 1, and so on).
        /// Reordering or inserting members breaks frames exchanged with a peer built with the old
        /// order.
        /// </summary>
        private enum Tag : byte
        {
            Null, Bool, Byte, SByte, Int16, UInt16, Int32, UInt32, Int64, UInt64, Single, Double,
            String, Bytes, Enum, List, Array, Object, DateTime, Dictionary
        }

        public static byte[] EncodeFrame(string name, int seq, object[] values)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // Placeholder for the length, patched once the whole frame is known.
            bw.Write(0);
            bw.Write(name);
            bw.Write(seq);
            bw.Write(values.Length);
            foreach (object value in values)
            {
                WriteValue(bw, value);
            }
            bw.Flush();
            byte[] frame = ms.ToArray();
            // The length excludes its own four bytes. For name "Ping", sequence 1 and no values,
            // the frame is 4 + 5 + 4 + 4 = 17 bytes and the prefix holds 13.
            BitConverter.GetBytes(frame.Length - 4).CopyTo(frame, 0);
            return frame;
        }

        /// <summary>
        /// 读一帧, 连接关闭时返回false
        /// </summary>
        public static bool ReadFrame(Stream stream, out string name, out int seq, out object[] values)
        {
            name = null;
            seq = 0;
            values = null;
            // A stream that closes before or inside a frame yields false rather than a partial
            // frame.
            byte[] head = ReadBytes(stream, 4);
            if (head == null)
            {
                return false;
            }
            // The prefix is decoded with BitConverter, the same way EncodeFrame encoded it, so a
            // prefix of 13 reads exactly 13 more bytes. The body is then parsed from a separate
            // memory stream.
            byte[] body = ReadBytes(stream, BitConverter.ToInt32(head, 0));
            if (body == null)
            {
                return false;
            }
            BinaryReader br = new BinaryReader(new MemoryStream(body));
            name = br.ReadString();
            seq = br.ReadInt32();
            values = new object[br.ReadInt32()];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = ReadValue(br);
            }
            return true;
        }

        private static byte[] ReadBytes(Stream stream, int count)
        {
            byte[] buf = new byte[count];
            int offset = 0;
            // Stream.Read may return fewer bytes than asked, so this loops until count bytes have
            // arrived. A zero return means the peer closed, and the partial buffer is dropped.
            while (offset < count)
            {
                int n = stream.Read(buf, offset, count - offset);
                if (n <= 0)
                {
                    return null;
                }
                offset += n;
            }
            return buf;
        }

        private static void WriteValue(BinaryWriter bw, object value)
        {
            // Delegates, such as event fields met while walking an object, are written as null.
            // Subscribers therefore never travel and arrive as null.
            if (value == null || value is Delegate)
            {
                bw.Write((byte)Tag.Null);
                return;
            }
            Type t = value.GetType();
            // Enums are checked before the type-code switch because GetTypeCode reports an enum's
            // underlying integer type. The value goes out as Int64 together with the enum's type
            // name, so ReadValue can restore the exact enum type.
            if (t.IsEnum)
            {
                bw.Write((byte)Tag.Enum);
                bw.Write(t.AssemblyQualifiedName);
                bw.Write(Convert.ToInt64(value));
                return;
            }
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Boolean: bw.Write((byte)Tag.Bool); bw.Write((bool)value); return;
                case TypeCode.Byte: bw.Write((byte)Tag.Byte); bw.Write((byte)value); return;
                case TypeCode.SByte: bw.Write((byte)Tag.SByte); bw.Write((sbyte)value); return;
                case TypeCode.Int16: bw.Write((byte)Tag.Int16); bw.Write((short)value); return;
                case TypeCode.UInt16: bw.Write((byte)Tag.UInt16); bw.Write((ushort)value); return;
                case TypeCode.Int32: bw.Write((byte)Tag.Int32); bw.Write((int)value); return;
                case TypeCode.UInt32: bw.Write((byte)Tag.UInt32); bw.Write((uint)value); return;
                case TypeCode.Int64: bw.Write((byte)Tag.Int64); bw.Write((long)value); return;
                case TypeCode.UInt64: bw.Write((byte)Tag.UInt64); bw.Write((ulong)value); return;
                case TypeCode.Single: bw.Write((byte)Tag.Single); bw.Write((float)value); return;
                case TypeCode.Double: bw.Write((byte)Tag.Double); bw.Write((double)value); return;
                case TypeCode.String: bw.Write((byte)Tag.String); bw.Write((string)value); return;
                // ToBinary keeps the DateTime Kind, which FromBinary restores.
                case TypeCode.DateTime: bw.Write((byte)Tag.DateTime); bw.Write(((DateTime)value).ToBinary()); return;
            }
            // byte[] is tested before the general Array case so it gets the compact
            // length-plus-raw-bytes form instead of one tag per element.
            if (value is byte[])
            {
                byte[] bytes = (byte[])value;
                bw.Write((byte)Tag.Bytes);
                bw.Write(bytes.Length);
                bw.Write(bytes);
                return;
            }
            if (value is Array)
            {
                Array array = (Array)value;
                bw.Write((byte)Tag.Array);
                // Only the element type is sent. Each element carries its own tag, so an object[]
                // may hold mixed kinds.
                bw.Write(t.GetElementType().AssemblyQualifiedName);
                bw.Write(array.Length);
                foreach (object item in array)
                {
                    WriteValue(bw, item);
                }
                return;
            }
            // Only generic dictionaries and lists take these paths. A non-generic collection falls
            // through to the object case and is sent field by field.
            if (value is IDictionary && t.IsGenericType)
            {
                IDictionary dic = (IDictionary)value;
                bw.Write((byte)Tag.Dictionary);
                bw.Write(t.AssemblyQualifiedName);
                bw.Write(dic.Count);
                foreach (DictionaryEntry item in dic)
                {
                    WriteValue(bw, item.Key);
                    WriteValue(bw, item.Value);
                }
                return;
            }
            if (value is IList && t.IsGenericType)
            {
                IList list = (IList)value;
                bw.Write((byte)Tag.List);
                bw.Write(t.AssemblyQualifiedName);
                bw.Write(list.Count);
                foreach (object item in list)
                {
                    WriteValue(bw, item);
                }
                return;
            }
            // Fields are keyed by declaring class name plus field name, so a private base-class
            // field and a same-named subclass field stay apart. Property values travel through
            // their backing fields.
            List<FieldInfo> fields = Fields(t);
            bw.Write((byte)Tag.Object);
            bw.Write(t.AssemblyQualifiedName);
            bw.Write(fields.Count);
            foreach (FieldInfo field in fields)
            {
                bw.Write(field.DeclaringType.Name + "." + field.Name);
                WriteValue(bw, field.GetValue(value));
            }
        }

        private static object ReadValue(BinaryReader br)
        {
            Tag tag = (Tag)br.ReadByte();
            switch (tag)
            {
                case Tag.Null: return null;
                case Tag.Bool: return br.ReadBoolean();
                case Tag.Byte: return br.ReadByte();
                case Tag.SByte: return br.ReadSByte();
                case Tag.Int16: return br.ReadInt16();
                case Tag.UInt16: return br.ReadUInt16();
                case Tag.Int32: return br.ReadInt32();
                case Tag.UInt32: return br.ReadUInt32();
                case Tag.Int64: return br.ReadInt64();
                case Tag.UInt64: return br.ReadUInt64();
                case Tag.Single: return br.ReadSingle();
                case Tag.Double: return br.ReadDouble();
                case Tag.String: return br.ReadString();
                case Tag.DateTime: return DateTime.FromBinary(br.ReadInt64());
                case Tag.Bytes: return br.ReadBytes(br.ReadInt32());
                case Tag.Enum:
                    {
                        Type t = FindType(br.ReadString());
                        return Enum.ToObject(t, br.ReadInt64());
                    }
                case Tag.Array:
                    {
                        Type t = FindType(br.ReadString());
                        // CreateInstance builds a one-dimensional array of the element type.
                        // SetValue throws if an element does not fit that type.
                        Array array = Array.CreateInstance(t, br.ReadInt32());
                        for (int i = 0; i < array.Length; i++)
                        {
                            array.SetValue(ReadValue(br), i);
                        }
                        return array;
                    }
                case Tag.List:
                    {
                        // The list type needs a public parameterless constructor for
                        // Activator.CreateInstance.
                        IList list = (IList)Activator.CreateInstance(FindType(br.ReadString()));
                        int count = br.ReadInt32();
                        for (int i = 0; i < count; i++)
                        {
                            list.Add(ReadValue(br));
                        }
                        return list;
                    }
                case Tag.Dictionary:
                    {
                        IDictionary dic = (IDictionary)Activator.CreateInstance(FindType(br.ReadString()));
                        int count = br.ReadInt32();
                        for (int i = 0; i < count; i++)
                        {
                            object key = ReadValue(br);
                            // Because this assigns through the indexer, a repeated key keeps the
                            // last value instead of throwing.
                            dic[key] = ReadValue(br);
                        }
                        return dic;
                    }
                case Tag.Object:
                    {
                        Type t = FindType(br.ReadString());
                        // No constructor runs, so field initializers are skipped and any field
                        // absent from the frame keeps its default value.
                        object obj = FormatterServices.GetUninitializedObject(t);
                        Dictionary<string, FieldInfo> fields = Fields(t).ToDictionary(f => f.DeclaringType.Name + "." + f.Name);
                        int count = br.ReadInt32();
                        for (int i = 0; i < count; i++)
                        {
                            string fieldName = br.ReadString();
                            object fieldValue = ReadValue(br);
                            FieldInfo field;
                            // Fields the peer sends that are unknown here are still read and then
                            // dropped, which keeps the reader at the right position.
                            if (fields.TryGetValue(fieldName, out field))
                            {
                                field.SetValue(obj, fieldValue);
                            }
                        }
                        return obj;
                    }
            }
            throw new InvalidDataException("bad value tag " + tag);
        }

        private static List<FieldInfo> Fields(Type t)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            // Walks from the type up to, but not including, object, collecting the fields each
            // level declares. Inherited private fields are therefore included, each once.
            for (Type cur = t; cur != null && cur != typeof(object); cur = cur.BaseType)
            {
                fields.AddRange(cur.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            }
            return fields;
        }

        private static Type FindType(string name)
        {
            Type t = Type.GetType(name);
            if (t == null)
            {
                // 程序集版本不同时按不带程序集的类型名在已加载的程序集中找
                string shortName = name.Split(',')[0];
                // Takes the first loaded assembly that defines the short name. A type found
                // neither way ends in InvalidDataException.
                t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(shortName)).FirstOrDefault(x => x != null);
            }
            if (t == null)
            {
                throw new InvalidDataException("unknown type " + name);
            }
            return t;
        }
    }
}
