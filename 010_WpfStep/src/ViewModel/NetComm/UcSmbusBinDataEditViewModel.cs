/*
 * Edits SMBUS binary data: the chips come from the base SmbusFileViewModel, and the chip selection
 * decides which chip's register list is shown and edited. CurrentChip is always the first non-null
 * selected chip, and every register command works on that chip's listReg and then calls
 * RefreshRegister and OnEdit. OnOk validates every chip and register before the page is accepted,
 * and OnSmbusSave hands saving to the base SaveFile.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common;
using Common.Resource;
using Infrastructure.Core;
using WpfCommon.Models.NetComm;
using WpfControl.Utils;
using WpfStep.View.NetComm;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// SMBUS bin 数据页: 芯片(名称、地址、地址长度、频率)与选中芯片要写的寄存器(地址、长度、写方式与次数、间隔、内容)
    /// </summary>
    public class UcSmbusBinDataEditViewModel : SmbusFileViewModel
    {
        private List<SmbusBinChipModel> _selectChips = new List<SmbusBinChipModel>();

        public UcSmbusBinDataEditViewModel(SMBUS smbus, WinBinData.ShowMode showMode)
            : base("SmbusBin")
        {
            ShowType = showMode;
            // A null definition is replaced by an empty SMBUS so the grids always have a source.
            InitDataGridView(smbus ?? new SMBUS());
        }

        public WinBinData.ShowMode ShowType { get; private set; }
        public List<string> ListWriteType { get; } = new List<string> { Resource.ManySend, Resource.CycleSend };

        /// <summary>
        /// 选中的芯片; 寄存器表显示第一个的
        /// </summary>
        public List<SmbusBinChipModel> SelectSmbusBinChipModels
        {
            get => _selectChips;
            set
            {
                // Null is stored as an empty list so CurrentChip and the register commands never
                // see a null selection; each change refreshes the register grid.
                _selectChips = value ?? new List<SmbusBinChipModel>();
                RefreshRegister();
            }
        }

        public List<SmbusBinRegisterModel> SelectSmbusBinRegisterModels { get; set; } = new List<SmbusBinRegisterModel>();

        /// <summary>
        /// Selections may contain null entries, which are skipped; with no selection there is no
        /// current chip.
        /// </summary>
        protected override SMBUS.Chip CurrentChip => SelectSmbusBinChipModels.FirstOrDefault(p => p != null)?.Chip;

        protected override void SelectChip()
        {
            // Selects the first chip, or nothing when there are no chips.
            SelectSmbusBinChipModels = ListChip.Take(1).ToList();
        }

        /// <summary>
        /// 显示 smbus 的芯片与寄存器
        /// </summary>
        public void InitDataGridView(SMBUS smbus)
        {
            SetSmbus(smbus);
        }

        public ICommand DeleteRegisterCmd => new RelayCommand(() =>
        {
            SMBUS.Chip chip = CurrentChip;
            if (!EnableEdit || chip == null)
            {
                return;
            }
            // Null rows in the register selection are skipped; registers not in the chip's list
            // are left as they are by Remove.
            foreach (SmbusBinRegisterModel item in SelectSmbusBinRegisterModels.Where(p => p != null))
            {
                chip.listReg.Remove(item.Register);
            }
            RefreshRegister();
            OnEdit();
        });

        public ICommand MoveUpCmd => new RelayCommand(() => MoveRegister(-1));

        public ICommand MoveDownCmd => new RelayCommand(() => MoveRegister(1));

        /// <summary>
        /// 选中的(第一个)寄存器上移或下移一行
        /// </summary>
        private void MoveRegister(int step)
        {
            SMBUS.Chip chip = CurrentChip;
            SmbusBinRegisterModel sel = SelectSmbusBinRegisterModels.FirstOrDefault(p => p != null);
            if (!EnableEdit || chip == null || sel == null)
            {
                return;
            }
            int index = chip.listReg.IndexOf(sel.Register);
            // step is -1 for up and +1 for down.
            int to = index + step;
            // Moves past either end are ignored, for example moving row 0 up gives -1; index -1
            // means the register is no longer in the chip's list.
            if (index < 0 || to < 0 || to >= chip.listReg.Count)
            {
                return;
            }
            // Removing before inserting at the target index swaps the register with its neighbour,
            // for example index 2 with step 1 ends at index 3.
            chip.listReg.RemoveAt(index);
            chip.listReg.Insert(to, sel.Register);
            RefreshRegister();
            OnEdit();
        }

        /// <summary>
        /// 保存到文件; bSaveAs、没有路径或文件已不在时先选文件
        /// </summary>
        public bool OnSmbusSave(bool bSaveAs)
        {
            return SaveFile(bSaveAs);
        }

        /// <summary>
        /// 芯片地址与频率、寄存器地址与写内容不能为空
        /// </summary>
        public override bool OnOk()
        {
            string strErr = CheckSmbus();
            if (!string.IsNullOrEmpty(strErr))
            {
                MessageBoxEx.ShowError(strErr, Resource.error);
                return false;
            }
            return true;
        }

        private string CheckSmbus()
        {
            // Chips are checked in order, and each chip's address, then frequency, then registers
            // are checked before the next chip, so only the first problem is reported.
            for (int i = 0; i < Smbus.listChip.Count; i++)
            {
                SMBUS.Chip chip = Smbus.listChip[i];
                if (string.IsNullOrWhiteSpace(chip.Address))
                {
                    return string.Format(Resource2.LineIsEmpty, "Chip Address", i + 1);
                }
                if (string.IsNullOrWhiteSpace(chip.Frequency))
                {
                    return string.Format(Resource2.LineIsEmpty, "Comm Frequency", i + 1);
                }
                // A register fails when either its address or its content is blank; the error
                // names the chip and gives the 1-based register row.
                int j = chip.listReg.FindIndex(p => string.IsNullOrWhiteSpace(p.Address) || string.IsNullOrWhiteSpace(p.Content));
                if (j != -1)
                {
                    return string.Format(Resource2.LineIsEmpty, chip.Name, j + 1);
                }
            }
            return string.Empty;
        }
    }
}
