/*
 * Recognizes firmware images by their first bytes and builds the 27-byte GUID block that is
 * written into them. The Is... checks test a minimum length and the start of the buffer. For Atmel
 * images that is two fixed bytes; for Cortex images it is the stack and reset words; IsGUI also
 * requires the GUI marker at 0x400. EnableGuid looks for the GUID marker at an offset the caller
 * gives, and GetGuid fills a new block with a random GUID, the time and a checksum.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Common
{
    /// <summary>
    /// 升级文件的类型判断与自动GUID.
    /// 文件类型由映像开头的向量表判断: AVR(Atmel)映像以JMP指令(0C 94)开始; Cortex-M映像以栈顶
    /// (0x2000xxxx)和复位地址开始, 复位地址在0x0800xxxx为GD, 在0x0040xxxx为Atmel SMBus;
    /// GUI模块是在0x400处带"GUI"标记的GD映像. 映像在检查位置带"GUID"标记时接受自动生成的GUID
    /// </summary>
    public class BinGuid
    {
        /// <summary>
        /// 写入映像的GUID块, 27字节
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct stBtsGuid
        {
            /// <summary>
            /// Pack = 1 and the fixed array sizes keep the marshalled size at 4 + 16 + 4 + 2 + 1 =
            /// 27 bytes, which equals GUID_SIZE.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] btFlag;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] btGuid;
            /// <summary>
            /// 生成时间(1970年起的秒数)
            /// </summary>
            public uint nTime;
            /// <summary>
            /// btGuid各字节之和
            /// </summary>
            public ushort sCheck;
            public byte btReserve;
        }

        private static readonly byte[] GUID_FLAG = Encoding.ASCII.GetBytes("GUID");
        private static readonly byte[] GUI_FLAG = Encoding.ASCII.GetBytes("GUI");
        private const int GUI_FLAG_POS = 0x400;
        private const int GUID_SIZE = 27;

        public bool IsAtmelFile(byte[] buf)
        {
            // Needs more than 348 + 27 = 375 bytes; the length test runs first, so a short buffer
            // is never indexed.
            return buf.Length > 348 + GUID_SIZE && buf[0] == 0x0C && buf[1] == 0x94;
        }

        public bool IsGDFile(byte[] buf)
        {
            // Also needs more than 1116 + 27 = 1143 bytes.
            return IsCortexImage(buf, 0x08000000) && buf.Length > 1116 + GUID_SIZE;
        }

        public bool IsAtmelSmbusFile(byte[] buf)
        {
            // Also needs more than 1028 + 27 = 1055 bytes.
            return IsCortexImage(buf, 0x00400000) && buf.Length > 1028 + GUID_SIZE;
        }

        public bool IsGUI(byte[] buf)
        {
            // Only a GD image can pass, and the three-byte marker must sit at 0x400.
            return IsGDFile(buf) && HasFlag(buf, GUI_FLAG_POS, GUI_FLAG);
        }

        /// <summary>
        /// 映像在nPos处带GUID标记时可写入自动生成的GUID
        /// </summary>
        public bool EnableGuid(byte[] buf, int nPos)
        {
            return HasFlag(buf, nPos, GUID_FLAG);
        }

        public stBtsGuid GetGuid()
        {
            stBtsGuid guid = new stBtsGuid();
            guid.btFlag = GUID_FLAG.ToArray();
            guid.btGuid = Guid.NewGuid().ToByteArray();
            // Whole seconds since 1970 UTC, truncated to uint.
            guid.nTime = (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            // 16 bytes of at most 255 each sum to at most 4080, so the ushort cannot overflow.
            guid.sCheck = (ushort)guid.btGuid.Sum(b => b);
            return guid;
        }

        private static bool IsCortexImage(byte[] buf, uint flashBase)
        {
            if (buf.Length < 8)
            {
                return false;
            }
            // BitConverter uses the host byte order, which is little-endian on x86 and ARM hosts.
            uint sp = BitConverter.ToUInt32(buf, 0);
            uint reset = BitConverter.ToUInt32(buf, 4);
            // Only the top 12 bits are compared: a stack of 0x20001000 and a reset address of
            // 0x08000131 pass for flashBase 0x08000000.
            return (sp & 0xFFF00000) == 0x20000000 && (reset & 0xFFF00000) == flashBase;
        }

        private static bool HasFlag(byte[] buf, int nPos, byte[] flag)
        {
            // A negative or too-late position returns false instead of throwing.
            if (nPos < 0 || buf.Length < nPos + flag.Length)
            {
                return false;
            }
            for (int i = 0; i < flag.Length; i++)
            {
                if (buf[nPos + i] != flag[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
