/*
 * Edits an SMBUS register table. SetSmbus turns a loaded or new SMBUS object into chip row models,
 * then asks the subclass to pick a chip through SelectChip. RefreshRegister lists the registers of
 * whichever chip CurrentChip returns. Every row model wraps an SMBUS object, and any property
 * change on a row calls OnEdit. The add and delete commands change Smbus.listChip or a chip's
 * listReg first and then rebuild the rows, so the SMBUS object stays the source of the table.
 */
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
    /// SMBUS 寄存器表(xml 文件)的编辑: 芯片表与选中芯片的寄存器
    /// </summary>
    public abstract class SmbusFileViewModel : BinFileViewModel
    {
        protected SmbusFileViewModel(string fileKey)
            : base("SMBUS", fileKey, Resource.dbcFileChangedSave)
        {
        }

        public SMBUS Smbus { get; private set; }
        public ObservableCollection<SmbusBinChipModel> ListChip { get; set; } = new ObservableCollection<SmbusBinChipModel>();
        public ObservableCollection<SmbusBinRegisterModel> ListRegister { get; set; } = new ObservableCollection<SmbusBinRegisterModel>();

        /// <summary>
        /// Reads and writes Smbus.Path, so Smbus must already be set through SetSmbus (via NewFile
        /// or LoadFile) before the base class uses FilePath.
        /// </summary>
        protected override string FilePath { get => Smbus.Path; set => Smbus.Path = value; }

        /// <summary>
        /// 寄存器表显示其寄存器的芯片
        /// </summary>
        protected abstract SMBUS.Chip CurrentChip { get; }

        /// <summary>
        /// 芯片表重列后选芯片
        /// </summary>
        protected abstract void SelectChip();

        /// <summary>
        /// Replaces the chip rows with new models numbered from 1. SelectChip runs after the rows
        /// exist so the subclass can pick one of them. ListRegister is not rebuilt here.
        /// </summary>
        protected void SetSmbus(SMBUS smbus)
        {
            Smbus = smbus;
            ListChip = new ObservableCollection<SmbusBinChipModel>();
            foreach (SMBUS.Chip chip in smbus.listChip)
            {
                AddChipModel(chip);
            }
            SelectChip();
            RefreshTitle();
        }

        private void AddChipModel(SMBUS.Chip chip)
        {
            var model = new SmbusBinChipModel(chip) { Index = ListChip.Count + 1 };
            model.PropertyChanged += (s, e) => OnEdit();
            ListChip.Add(model);
        }

        /// <summary>
        /// 列出 CurrentChip 的寄存器
        /// </summary>
        protected void RefreshRegister()
        {
            // A new empty collection is assigned before the null check, so with no current chip
            // the register table ends up empty.
            ListRegister = new ObservableCollection<SmbusBinRegisterModel>();
            SMBUS.Chip chip = CurrentChip;
            if (chip == null)
            {
                return;
            }
            foreach (SMBUS.Register reg in chip.listReg)
            {
                var model = new SmbusBinRegisterModel(reg) { Index = ListRegister.Count + 1 };
                model.PropertyChanged += (s, e) => OnEdit();
                ListRegister.Add(model);
            }
        }

        public ICommand AddChipCmd => new RelayCommand(() =>
        {
            if (!EnableEdit)
            {
                return;
            }
            // The chip is appended to the data first, and then all chip rows are rebuilt, which
            // also renumbers them.
            Smbus.listChip.Add(new SMBUS.Chip());
            SetSmbus(Smbus);
            OnEdit();
        });

        public ICommand DeleteChipCmd => new RelayCommand(() =>
        {
            SMBUS.Chip chip = CurrentChip;
            if (!EnableEdit || chip == null)
            {
                return;
            }
            Smbus.listChip.Remove(chip);
            SetSmbus(Smbus);
            OnEdit();
        });

        public ICommand AddRegisterCmd => new RelayCommand(() =>
        {
            SMBUS.Chip chip = CurrentChip;
            if (!EnableEdit || chip == null)
            {
                return;
            }
            chip.listReg.Add(new SMBUS.Register());
            RefreshRegister();
            OnEdit();
        });

        protected override void NewFile()
        {
            SetSmbus(new SMBUS());
        }

        protected override bool LoadFile(string fileName)
        {
            // When loading yields null, the error names the file and the current Smbus is left as
            // it was.
            SMBUS smbus = SMBUS.LoadFile(fileName);
            if (smbus == null)
            {
                MessageBoxEx.ShowError(fileName, Resource.error);
                return false;
            }
            SetSmbus(smbus);
            return true;
        }

        protected override bool SaveToFile()
        {
            // OnOk runs first, and the file is written only if it returns true.
            return OnOk() && Smbus.SaveFile();
        }
    }
}
