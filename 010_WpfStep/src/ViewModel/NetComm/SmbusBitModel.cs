/*
 * One row of the SMBUS bit item table, passing each column through to a BitRegister. Text setters
 * store null as an empty string. Group is computed from the register's custom variable list, so
 * bindings do not see changes to that list until RefreshGroup is called.
 */
using System.ComponentModel;
using Common;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// SMBUS 寄存器里按位取值的数据项一行: 写在 BitRegister 上
    /// </summary>
    public class SmbusBitModel : INotifyPropertyChanged
    {
        public SmbusBitModel(BitRegister bit)
        {
            Bit = bit;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [PropertyChanged.DoNotNotify]
        public BitRegister Bit { get; private set; }

        public int Index { get; set; }

        public string Name { get => Bit.Name; set => Bit.Name = value ?? ""; }

        public string Unit { get => Bit.Unit; set => Bit.Unit = value ?? ""; }

        /// <summary>
        /// Rw, Factor and Offset map directly to the register's Rw, dFactor and dOffset.
        /// </summary>
        public SMBUS.RwType Rw { get => Bit.Rw; set => Bit.Rw = value; }

        public double Factor { get => Bit.dFactor; set => Bit.dFactor = value; }

        public double Offset { get => Bit.dOffset; set => Bit.dOffset = value; }

        public string Group => string.Join(",", Bit.ListCustomVar);

        public void RefreshGroup()
        {
            // Only the Group column is announced; the other columns are unaffected.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Group)));
        }
    }
}
