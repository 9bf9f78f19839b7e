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
using PropertyChanged;
using WpfCommon.Models.NetComm;
using WpfControl.Utils;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// SMBUS 寄存器表编辑: 芯片、其寄存器、寄存器里按位取值的数据项(条件与记录用的信号), 数据项可归入自定义变量
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class WinSmbusEditViewModel
    {
        public enum ShowMode
        {
            EditMode,
            RedisplayMode,
        }

        private SmbusBinChipModel _selectedChip;
        private SmbusBinRegisterModel _selectedRegister;
        /// <summary>
        /// 文件未保存的改动
        /// </summary>
        private bool _isDirty;

        public WinSmbusEditViewModel(SMBUS smbus, ShowMode showMode, Grouping group)
        {
            SmbusShowMode = showMode;
            GroupsEdit = group ?? new Grouping();
            SetSmbus(smbus == null ? new SMBUS() : smbus.Clone());
        }

        public ShowMode SmbusShowMode { get; private set; }
        public Grouping GroupsEdit { get; private set; }
        public SMBUS Smbus { get; private set; }
        /// <summary>
        /// 寄存器表被改过(确定后工步要保存)
        /// </summary>
        public bool IsFileChanged { get; private set; }
        public string Title { get; set; }
        public bool EnableEdit => SmbusShowMode == ShowMode.EditMode;

        public ObservableCollection<SmbusBinChipModel> ListChip { get; set; } = new ObservableCollection<SmbusBinChipModel>();
        public ObservableCollection<SmbusBinRegisterModel> ListRegister { get; set; } = new ObservableCollection<SmbusBinRegisterModel>();
        public ObservableCollection<SmbusBitModel> ListBit { get; set; } = new ObservableCollection<SmbusBitModel>();
        public SmbusBitModel SelectedBit { get; set; }
        public SMBUS.RwType[] ListRwType { get; } = (SMBUS.RwType[])Enum.GetValues(typeof(SMBUS.RwType));

        public SmbusBinChipModel SelectedChip
        {
            get => _selectedChip;
            set
            {
                _selectedChip = value;
                ListRegister = new ObservableCollection<SmbusBinRegisterModel>();
                if (value != null)
                {
                    foreach (SMBUS.Register reg in value.Chip.listReg)
                    {
                        var model = new SmbusBinRegisterModel(reg) { Index = ListRegister.Count + 1 };
                        model.PropertyChanged += (s, e) => OnEdit();
                        ListRegister.Add(model);
                    }
                }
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

        private void SetSmbus(SMBUS smbus)
        {
            Smbus = smbus;
            ListChip = new ObservableCollection<SmbusBinChipModel>();
            foreach (SMBUS.Chip chip in smbus.listChip)
            {
                AddChipModel(chip);
            }
            SelectedChip = ListChip.FirstOrDefault();
            RefreshTitle();
        }

        private void AddChipModel(SMBUS.Chip chip)
        {
            var model = new SmbusBinChipModel(chip) { Index = ListChip.Count + 1 };
            model.PropertyChanged += (s, e) => OnEdit();
            ListChip.Add(model);
        }

        /// <summary>
        /// 列出选中寄存器的数据项
        /// </summary>
        public void GetRegisterData()
        {
            ListBit = new ObservableCollection<SmbusBitModel>();
            if (SelectedRegister != null)
            {
                foreach (BitRegister bit in SelectedRegister.Register.listBit)
                {
                    var model = new SmbusBitModel(bit) { Index = ListBit.Count + 1 };
                    model.PropertyChanged += (s, e) => OnEdit();
                    ListBit.Add(model);
                }
            }
        }

        private void OnEdit()
        {
            IsFileChanged = true;
            _isDirty = true;
            RefreshTitle();
        }

        private void RefreshTitle()
        {
            Title = $"SMBUS  {Smbus.Path}" + (_isDirty ? "*" : "");
        }

        #region 命令

        public ICommand AddChipCmd => new RelayCommand(() =>
        {
            if (!EnableEdit)
            {
                return;
            }
            SMBUS.Chip chip = new SMBUS.Chip();
            Smbus.listChip.Add(chip);
            AddChipModel(chip);
            SelectedChip = ListChip.Last();
            OnEdit();
        });

        public ICommand DeleteChipCmd => new RelayCommand(() =>
        {
            if (!EnableEdit || SelectedChip == null)
            {
                return;
            }
            Smbus.listChip.Remove(SelectedChip.Chip);
            SetSmbus(Smbus);
            OnEdit();
        });

        public ICommand AddRegisterCmd => new RelayCommand(() =>
        {
            if (!EnableEdit || SelectedChip == null)
            {
                return;
            }
            SelectedChip.Chip.listReg.Add(new SMBUS.Register());
            SelectedChip = SelectedChip;
            OnEdit();
        });

        public ICommand DeleteRegisterCmd => new RelayCommand(() =>
        {
            if (!EnableEdit || SelectedChip == null || SelectedRegister == null)
            {
                return;
            }
            SelectedChip.Chip.listReg.Remove(SelectedRegister.Register);
            SelectedChip = SelectedChip;
            OnEdit();
        });

        public ICommand AddBitCmd => new RelayCommand(() =>
        {
            if (!EnableEdit || SelectedRegister == null)
            {
                return;
            }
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
            if (!EnableEdit || GroupsEdit.ListCusGroup.Find(p => p.Name == name) == null)
            {
                return;
            }
            foreach (SmbusBitModel bit in bits.Where(p => !p.Bit.ListCustomVar.Contains(name)).ToList())
            {
                bit.Bit.ListCustomVar.Add(name);
                bit.RefreshGroup();
                OnEdit();
            }
        }

        #endregion

        #region 文件

        public void OnNew()
        {
            if (!CheckSmbusSave())
            {
                return;
            }
            SetSmbus(new SMBUS());
            IsFileChanged = true;
            _isDirty = false;
            RefreshTitle();
        }

        public void OnOpen()
        {
            if (!CheckSmbusSave())
            {
                return;
            }
            string fileName = BinDataViewModelBase.AskFileName(new OpenFileDialog(), "*.xml|*.xml", "SMBUS");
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
            SetSmbus(smbus);
            IsFileChanged = true;
            _isDirty = false;
            RefreshTitle();
        }

        public void OnSave()
        {
            OnSmbusSave(false);
        }

        public void OnSaveAs()
        {
            OnSmbusSave(true);
        }

        /// <summary>
        /// 检查后把各寄存器的数据项写成条件与记录用的寄存器表
        /// </summary>
        public bool OnOk()
        {
            string strErr = CheckSmbus();
            if (!string.IsNullOrEmpty(strErr))
            {
                MessageBoxEx.ShowError(strErr, Resource.error);
                return false;
            }
            Smbus.ListRegister = Smbus.listChip.SelectMany(p => p.listReg).SelectMany(p => p.listBit).ToList();
            return true;
        }

        /// <summary>
        /// 数据项名不能为空, 也不能重名
        /// </summary>
        private string CheckSmbus()
        {
            List<BitRegister> bits = Smbus.listChip.SelectMany(p => p.listReg).SelectMany(p => p.listBit).ToList();
            int index = bits.FindIndex(p => string.IsNullOrWhiteSpace(p.Name));
            if (index != -1)
            {
                return string.Format(Resource2.LineIsEmpty, "Name", index + 1);
            }
            BitRegister same = bits.FirstOrDefault(p => bits.Count(q => q.Name == p.Name) > 1);
            return same == null ? string.Empty : same.Name;
        }

        private bool OnSmbusSave(bool bSaveAs)
        {
            try
            {
                if (bSaveAs || string.IsNullOrWhiteSpace(Smbus.Path) || !System.IO.File.Exists(Smbus.Path))
                {
                    string fileName = BinDataViewModelBase.AskFileName(new SaveFileDialog { Title = Resource.save }, "*.xml|*.xml", "SMBUS");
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
                _isDirty = false;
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
            if (!_isDirty || MessageBoxEx.ShowQuestion(Resource.dbcFileChangedSave, Resource.ask) != MessageBoxResult.Yes)
            {
                return true;
            }
            return OnSmbusSave(false);
        }

        #endregion
    }
}
