using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.Resource;
using Infrastructure.Core;
using Microsoft.Win32;
using WpfCommon.Models.NetComm;
using WpfControl.Utils;
using WpfStep.View.NetComm;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// SMBUS bin 数据页: 芯片(名称、地址、地址长度、频率)与选中芯片要写的寄存器(地址、长度、写方式与次数、间隔、内容)
    /// </summary>
    public class UcSmbusBinDataEditViewModel : BinDataViewModelBase
    {
        private List<SmbusBinChipModel> _selectChips = new List<SmbusBinChipModel>();
        private bool _isFileChanged;

        public UcSmbusBinDataEditViewModel(SMBUS smbus, WinBinData.ShowMode showMode)
        {
            ShowType = showMode;
            InitDataGridView(smbus ?? new SMBUS());
        }

        public WinBinData.ShowMode ShowType { get; private set; }
        public SMBUS Smbus { get; private set; }
        public bool EnableEdit { get; set; } = true;
        public Action<string> RefreshTitleEvent;

        public ObservableCollection<SmbusBinChipModel> ListChip { get; set; } = new ObservableCollection<SmbusBinChipModel>();
        public ObservableCollection<SmbusBinRegisterModel> ListRegister { get; set; } = new ObservableCollection<SmbusBinRegisterModel>();
        public List<string> ListWriteType { get; } = new List<string> { Resource.ManySend, Resource.CycleSend };

        /// <summary>
        /// 选中的芯片; 寄存器表显示第一个的
        /// </summary>
        public List<SmbusBinChipModel> SelectSmbusBinChipModels
        {
            get => _selectChips;
            set
            {
                _selectChips = value ?? new List<SmbusBinChipModel>();
                RefreshRegister();
            }
        }

        public List<SmbusBinRegisterModel> SelectSmbusBinRegisterModels { get; set; } = new List<SmbusBinRegisterModel>();

        private SMBUS.Chip CurrentChip => SelectSmbusBinChipModels.FirstOrDefault(p => p != null)?.Chip;

        /// <summary>
        /// 显示 smbus 的芯片与寄存器
        /// </summary>
        public void InitDataGridView(SMBUS smbus)
        {
            Smbus = smbus;
            ListChip = new ObservableCollection<SmbusBinChipModel>();
            foreach (SMBUS.Chip chip in smbus.listChip)
            {
                AddChipModel(chip);
            }
            SelectSmbusBinChipModels = ListChip.Take(1).ToList();
            RefreshTitle();
        }

        private void AddChipModel(SMBUS.Chip chip)
        {
            var model = new SmbusBinChipModel(chip) { Index = ListChip.Count + 1 };
            model.PropertyChanged += (s, e) => OnEdit();
            ListChip.Add(model);
        }

        private void RefreshRegister()
        {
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

        private void OnEdit()
        {
            _isFileChanged = true;
            RefreshTitle();
        }

        private void RefreshTitle()
        {
            Title = $"SMBUS  {Smbus.Path}" + (_isFileChanged ? "*" : "");
            RefreshTitleEvent?.Invoke(Title);
        }

        public ICommand AddChipCmd => new RelayCommand(() =>
        {
            if (!EnableEdit)
            {
                return;
            }
            SMBUS.Chip chip = new SMBUS.Chip();
            Smbus.listChip.Add(chip);
            AddChipModel(chip);
            OnEdit();
        });

        public ICommand DeleteChipCmd => new RelayCommand(() =>
        {
            if (!EnableEdit)
            {
                return;
            }
            foreach (SmbusBinChipModel item in SelectSmbusBinChipModels.Where(p => p != null))
            {
                Smbus.listChip.Remove(item.Chip);
            }
            InitDataGridView(Smbus);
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

        public ICommand DeleteRegisterCmd => new RelayCommand(() =>
        {
            SMBUS.Chip chip = CurrentChip;
            if (!EnableEdit || chip == null)
            {
                return;
            }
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
            int to = index + step;
            if (index < 0 || to < 0 || to >= chip.listReg.Count)
            {
                return;
            }
            chip.listReg.RemoveAt(index);
            chip.listReg.Insert(to, sel.Register);
            RefreshRegister();
            OnEdit();
        }

        public override void OnNew()
        {
            if (!CheckSmbusSave())
            {
                return;
            }
            InitDataGridView(new SMBUS());
            _isFileChanged = false;
            RefreshTitle();
        }

        public override void OnOpen()
        {
            if (!CheckSmbusSave())
            {
                return;
            }
            string fileName = AskFileName(new OpenFileDialog(), "*.xml|*.xml", "SmbusBin");
            if (fileName == null)
            {
                return;
            }
            SMBUS smbus = SMBUS.LoadFile(fileName);
            if (smbus == null)
            {
                MessageBoxEx.ShowError(fileName, Resource.error);
                return;
            }
            _isFileChanged = false;
            InitDataGridView(smbus);
        }

        public override void OnSave()
        {
            OnSmbusSave(false);
        }

        public override void OnSaveAs()
        {
            OnSmbusSave(true);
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
                int j = chip.listReg.FindIndex(p => string.IsNullOrWhiteSpace(p.Address) || string.IsNullOrWhiteSpace(p.Content));
                if (j != -1)
                {
                    return string.Format(Resource2.LineIsEmpty, chip.Name, j + 1);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 保存到文件; bSaveAs、没有路径或文件已不在时先选文件
        /// </summary>
        public bool OnSmbusSave(bool bSaveAs)
        {
            try
            {
                if (bSaveAs || string.IsNullOrWhiteSpace(Smbus.Path) || !System.IO.File.Exists(Smbus.Path))
                {
                    string fileName = AskFileName(new SaveFileDialog { Title = Resource.save }, "*.xml|*.xml", "SmbusBin");
                    if (fileName == null)
                    {
                        return false;
                    }
                    Smbus.Path = fileName;
                }
                if (!OnOk() || !Smbus.SaveFile())
                {
                    return false;
                }
                _isFileChanged = false;
                RefreshTitle();
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        private bool CheckSmbusSave()
        {
            if (!_isFileChanged || MessageBoxEx.ShowQuestion(Resource.dbcFileChangedSave, Resource.ask) != MessageBoxResult.Yes)
            {
                return true;
            }
            return OnSmbusSave(false);
        }
    }
}
