// Stands in for Google.ProtocolBuffers.ByteString of the protobuf 2.x runtime (not served by any
// registry): an immutable byte sequence, with the members the project's messages and callers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Wraps a byte array that no caller can reach: CopyFrom and ToByteArray copy it, and the
    /// private constructor only ever gets fresh arrays. Equality compares contents byte by byte,
    /// and the hash folds in every byte, so equal contents give equal hashes.
    /// </summary>
    public sealed class ByteString : IEnumerable<byte>, IEquatable<ByteString>
    {
        private readonly byte[] bytes;

        public static readonly ByteString Empty = new ByteString(new byte[0]);

        private ByteString(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public static ByteString CopyFrom(byte[] data)
        {
            return new ByteString((byte[])data.Clone());
        }

        public static ByteString CopyFrom(byte[] data, int offset, int count)
        {
            byte[] copy = new byte[count];
            Array.Copy(data, offset, copy, 0, count);
            return new ByteString(copy);
        }

        public static ByteString CopyFromUtf8(string text)
        {
            return new ByteString(Encoding.UTF8.GetBytes(text));
        }

        public int Length
        {
            get { return bytes.Length; }
        }

        public bool IsEmpty
        {
            get { return bytes.Length == 0; }
        }

        public byte this[int index]
        {
            get { return bytes[index]; }
        }

        public byte[] ToByteArray()
        {
            return (byte[])bytes.Clone();
        }

        public string ToStringUtf8()
        {
            return Encoding.UTF8.GetString(bytes);
        }

        public IEnumerator<byte> GetEnumerator()
        {
            return ((IEnumerable<byte>)bytes).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return bytes.GetEnumerator();
        }

        public bool Equals(ByteString other)
        {
            if (ReferenceEquals(other, null) || other.bytes.Length != bytes.Length)
            {
                return false;
            }
            for (int i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] != other.bytes[i])
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ByteString);
        }

        public override int GetHashCode()
        {
            int hash = 23;
            foreach (byte b in bytes)
            {
                hash = hash * 31 + b;
            }
            return hash;
        }
    }
}
