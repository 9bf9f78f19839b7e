/*
 * Represents one node of the step tree, either a group (directory) or a step file, stored locally
 * or in the cloud. Parent links run through OwnerGroup and child links through Children, and
 * GetFileTitlePath walks the parent links to build a slash-joined path. NameAndExtension derives
 * the shown file name from the flags, InitFromCloud builds a node from a cloud resource, and the
 * weaver attribute raises change notices for the auto-properties.
 */
using Common;
using PropertyChanged;
using System;
using System.Collections.ObjectModel;
using WpfCommon.Service;

namespace WpfCommon.Models.Step
{
    /// <summary>
    /// 工步结构，包括目录，文件及文件中的某一个工步
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class StepModel
    {
        #region 文件类型
        public static string FileExtension = ".xml";
        public static string FileExtension9s = ".xmlx";
        #endregion

        public bool Is9s { get; set; } = false;
        public bool IsGroup { get; set; } = false;

        public bool IsExpanded { get; set; } = false;
        /// <summary>
        /// 工步文件路径
        /// </summary>
        public string FullPath { get; set; }

        /// <summary>
        /// Checked in order: a group shows its bare Name, then a cloud file gets its own
        /// CloudFileExtension, then Is9s picks .xmlx, else .xml. So Name "Cycle" with Is9s gives
        /// "Cycle.xmlx", and IsCloud wins over Is9s.
        /// </summary>
        public string NameAndExtension
        {
            get
            {
                if (IsGroup)
                {
                    return Name;
                }
                else if (IsCloud)
                {
                    return Name + CloudFileExtension;
                }
                else if (Is9s)
                {
                    return Name + FileExtension9s;
                }
                else
                {
                    return Name + FileExtension;
                }
            }
            private set
            {
                if (string.Equals(NameAndExtension, value, StringComparison.Ordinal))
                { return; }
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 所属目录
        /// </summary>
        public StepModel OwnerGroup { get; set; }

        public bool IsModified { get; set; } = false;

        public bool IsEditName { get; set; } = false;


        public bool IsSelected { get; set; } = false;

        private int _startStepID = 1;
        /// <summary>
        /// 开始工步序号，仅编辑使用
        /// </summary>
        public int StartStepID
        {
            get { return _startStepID; }
            // A value outside MinStartStepID..65535 is clamped: with MinStartStepID 3, assigning 1
            // stores 3, and 70000 stores 65535. Changing MinStartStepID later does not re-clamp
            // the stored value.
            set
            {
                if (_startStepID == value)
                { return; }
                _startStepID = value;
                OnStartStepChanged();
            }
        }

        public ObservableCollection<StepModel> Children { get; set; } = new ObservableCollection<StepModel>();

        /// <summary>
        /// 最小开始工步，跟父结构有关
        /// </summary>
        public int MinStartStepID { get; set; } = 1;

        private void OnStartStepChanged()
        {
            if (StartStepID < MinStartStepID)
            {
                // This assignment re-enters the setter, which calls this method again; the clamped
                // value is now in range, so the second pass changes nothing.
                StartStepID = MinStartStepID;
            }
            else if (StartStepID > 65535)
            {
                StartStepID = 65535;
            }
        }

        /// <summary>
        ///  是否为云端资源
        /// </summary>
        public bool IsCloud { get; set; } = false;

        /// <summary>
        /// 云端ID
        /// </summary>
        public string CloudID { get; set; }

        /// <summary>
        /// 云端父ID
        /// </summary>
        public string CloudParentID { get; set; }

        public string CloudFileExtension { get; set; }

        /// <summary>
        /// init from cloud resources
        /// </summary>
        /// <param name="resources"></param>
        /// <returns></returns>
        public static StepModel InitFromCloud(ResourcesView resources)
        {
            // IsCloud is set even when resources is null, which leaves a cloud node with null Name
            // and IDs.
            StepModel model = new StepModel();
            model.IsCloud = true;
            if (resources != null)
            {
                model.IsGroup = resources.file_or_folder == FileType.Folder;
                model.CloudID = resources.resources_id;
                model.CloudParentID = resources.p_folder_id;
                if (model.IsGroup)
                {
                    model.Name = resources.name;
                }
                else
                {
                    // The file name is split so NameAndExtension can rebuild it: "pack.xml" gives
                    // Name "pack" and CloudFileExtension ".xml", while folders keep the whole
                    // name.
                    model.Name = System.IO.Path.GetFileNameWithoutExtension(resources.name);
                    model.CloudFileExtension = System.IO.Path.GetExtension(resources.name);
                }
            }

            return model;
        }

        public static string GetFileTitlePath(StepModel stepModel)
        {
            string filename = string.Empty;
            // Recursion stops at a node whose owner has an empty name or is the top node (the
            // owner's own OwnerGroup is null), so the top group's name is left out. A top node T
            // holding group A holding file F gives "A/F". A null stepModel throws.
            if (string.IsNullOrEmpty((stepModel.OwnerGroup?.Name)) || (stepModel.OwnerGroup?.OwnerGroup) == null)
            {
                filename = stepModel.Name;
                return filename;
            }
            else
            {
                filename = GetFileTitlePath(stepModel.OwnerGroup) + "/" + stepModel.Name;
                return filename;
            }
        }
    }
}
