/*
 * Edits the custom-variable list as editable rows copied from CusVarGroup. Init selects the first
 * row and fills ListCustomSig with every DBC signal whose ListCustomVar holds that name. The list
 * is rebuilt through OnSelectedCustomVarChanged, the method the PropertyChanged weaver calls when
 * SelectedCustomVar changes. OnOK builds a new Grouping from the rows and replaces CusVarGroup
 * only when every name passes, so the caller should read CusVarGroup after OnOK returns true.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.Resource;
using PropertyChanged;
using WpfControl.Utils;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// 自定义变量编辑: 每行一个变量(名称、计算类型), 选中的变量列出归入它的信号
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class WinCustomVarEditViewModel
    {
        public bool EnableEdit { get; set; } = true;
        public List<DBC> ListDBC { get; set; } = new List<DBC>();
        public SMBUS Smbus { get; set; } = new SMBUS();
        public Grouping CusVarGroup { get; set; } = new Grouping();

        public ObservableCollection<CustomVarItemModel> ListCustomVar { get; set; } = new ObservableCollection<CustomVarItemModel>();
        public CustomVarItemModel SelectedCustomVar { get; set; }
        /// <summary>
        /// 归入选中变量的 DBC 信号
        /// </summary>
        public List<string> ListCustomSig { get; set; } = new List<string>();

        public void Init()
        {
            // The rows are new objects, so editing them does not touch CusVarGroup until OnOK
            // replaces it.
            ListCustomVar = new ObservableCollection<CustomVarItemModel>(
                CusVarGroup.ListCusGroup.Select(p => new CustomVarItemModel { Name = p.Name, CusType = p.CusType }));
            SelectedCustomVar = ListCustomVar.FirstOrDefault();
            GetCustomSigList();
        }

        public void GetCustomSigList()
        {
            // With no selection or a blank name, the signal list is emptied rather than left from
            // the previous selection.
            string name = SelectedCustomVar?.Name;
            if (string.IsNullOrWhiteSpace(name) || ListDBC == null)
            {
                ListCustomSig = new List<string>();
                return;
            }
            // The search flattens every message of every DBC and matches the name exactly, case
            // included.
            ListCustomSig = ListDBC.SelectMany(p => p.messages).SelectMany(p => p.vSignals)
                .Where(p => p.ListCustomVar.Contains(name)).Select(p => p.strName).ToList();
        }

        public void OnSelectedCustomVarChanged()
        {
            GetCustomSigList();
        }

        /// <summary>
        /// 空名的行不要; 重名或与信号、寄存器同名时提示该名并返回 false
        /// </summary>
        public bool OnOK()
        {
            // The group holds only the names accepted so far in this loop and is passed to
            // GetSignalOrVar, so a repeated row is caught on its second occurrence.
            Grouping group = new Grouping();
            foreach (CustomVarItemModel item in ListCustomVar)
            {
                if (string.IsNullOrWhiteSpace(item.Name))
                {
                    continue;
                }
                // The name is trimmed before it is checked and stored: " A" and "A" both become
                // "A" and therefore collide.
                string name = item.Name.Trim();
                if (Grouping.GetSignalOrVar(name, ListDBC, Smbus, group) != null)
                {
                    MessageBoxEx.ShowError(name, Resource.error);
                    // On failure the method returns before the assignment below, so CusVarGroup
                    // stays as it was.
                    return false;
                }
                group.ListCusGroup.Add(new CustomVar { Name = name, CusType = item.CusType });
            }
            CusVarGroup = group;
            return true;
        }
    }
}
