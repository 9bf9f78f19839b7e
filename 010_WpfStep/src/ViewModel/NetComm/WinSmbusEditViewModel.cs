/*
 * Edits a copy of an SMBUS register table through a chain of selections. Setting SelectedChip
 * reloads the chip's registers and selects the first one, and setting SelectedRegister rebuilds
 * ListBit from that register's bit items. Every change ends in OnEdit from the base class, which
 * is how IsFileChanged learns about it. OnOk checks the bit-item names and then flattens all
 * chips' bit items into Smbus.ListRegister.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Common;
using Common.Resource;
using Infrastructure.Core;
using WpfCommon.Models.NetComm;
using WpfControl.Utils;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// SMBUS 寄存器表编辑: 芯片、其寄存器、寄存器里按位取值的数据项(条件与记录用的信号), 数据项可归入自定义变量
    /// </summary>
    public class WinSmbusEditViewModel : SmbusFileViewModel
    {
        public enum ShowMode
        {
            EditMode,
            RedisplayMode,
        }

        private SmbusBinChipModel _selectedChip;
        private SmbusBinRegisterModel _selectedRegister;

        public WinSmbusEditViewModel(SMBUS smbus, ShowMode showMode, Grouping group)
            : base("SMBUS")
        {
            SmbusShowMode = showMode;
            // Only EditMode allows changes; every command and SetCustomVar return early when
            // EnableEdit is false.
            EnableEdit = showMode == ShowMode.EditMode;
            // A null group becomes an empty one, so no variable name is found and SetCustomVar
            // does nothing.
            GroupsEdit = group ?? new Grouping();
            // SetSmbus is given a Clone of the passed table, or a new SMBUS when none is passed.
            SetSmbus(smbus == null ? new SMBUS() : smbus.Clone());
        }

        public ShowMode SmbusShowMode { get; private set; }
        public Grouping GroupsEdit { get; private set; }
        /// <summary>
        /// 寄存器表被改过(确定后工步要保存)
        /// </summary>
        public bool IsFileChanged => IsChanged;

        public ObservableCollection<SmbusBitModel> ListBit { get; set; } = new ObservableCollection<SmbusBitModel>();
        public SmbusBitModel SelectedBit { get; set; }
        public SMBUS.RwType[] ListRwType { get; } = (SMBUS.RwType[])Enum.GetValues(typeof(SMBUS.RwType));

        public SmbusBinChipModel SelectedChip
        {
            get => _selectedChip;
            set
            {
                // The setter does not compare values, so assigning the same chip still reloads its
                // registers; DeleteRegisterCmd relies on this.
                _selectedChip = value;
                RefreshRegister();
                // A chip with no registers leaves SelectedRegister null, which leaves ListBit
                // empty.
                SelectedRegister = ListRegister.FirstOrDefault();
            }
        }

        public SmbusBinRegisterModel SelectedRegister
        {
            get => _selectedRegister;
            set
            {
                _selectedRegister = value;
                GetRegisterData();
            }
        }

        protected override SMBUS.Chip CurrentChip => SelectedChip?.Chip;

        protected override void SelectChip()
        {
            SelectedChip = ListChip.FirstOrDefault();
        }

        /// <summary>
        /// 列出选中寄存器的数据项
        /// </summary>
        public void GetRegisterData()
        {
            // ListBit is replaced with a new collection each time, not cleared.
            ListBit = new ObservableCollection<SmbusBitModel>();
            if (SelectedRegister != null)
            {
                foreach (BitRegister bit in SelectedRegister.Register.listBit)
                {
                    var model = new SmbusBitModel(bit) { Index = ListBit.Count + 1 };
                    // Each new row is wired so that any property change on it marks the table as
                    // changed.
                    model.PropertyChanged += (s, e) => OnEdit();
                    ListBit.Add(model);
                }
            }
        }

        public ICommand DeleteRegisterCmd => new RelayCommand(() =>
        {
            if (!EnableEdit || SelectedChip == null || SelectedRegister == null)
            {
                return;
            }
            SelectedChip.Chip.listReg.Remove(SelectedRegister.Register);
            // Re-assigning the same chip runs the setter, which reloads the register list and
            // selects its first register.
            SelectedChip = SelectedChip;
            OnEdit();
        });

        public ICommand AddBitCmd => new RelayCommand(() =>
        {
            if (!EnableEdit || SelectedRegister == null)
            {
                return;
            }
            // The new item has no name yet, so OnOk will refuse the table until a name is filled
            // in.
            SelectedRegister.Register.listBit.Add(new BitRegister());
            GetRegisterData();
            OnEdit();
        });

        public ICommand DeleteBitCmd => new RelayCommand(() =>
        {
            if (!EnableEdit || SelectedRegister == null || SelectedBit == null)
            {
                return;
            }
            // The item is removed from the register's own list by reference, then the rows are
            // rebuilt with new indexes.
            SelectedRegister.Register.listBit.Remove(SelectedBit.Bit);
            GetRegisterData();
            OnEdit();
        });

        /// <summary>
        /// 选中寄存器的全部数据项归入变量(参数为变量名)
        /// </summary>
        public ICommand RegisterSetCustomVarCmd => new RelayCommand<string>(name => SetCustomVar(ListBit, name));

        /// <summary>
        /// 选中的数据项归入变量
        /// </summary>
        public ICommand BitRegisterSetCustomVarCmd => new RelayCommand<string>(name => SetCustomVar(ListBit.Where(p => p == SelectedBit), name));

        private void SetCustomVar(IEnumerable<SmbusBitModel> bits, string name)
        {
            // Only a name already defined in GroupsEdit is accepted; unknown names are ignored.
            if (!EnableEdit || GroupsEdit.ListCusGroup.Find(p => p.Name == name) == null)
            {
                return;
            }
            // The ToList snapshot is taken before adding. Items that already hold the name are
            // skipped, so a name appears once per item, and OnEdit fires only when at least one
            // item changed.
            foreach (SmbusBitModel bit in bits.Where(p => !p.Bit.ListCustomVar.Contains(name)).ToList())
            {
                bit.Bit.ListCustomVar.Add(name);
                bit.RefreshGroup();
                OnEdit();
            }
        }

        /// <summary>
        /// 检查后把各寄存器的数据项写成条件与记录用的寄存器表
        /// </summary>
        public override bool OnOk()
        {
            string strErr = CheckSmbus();
            if (!string.IsNullOrEmpty(strErr))
            {
                MessageBoxEx.ShowError(strErr, Resource.error);
                return false;
            }
            // The flat list follows chip, then register, then bit-item order.
            Smbus.ListRegister = Smbus.listChip.SelectMany(p => p.listReg).SelectMany(p => p.listBit).ToList();
            return true;
        }

        /// <summary>
        /// 数据项名不能为空, 也不能重名
        /// </summary>
        private string CheckSmbus()
        {
            // Uses the same flattening as OnOk, so the row number in the message is the position
            // in the whole table, counted from 1, not the position within one register.
            List<BitRegister> bits = Smbus.listChip.SelectMany(p => p.listReg).SelectMany(p => p.listBit).ToList();
            int index = bits.FindIndex(p => string.IsNullOrWhiteSpace(p.Name));
            if (index != -1)
            {
                return string.Format(Resource2.LineIsEmpty, "Name", index + 1);
            }
            // Names are compared exactly. For names A, B, A the first A is found, and the message
            // is just the repeated name "A". Blank names were already rejected above.
            BitRegister same = bits.FirstOrDefault(p => bits.Count(q => q.Name == p.Name) > 1);
            return same == null ? string.Empty : same.Name;
        }
    }
}
