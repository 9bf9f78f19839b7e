/*
 * Manages the step currently open in the editor: saving it, filing it into the step manager tree,
 * pasting step files and folders into that tree, and building new step items. The two save-check
 * methods prompt only while EditingStep.IsModified is set. A step with no FullPath goes first
 * through AddToStepManager, which places it in a group and sets its path, and then SaveStep writes
 * it. PasteToStepManager copies files into RootPath or the selected group, and the GetValid*
 * helpers add "(n)" suffixes to avoid name clashes. CreateStepItem builds a StepItemModel9s for a
 * step type, optionally taking values and one cutoff out of an existing StepItem9.
 */
using Common;
using Infrastructure.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using WpfCommon;
using WpfControl.Global;
using WpfControl.Utils;
using WpfStep.View;
using System.Windows;
using WpfCommon.Models.Step;
using System.Collections.ObjectModel;
using WpfCommon.Models.Step9;
using MsgBtn = System.Windows.MessageBoxButton;
using MsgResult = System.Windows.MessageBoxResult;

namespace WpfStep.ViewModel
{
    /// <summary>
    /// 设备工步编辑器ViewModel
    /// </summary>
    public partial class WinStepEditer9sViewModel: IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {
        #region 保存文件
        /// <summary>
        /// Returns a three-state answer. It gives true when the caller may go on (no step, nothing
        /// modified, the user chose No, or the save worked), false when SaveStep fails or an
        /// exception is caught, and null when the user cancels the prompt or the add dialog. With
        /// isStart set, a saved step that has no owner group is also offered for filing into the
        /// manager, and its file is copied there.
        /// </summary>
        private bool? CheckEditingStepStatus(bool isStart = false)
        {
            try
            {
                // With no step open there is nothing to lose, so the caller may go on.
                if (EditingStep == null)
                    return true;

                // Starts as true, so an unmodified step falls straight through to the final return
                // with true.
                bool? saveResult = true;
                if (EditingStep.IsModified)
                {
                    var result = MessageBoxEx.ShowQuestion(Common.Resource.Resource.stepDataModified, Common.Resource.Resource.ask,
                        (Window)null, MsgBtn.YesNoCancel);
                    if (result == MsgResult.Yes)
                    {
                        // A new step has no file path yet. AddToStepManager must choose a group
                        // and set FullPath before SaveStep can write anything.
                        if (string.IsNullOrEmpty(EditingStep.FullPath))
                        {
                            var addResult = this.AddToStepManager(EditingStep, out WpfCommon.Models.Step.StepModel existNode, false);
                            // A closed dialog (null) and a refused dialog (false) both map to
                            // null, so callers treat them as a cancel.
                            if (addResult == null)
                                return null;
                            if (!addResult.Value)
                                return null;
                            // If the chosen group already holds a step with that name, editing
                            // switches to that node. SaveStep then writes over its file instead of
                            // attaching a second node.
                            if (existNode != null)
                                EditingStep = existNode;
                            saveResult = SaveStep(EditingStep, StepItemList.ToList(), GlobalParam);
                        }
                        else
                        {
                            saveResult = SaveStep(EditingStep, StepItemList.ToList(), GlobalParam);
                            // Runs only for a start request, after a successful save, on a step
                            // that is not inside any group.
                            if (saveResult.Value && EditingStep.OwnerGroup == null && isStart)
                            {
                                // The path must be captured first, because AddToStepManager
                                // assigns a new FullPath to a node it attaches, and the copy needs
                                // the file that was just saved.
                                var oldPath = EditingStep.FullPath;
                                var addResult = this.AddToStepManager(EditingStep, out WpfCommon.Models.Step.StepModel existNode, true);
                                // GetValueOrDefault makes a dismissed dialog (null) behave like a
                                // refusal, so nothing is copied.
                                if (addResult.GetValueOrDefault())
                                {
                                    if (existNode != null)
                                        EditingStep = existNode;
                                    // Copy with overwrite replaces the target file if it already
                                    // exists, for example when existNode points at an existing file.
                                    File.Copy(oldPath, EditingStep.FullPath, true);
                                }
                            }
                        }
                    }
                    else if (result == MsgResult.No)
                        saveResult = true;
                    else
                        saveResult = null;
                    // The flag is cleared only on a true result. After a cancel or a failed save,
                    // the step stays modified and the prompt appears again next time.
                    if (saveResult.GetValueOrDefault())
                        EditingStep.IsModified = false;
                }
                return saveResult;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as false, which callers can tell apart from a
                // user cancel (null).
                LogFile.LogErr("保存当前工步数据异常：" + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 保存当前工步编辑内容
        /// </summary>
        public void CheckEditingStepSave()
        {
            // Variant for closing or switching, with only Yes and No and no result. Failures and
            // cancelled dialogs simply return and leave IsModified set.
            try
            {
                // A NonInstance view has no editor state to save.
                if (ViewType == StepEditerViewType.NonInstance)
                    return;
                if (EditingStep == null)
                    return;
                // A cloud step without a CloudID is skipped without a prompt.
                if (EditingStep.IsCloud && string.IsNullOrEmpty(EditingStep.CloudID))
                    return;
                // Answering No leaves IsModified untouched and saves nothing.
                if (EditingStep.IsModified && MessageBoxEx.ShowQuestion(Common.Resource.Resource.stepDataModified, Common.Resource.Resource.ask,
                    (Window)null, MsgBtn.YesNo) == MsgResult.Yes)
                {
                    bool? saveResult = true;
                    if (string.IsNullOrEmpty(EditingStep.FullPath))
                    {
                        var addResult = this.AddToStepManager(EditingStep, out WpfCommon.Models.Step.StepModel existNode, false);
                        if (addResult == null)
                            return;
                        if (!addResult.Value)
                            return;
                        if (existNode != null)
                            EditingStep = existNode;
                        saveResult = SaveStep(EditingStep, StepItemList.ToList(), GlobalParam);
                    }
                    else
                        saveResult = SaveStep(EditingStep, StepItemList.ToList(), GlobalParam);
                    // IsModified is cleared only when SaveStep reports true.
                    if (saveResult.GetValueOrDefault())
                        EditingStep.IsModified = false;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Probes "path(2)", "path(3)" and so on until a directory name is free. For example, with
        /// "Root\Grp" and "Root\Grp(2)" both present, it returns "Root\Grp(3)". A path that does
        /// not exist is returned unchanged.
        /// </summary>
        private string GetValidDirPath(string path)
        {
            string newPath = path;
            int i = 2;
            while (Directory.Exists(newPath))
            {
                newPath = $"{path}({i})";
                i++;
            }
            return newPath;
        }

        /// <summary>
        /// Same probing for files, but every generated candidate ends in FileExtension9s whatever
        /// the input's extension was. For example, if "Dir\a" plus that extension exists, the next
        /// try is "Dir\a(2)" plus that extension. A free path is returned unchanged.
        /// </summary>
        private string GetValidFilePath(string path)
        {
            string pathWithOutExtension = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
            int i = 2;
            string newPath = path;
            while (File.Exists(newPath))
            {
                newPath = $"{pathWithOutExtension}({i}){StepModel.FileExtension9s}";
                i++;
            }
            return newPath;
        }

        /// <summary>
        /// Checks an in-memory name list instead of the disk and keeps the original extension. For
        /// example, "a.x" already in the list gives "a(2).x". List.Contains uses ordinary
        /// case-sensitive string equality.
        /// </summary>
        private string GetValidFileName(string filename, List<string> currentFiles)
        {
            string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
            string extension = Path.GetExtension(filename);
            string newFilename = filename;
            int i = 2;
            while (currentFiles.Contains(newFilename))
            {
                newFilename = $"{filenameWithoutExtension}({i}){extension}";
                i++;
            }
            return newFilename;
        }

        #endregion

        #region 添加工步至工步管理器
        /// <summary>
        /// Shows the add-to-manager dialog and returns null, false or true for the dialog result.
        /// On true, existNode is set when the chosen group already has a step with that name. In
        /// that case the existing node is selected and stepNode is left as it was. Otherwise
        /// stepNode is attached and given a name, owner and path. No file is written here; callers
        /// save afterwards.
        /// </summary>
        private bool? AddToStepManager(StepModel stepNode, out StepModel existNode, bool isStart = false)
        {
            existNode = null;
            WinAddToStepMngPopup winAddToStepMngPopup = new WinAddToStepMngPopup(isStart);
            winAddToStepMngPopup.StepName = stepNode.Name;
            winAddToStepMngPopup.FileExtension = StepModel.FileExtension9s;
            // Only top-level, non-cloud groups in StepFiles are offered, plus the root node as the
            // "no group" choice.
            List<StepModel> groups = StepFiles.Where(item => item.IsGroup && !item.IsCloud).ToList();
            groups.Add(_rootNode);
            winAddToStepMngPopup.GroupList = groups;
            var result = winAddToStepMngPopup.ShowDialog();

            if (result == null)
                return null;
            else if (result.Value == true)
            {
                string stepName = winAddToStepMngPopup.StepName;
                // Strips a typed extension. For example, "abc" plus FileExtension9s becomes "abc",
                // so the node name never carries it.
                if (stepName.EndsWith(StepModel.FileExtension9s))
                    stepName = stepName.Substring(0, stepName.Length - StepModel.FileExtension9s.Length);
                if (winAddToStepMngPopup.SelectedGroup == _rootNode)
                {
                    // Matching here uses the stripped name, the same name the new node gets, so a
                    // name typed with the extension still matches an existing node.
                    existNode = StepFiles.Where(item => !item.IsGroup && item.Name == stepName).FirstOrDefault();
                }
                else
                {
                    // Inside a group, every child is compared by name, with no IsGroup filter.
                    existNode = winAddToStepMngPopup.SelectedGroup.Children.Where(item => item.Name == stepName).FirstOrDefault();
                }
                if (existNode != null)
                {
                    if (existNode.OwnerGroup != null)
                        existNode.OwnerGroup.IsExpanded = true;
                    existNode.IsSelected = true;
                }
                else
                {
                    // Steps at root level live directly in StepFiles and not in
                    // _rootNode.Children, so the target collection depends on the chosen group.
                    if (winAddToStepMngPopup.SelectedGroup == _rootNode)
                        StepFiles.Add(stepNode);
                    else
                        winAddToStepMngPopup.SelectedGroup.Children.Add(stepNode);
                    stepNode.OwnerGroup = winAddToStepMngPopup.SelectedGroup;
                    stepNode.Name = stepName;
                    // The path is the group's folder combined with the node's name-and-extension.
                    // Name is assigned on the line above, before this is built.
                    stepNode.FullPath = Path.Combine(winAddToStepMngPopup.SelectedGroup.FullPath, stepNode.NameAndExtension);
                    stepNode.IsSelected = true;
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 粘贴工步至工步管理器
        /// <summary>
        /// Copies pasted or dropped step files and folders into the step store and returns the
        /// nodes that were created or overwritten. Folder groups are added to StepFiles but are not
        /// returned. Files whose extension is not FileExtension9s are ignored.
        /// </summary>
        private List<WpfCommon.Models.Step.StepModel> PasteToStepManager(List<string> paths)
        {
            List<WpfCommon.Models.Step.StepModel> pasteOver = new List<WpfCommon.Models.Step.StepModel>();

            // If any pasted path is a folder, every file in this paste goes to RootPath instead of
            // the selected node's group.
            bool isOnMain = paths.Any(path => Directory.Exists(path));

            foreach (var path in paths)
            {
                if (File.Exists(path))
                {
                    if (Path.GetExtension(path) != StepModel.FileExtension9s)
                        continue;
                    string fileName = Path.GetFileName(path);
                    if (isOnMain)
                    {
                        //从资源浏览器拖拽工步文件到资源管理器
                        string targetPath = Path.Combine(RootPath, fileName);
                        // A clash is asked about only when another file already holds the target
                        // name. Pasting a file onto itself skips the question and ends in a
                        // numbered copy.
                        if (File.Exists(targetPath) && targetPath != path)
                        {
                            var result = MessageBoxEx.Show("“" + fileName + "”" + Common.Resource.Resource.fileExist,
                                Common.Resource.Resource.ask, (Window)null, MsgBtn.YesNoCancel, MessageBoxType.Question, MsgResult.Yes, MsgConfig);
                            // Cancel, or closing the box, skips this file entirely.
                            if (result != MsgResult.No && result != MsgResult.Yes)
                            {
                                continue;
                            }
                            else if (result == MsgResult.Yes)
                            {
                                // On Yes the file is overwritten in place. The existing node is
                                // returned instead of a new one, and only top-level StepFiles are
                                // searched for it. No falls through to the numbered-copy path
                                // below.
                                StepModel existStep = StepFiles.Where(node => node.FullPath == targetPath).FirstOrDefault();
                                if (existStep != null)
                                    pasteOver.Add(existStep);
                                File.Copy(path, targetPath, true);
                                continue;
                            }
                        }
                        // After a No, or when there is no clash, the copy gets a free "(n)" name,
                        // so File.Copy without overwrite cannot hit an existing file.
                        targetPath = GetValidFilePath(targetPath);
                        File.Copy(path, targetPath);
                        var newNode = new StepModel()
                        {
                            FullPath = targetPath,
                            Is9s = true,
                            Name = Path.GetFileNameWithoutExtension(targetPath),
                            OwnerGroup = _rootNode
                        };
                        StepFiles.Add(newNode);
                        pasteOver.Add(newNode);
                    }
                    else
                    {
                        // A selected step pastes into its owner group, and a selected group pastes
                        // into itself.
                        StepModel targetDir = SelectedNode.IsGroup ? SelectedNode : SelectedNode.OwnerGroup;
                        string targetPath = Path.Combine(targetDir.FullPath, fileName);
                        if (File.Exists(targetPath) && targetPath != path)
                        {
                            var result = MessageBoxEx.Show("“" + fileName + "”" + Common.Resource.Resource.fileExist,
                                Common.Resource.Resource.ask, (Window)null, MsgBtn.YesNoCancel, MessageBoxType.Question, MsgResult.Yes, MsgConfig);
                            if (result != MsgResult.No && result != MsgResult.Yes)
                            {
                                continue;
                            }
                            else if (result == MsgResult.Yes)
                            {
                                WpfCommon.Models.Step.StepModel existStep = targetDir.Children.Where(node => node.FullPath == targetPath).FirstOrDefault();
                                if (existStep != null)
                                    pasteOver.Add(existStep);
                                File.Copy(path, targetPath, true);
                                continue;
                            }
                        }
                        targetPath = GetValidFilePath(targetPath);
                        File.Copy(path, targetPath);
                        var newNode = new WpfCommon.Models.Step.StepModel()
                        {
                            FullPath = targetPath,
                            Is9s = true,
                            Name = Path.GetFileNameWithoutExtension(targetPath),
                            OwnerGroup = targetDir
                        };
                        // As in AddToStepManager, root-level nodes go into StepFiles and not into
                        // the root node's Children.
                        if (targetDir == _rootNode)
                            StepFiles.Add(newNode);
                        else
                            targetDir.Children.Add(newNode);
                        pasteOver.Add(newNode);
                    }
                }
                else if (Directory.Exists(path))
                {
                    List<WpfCommon.Models.Step.StepModel> steps = new List<WpfCommon.Models.Step.StepModel>();
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    // Each folder becomes a new top-level group under RootPath with a free name.
                    // For example, if "Grp" exists, the new folder is "Grp(2)".
                    DirectoryInfo destDirInfo = Directory.CreateDirectory(GetValidDirPath(Path.Combine(RootPath, dirInfo.Name)));
                    StepModel newGroup = new StepModel()
                    {
                        IsGroup = true,
                        Is9s = true,
                        FullPath = destDirInfo.FullName,
                        Name = destDirInfo.Name,
                        OwnerGroup = _rootNode
                    };
                    // Only "*.xmlx" files directly in the folder are copied; subfolders are not
                    // walked. The destination folder was just created, so copying without
                    // overwrite cannot clash.
                    foreach (FileInfo file in dirInfo.GetFiles("*.xmlx"))
                    {
                        string targetFilePath = Path.Combine(destDirInfo.FullName, file.Name);
                        File.Copy(file.FullName, targetFilePath);
                        steps.Add(new WpfCommon.Models.Step.StepModel()
                        {
                            FullPath = targetFilePath,
                            Is9s = true,
                            Name = Path.GetFileNameWithoutExtension(targetFilePath),
                            OwnerGroup = newGroup
                        });
                    }
                    // Children are assigned once, after all copies succeed, and only then is the
                    // group added to StepFiles.
                    newGroup.Children = new ObservableCollection<StepModel>(steps);
                    StepFiles.Add(newGroup);
                }
            }

            return pasteOver;
        }
        #endregion

        /// <summary>
        /// 获取所有已选中的工步项
        /// </summary>
        public List<StepItemModel9s> GetSelectedStepItems()
        {
            return StepItemList.Where(item => item.IsSelected).ToList();
        }

        /// <summary>
        /// 检查最后一个工步是否是工步结尾，否则添加工步结尾
        /// </summary>
        public void CheckEndStep()
        {
            // Afterwards the list ends with exactly one END item, and an empty list gets a single
            // END. An exception is logged and swallowed, so the list may be left with its END
            // items removed.
            try
            {
                //移除所有的工步终了
                for (int i = StepItemList.Count - 1; i >= 0; i--)
                {
                    if (StepItemList[i].StepType == StepType.type.END)
                    {
                        // The loop walks backwards so that RemoveAt does not shift indices the
                        // loop has not yet visited.
                        StepItemList.RemoveAt(i);
                    }
                }

                StepItemList.Add(CreateStepItem(StepType.type.END, 1, out string msg));
                //重新刷新下所有的索引
                RefreshStepIndex();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #region 添加工步项
        /// <summary>
        /// 创建超9s新工步
        /// </summary>
        /// <param name="index">0 从上面插入  1从下面插入</param>
        private StepItemModel9s CreateStepItem(StepType.type stepType, int index, out string msg, StepItem9 originItem = null)
        {
            // msg is never set to anything else here, so callers always receive an empty string.
            msg = string.Empty;
            var sysUnit = RuntimeData.SysConfig.SysUnit;
            var pointY = CurrRange;

            StepItemModel9s item = new StepItemModel9s(stepType, false) { Index = index };

            // The aux choice list starts with an empty entry, followed by the ID of each aux
            // channel of CurrentChannel. With no channel selected, only that first entry is
            // present.
            var auxIds = new List<string>();
            auxIds.Add("");
            if (CurrentChannel != null)
            {
                foreach (Channel auxChl in CurrentChannel.ListAuxChl)
                {
                    auxIds.Add(auxChl.ChlID.ToString());
                }
            }
            item.AuxIdList = auxIds;

            item.IsShowDetail = this.isShowDetail;

            switch (stepType)
            {
                case StepType.type.CCChg://恒流充电
                case StepType.type.CCDChg://恒流放电
                    // Defaults to the first allowed parameter type. With an origin item, Current
                    // wins over CurrentDensity, which wins over CRate. For example, an origin
                    // holding both CRate and Current gets Current.
                    item.StepParamList1 = StepValueItem.GetAllType(stepType);
                    if (item.StepParamList1.Count > 0)
                        item.StepParamType1 = item.StepParamList1.First();
                    if (originItem != null)
                    {
                        if (originItem.StepValuee.GetValue(StepValueItem.Type.Current) != null)
                        {
                            item.StepParamType1 = StepValueItem.Type.Current;
                            item.StepParamValueBase1 = originItem.StepValuee.GetValue(StepValueItem.Type.Current);
                        }
                        else if (originItem.StepValuee.GetValue(StepValueItem.Type.CurrentDensity) != null)
                        {
                            item.StepParamType1 = StepValueItem.Type.CurrentDensity;
                            item.StepParamValueBase1 = originItem.StepValuee.GetValue(StepValueItem.Type.CurrentDensity);
                        }
                        else if (originItem.StepValuee.GetValue(StepValueItem.Type.CRate) != null)
                        {
                            item.StepParamType1 = StepValueItem.Type.CRate;
                            item.StepParamValueBase1 = originItem.StepValuee.GetValue(StepValueItem.Type.CRate);
                        }
                    }
                    break;
                case StepType.type.CVChg://恒压充电
                case StepType.type.CVDChg://恒压放电
                    item.StepParamList1 = StepValueItem.GetAllType(stepType);
                    if (item.StepParamList1.Count > 0)
                        item.StepParamType1 = item.StepParamList1.First();
                    // Voltage is taken from the origin only when it is present; otherwise the
                    // default type stays and no value is set.
                    if (originItem != null && originItem.StepValuee.GetValue(StepValueItem.Type.Voltage) != null)
                    {
                        item.StepParamType1 = StepValueItem.Type.Voltage;
                        item.StepParamValueBase1 = originItem.StepValuee.GetValue(StepValueItem.Type.Voltage);
                    }
                    break;
                case StepType.type.CCCVChg://恒流恒压充电
                case StepType.type.CCCVDChg://恒流恒压放电
                    //电流/倍率    电压
                    item.StepParamList1 = StepValueItem.GetAllType(StepType.type.CCChg);
                    if (item.StepParamList1.Count > 0)
                        item.StepParamType1 = item.StepParamList1.First();
                    item.StepParamList2 = StepValueItem.GetAllType(StepType.type.CVChg);
                    if (item.StepParamList2.Count > 0)
                        item.StepParamType2 = item.StepParamList2.First();
                    if (originItem != null)
                    {
                        if (originItem.StepValuee.GetValue(StepValueItem.Type.Current) != null)
                        {
                            item.StepParamType1 = StepValueItem.Type.Current;
                            item.StepParamValueBase1 = originItem.StepValuee.GetValue(StepValueItem.Type.Current);
                        }
                        else if (originItem.StepValuee.GetValue(StepValueItem.Type.CurrentDensity) != null)
                        {
                            item.StepParamType1 = StepValueItem.Type.CurrentDensity;
                            item.StepParamValueBase1 = originItem.StepValuee.GetValue(StepValueItem.Type.CurrentDensity);
                        }
                        else if (originItem.StepValuee.GetValue(StepValueItem.Type.CRate) != null)
                        {
                            item.StepParamType1 = StepValueItem.Type.CRate;
                            item.StepParamValueBase1 = originItem.StepValuee.GetValue(StepValueItem.Type.CRate);
                        }
                        if (originItem.StepValuee.GetValue(StepValueItem.Type.Voltage) != null)
                        {
                            item.StepParamType2 = StepValueItem.Type.Voltage;
                            item.StepParamValueBase2 = originItem.StepValuee.GetValue(StepValueItem.Type.Voltage);
                        }
                    }
                    break;
                case StepType.type.CPChg://恒功率充电
                case StepType.type.CPDChg://恒功率放电
                    item.StepParamList1 = StepValueItem.GetAllType(stepType);
                    if (item.StepParamList1.Count > 0)
                        item.StepParamType1 = item.StepParamList1.First();
                    if (originItem != null && originItem.StepValuee.GetValue(StepValueItem.Type.Power) != null)
                    {
                        item.StepParamType1 = StepValueItem.Type.Power;
                        item.StepParamValueBase1 = originItem.StepValuee.GetValue(StepValueItem.Type.Power);
                    }
                    break;
                case StepType.type.CPCVChg:
                case StepType.type.CPCVDChg:
                    //功率    电压
                    item.StepParamList1 = StepValueItem.GetAllType(StepType.type.CPDChg);
                    if (item.StepParamList1.Count > 0)
                        item.StepParamType1 = item.StepParamList1.First();
                    item.StepParamList2 = StepValueItem.GetAllType(StepType.type.CVChg);
                    if (item.StepParamList2.Count > 0)
                        item.StepParamType2 = item.StepParamList2.First();
                    if (originItem != null)
                    {
                        if (originItem.StepValuee.GetValue(StepValueItem.Type.Power) != null)
                        {
                            item.StepParamType1 = StepValueItem.Type.Power;
                            item.StepParamValueBase1 = originItem.StepValuee.GetValue(StepValueItem.Type.Power);
                        }
                        if (originItem.StepValuee.GetValue(StepValueItem.Type.Voltage) != null)
                        {
                            item.StepParamType2 = StepValueItem.Type.Voltage;
                            item.StepParamValueBase2 = originItem.StepValuee.GetValue(StepValueItem.Type.Voltage);
                        }
                    }
                    break;
                case StepType.type.Loop:
                case StepType.type.LoopEnd:
                    item.StepParamList1 = StepValueItem.GetAllType(stepType);
                    if (item.StepParamList1.Count > 0)
                        item.StepParamType1 = item.StepParamList1.First();
                    if (originItem != null && originItem.StepValuee.GetValue(StepValueItem.Type.Cycle) != null)
                    {
                        item.StepParamType1 = StepValueItem.Type.Cycle;
                        item.StepParamValueBase1 = originItem.StepValuee.GetValue(StepValueItem.Type.Cycle);
                    }
                    break;
                case StepType.type.CVCur:
                    // With an origin, both types are fixed and the values come straight from
                    // GetValue, so either may be null if the origin lacks it. Without one, only
                    // parameter 2 is set, to a Cur4CV value of "1".
                    if (originItem != null)
                    {
                        item.StepParamType1 = StepValueItem.Type.CVTime;
                        item.StepParamType2 = StepValueItem.Type.Cur4CV;
                        item.StepParamValueBase1 = originItem.StepValuee.GetValue(StepValueItem.Type.CVTime);
                        item.StepParamValueBase2 = originItem.StepValuee.GetValue(StepValueItem.Type.Cur4CV);
                    }
                    else
                    {
                        item.StepParamValueBase2 = new StepValueItem(StepValueItem.Type.Cur4CV);
                        item.StepParamValueBase2.Value = "1";
                    }
                    break;
                case StepType.type.GroundTest:
                case StepType.type.ImpedanceTest:
                case StepType.type.ITest:
                    // These test types take only VarVol from the origin. Without one, no parameter
                    // is set.
                    if (originItem != null)
                    {
                        item.StepParamType1 = StepValueItem.Type.VarVol;
                        item.StepParamValueBase1 = originItem.StepValuee.GetValue(StepValueItem.Type.VarVol);
                    }
                    break;
                default:
                    break;
            }

            switch (stepType)
            {
                case StepType.type.CCChg:
                case StepType.type.CCDChg:
                case StepType.type.CVChg:
                case StepType.type.CVDChg:
                case StepType.type.CCCVChg:
                case StepType.type.CCCVDChg:
                case StepType.type.Rest:
                case StepType.type.Loop:
                case StepType.type.LoopEnd:
                case StepType.type.ITest:
                case StepType.type.GroundTest:
                case StepType.type.ImpedanceTest:
                case StepType.type.CPChg:
                case StepType.type.CPDChg:
                case StepType.type.CPCVChg:
                case StepType.type.CPCVDChg:
                    // CCCapacity is removed from the cutoff choices, and Time is the default type.
                    // Types not listed here, such as END, get no abort parameter.
                    List<CutoffValueItem.Type> cutoffs = CutoffValueItem.GetAllType(stepType);
                    cutoffs.Remove(CutoffValueItem.Type.CCCapacity);
                    item.AbortParamList = cutoffs;
                    item.AbortParamType = CutoffValueItem.Type.Time;
                    // A Time cutoff with the type's default operator and an EndIf action is
                    // preferred. Failing that, the first type in AbortParamList order with such a
                    // cutoff is used. The matched cutoff is removed from the origin's list before
                    // originItem is handed to GetOtherParam, so that call receives only the
                    // remaining cutoffs.
                    if (originItem != null)
                    {
                        var defaultCompareType = CutoffValueItem.DefaultOperator(stepType, CutoffValueItem.Type.Time);
                        var originCutoff = originItem.Cutoff.ListCutoff.Where(cutoff => cutoff.T == CutoffValueItem.Type.Time
                        && cutoff.Operator == defaultCompareType && cutoff.Actionn == CutoffValueItem.Action.EndIf).FirstOrDefault();
                        if (originCutoff != null)
                        {
                            item.AbortParamType = CutoffValueItem.Type.Time;
                            item.AbortParamValueBase = originCutoff;
                            originItem.Cutoff.ListCutoff.Remove(originCutoff);
                        }
                        else
                        {
                            foreach (var cutoffType in item.AbortParamList)
                            {
                                var compareType = CutoffValueItem.DefaultOperator(stepType, cutoffType);
                                originCutoff = originItem.Cutoff.ListCutoff.Where(cutoff => cutoff.T == cutoffType
                                && cutoff.Operator == compareType && cutoff.Actionn == CutoffValueItem.Action.EndIf).FirstOrDefault();
                                if (originCutoff != null)
                                {
                                    item.AbortParamType = cutoffType;
                                    item.AbortParamValueBase = originCutoff;
                                    originItem.Cutoff.ListCutoff.Remove(originCutoff);
                                    break;
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            // originItem may be null here, which is the case for every newly created step.
            item.OtherLimits = GetOtherParam(originItem, pointY);

            // Called last, once every parameter above has been assigned.
            item.SetDisplayString();
            return item;
        }
        #endregion
    }
}
