/*
 * Edits one SMBUS.Chip in place through a grid row. Each property reads and writes a chip field;
 * null text is stored as empty, and the address is normalized before it is stored.
 */
using Common;
using PropertyChanged;

namespace WpfCommon.Models.NetComm
{
    /// <summary>
    /// SMBUS bin 数据的芯片行: 写在 SMBUS.Chip 上
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class SmbusBinChipModel
    {
        public SmbusBinChipModel(SMBUS.Chip chip)
        {
            Chip = chip;
        }

        /// <summary>
        /// Excluded from change notification; it is assigned only in the constructor.
        /// </summary>
        [DoNotNotify]
        public SMBUS.Chip Chip { get; private set; }

        public int Index { get; set; }

        public string ChipName { get => Chip.Name; set => Chip.Name = value ?? ""; }

        /// <summary>
        /// The address passes through DBCMessage.GetHexEmptyHexStr and then has all its spaces
        /// removed.
        /// </summary>
        public string ChipAddress { get => Chip.Address; set => Chip.Address = DBCMessage.GetHexEmptyHexStr(value).Replace(" ", ""); }

        public byte AddressLength { get => Chip.AddrLen; set => Chip.AddrLen = value; }

        public string CommFrequency { get => Chip.Frequency; set => Chip.Frequency = value ?? ""; }
    }
}
