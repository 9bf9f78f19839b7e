/*
 * Edits one SMBUS.Register in place as a grid row. Every property reads and writes a register
 * field, null text is stored as empty, and hex fields are normalized as they are set.
 */
using Common;
using PropertyChanged;

namespace WpfCommon.Models.NetComm
{
    /// <summary>
    /// SMBUS bin 数据的寄存器行: 写在 SMBUS.Register 上
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class SmbusBinRegisterModel
    {
        public SmbusBinRegisterModel(SMBUS.Register reg)
        {
            Register = reg;
        }

        [DoNotNotify]
        public SMBUS.Register Register { get; private set; }

        public int Index { get; set; }

        public bool IsSelect { get => Register.Select; set => Register.Select = value; }

        public string RegName { get => Register.Name; set => Register.Name = value ?? ""; }

        /// <summary>
        /// Addresses lose all their spaces after GetHexEmptyHexStr, while WriteContent below keeps
        /// whatever spacing that call returns.
        /// </summary>
        public string RegisterAddr { get => Register.Address; set => Register.Address = DBCMessage.GetHexEmptyHexStr(value).Replace(" ", ""); }

        public byte AddressLength { get => Register.AddrLen; set => Register.AddrLen = value; }

        /// <summary>
        /// 写方式: 按次数或循环(同 CAN 报文的发送方式)
        /// </summary>
        public string WriteType
        {
            // The register stores a DBCSendType byte but the row shows a resource string. The
            // setter maps only the CycleSend text to OneTime and every other string to Many.
            get => Register.WriteType == (byte)DBCSendType.OneTime ? Common.Resource.Resource.CycleSend : Common.Resource.Resource.ManySend;
            set => Register.WriteType = (byte)(value == Common.Resource.Resource.CycleSend ? DBCSendType.OneTime : DBCSendType.Many);
        }

        /// <summary>
        /// Null count or interval text is stored as an empty string.
        /// </summary>
        public string WriteNum { get => Register.WriteNum; set => Register.WriteNum = value ?? ""; }

        public string Interval { get => Register.Interval; set => Register.Interval = value ?? ""; }

        public string WriteContent { get => Register.Content; set => Register.Content = DBCMessage.GetHexEmptyHexStr(value); }
    }
}
