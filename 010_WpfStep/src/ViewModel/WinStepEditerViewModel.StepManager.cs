/*
 * Manages the step-file tree behind the step editor: it builds tree nodes from step folders on
 * disk, tracks which nodes are selected, and saves or files the step being edited. A new step is
 * placed through the add-to-tree dialog, which picks a group and checks for duplicate names.
 * Pasted files and folders are copied into the root folder or the selected group. The nodes live
 * in StepFiles, with _rootNode standing for the root folder. EditingStep and StepItemList hold the
 * open step, and EditingStep's FullPath is rewritten once it is placed in the tree. The end row of
 * the step item list is also kept in order here.
 */
using Common;
using Common.Resource;
using Infrastructure.Utils;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using WpfCommon;
using WpfCommon.Models.Step;
using WpfControl.Global;
using WpfControl.Utils;
using WpfStep.View;

namespace WpfStep.ViewModel
{
    /// <summary>
    /// 工程文件编辑器ViewModel
    /// 以TreeView节点值作为操作入口
    /// </summary>
    public partial class WinStepEditerViewModel : Common.IStepDownloadStepGuidFile, IDisposable, ISubStep
    {
        #region Methods

        /// <summary>
        /// Builds nodes for one folder: its subfolders as group nodes (only when recursive)
        /// followed by its xml files. Subfolders are loaded with recursive false, so the tree is at
        /// most one group level deep and nested folders inside a group are not shown.
        /// </summary>
        private List<StepModel> LoadLocalStepMngList(StepModel ownerGroup, bool recursive)
        {
            List<StepModel> stepNodes = new List<StepModel>();
            // CreateDirectory returns the folder's DirectoryInfo and creates it first if missing,
            // so a group whose folder was removed loads as empty instead of throwing.
            DirectoryInfo parentDir = Directory.CreateDirectory(ownerGroup.FullPath);
            if (recursive)
            {
                //子文件夹
                foreach (DirectoryInfo dir in parentDir.GetDirectories())
                {
                    StepModel stepNode = new StepModel
                    {
                        IsGroup = true,
                        FullPath = dir.FullName,
                        Name = dir.Name,
                        OwnerGroup = ownerGroup,
                    };
                    stepNode.Children = new ObservableCollection<StepModel>(LoadLocalStepMngList(stepNode, false));
                    stepNodes.Add(stepNode);
                }
            }

            //工步文件
            foreach (FileInfo file in parentDir.GetFiles("*.xml"))
            {
                stepNodes.Add(new StepModel
                {
                    FullPath = file.FullName,
                    Name = Path.GetFileNameWithoutExtension(file.FullName),
                    OwnerGroup = ownerGroup,
                });
            }

            return new List<StepModel>(stepNodes);
        }

        /// <summary>
        /// Collects every selected node in the whole tree, starting from the top-level StepFiles.
        /// </summary>
        private List<StepModel> GetSelectedStepNodes()
        {
            return GetSelectedNodes(StepFiles);
        }

        /// <summary>
        /// Depth-first walk: a selected parent is listed before its selected descendants, and the
        /// recursion follows Children to any depth.
        /// </summary>
        private List<StepModel> GetSelectedNodes(IEnumerable<StepModel> stepModels)
        {
            List<StepModel> list = new List<StepModel>();
            foreach (StepModel stepModel in stepModels)
            {
                if (stepModel.IsSelected)
                {
                    list.Add(stepModel);
                }
                if (stepModel.Children.Any())
                {
                    list.AddRange(GetSelectedNodes(stepModel.Children));
                }
            }

            return list;
        }

        /// <summary>
        /// Clears selection on top-level nodes and their direct children, which covers the
        /// one-level tree built by LoadLocalStepMngList, then drops the current node.
        /// </summary>
        private void UnSelectedAllNode()
        {
            foreach (StepModel node in StepFiles)
            {
                node.IsSelected = false;
                if (node.Children.Any())
                {
                    foreach (StepModel node1 in node.Children)
                    {
                        node1.IsSelected = false;
                    }
                }
            }
            SelectedNode = null;
        }
        
        /// <summary>
        /// 检查当前编辑工步状态, 工程树或者子站上传时调用
        /// </summary>
        /// <param name="isStart">工程树上传调用, 添加云端工步</param>
        /// <returns></returns>
        private bool? CheckEditingStepStatus(bool isStart = false)
        {
            // Returns true when there is nothing to save, the user chose No, or the save worked.
            // It returns null when the user cancels or the save could not go ahead, and false when
            // an exception was logged. Callers can therefore treat only null and false as reasons
            // to stop.
            try
            {
                if (EditingStep == null)
                    return true;

                bool? ret = true;
                if (EditingStep.IsModified)
                {
                    var result = MessageBoxEx.ShowQuestion(Common.Resource.Resource.stepDataModified, Common.Resource.Resource.ask, null, MessageBoxButton.YesNoCancel);
                    if (result == MessageBoxResult.Yes)
                    {
                        // A step with no FullPath has never been filed, so the user must first
                        // pick a group and name through the add-to-tree dialog before it can be
                        // written.
                        if (string.IsNullOrEmpty(EditingStep.FullPath))
                        {
                            StepModel existStep;
                            var execute_result = AddToStepManager(EditingStep, out existStep);
                            if (!execute_result.HasValue)
                                ret = null;
                            else if (execute_result.Value)
                            {
                                // When the chosen name already exists in that group, the existing
                                // node becomes the editing step and its file is overwritten with
                                // the current items.
                                if (existStep != null)//覆盖已存在工步
                                    EditingStep = existStep;
                                ret = SaveStep(EditingStep, StepItemList.ToList(), GlobalParam);
                            }
                            else
                                ret = null;
                        }
                        else
                        {
                            ret = SaveStep(EditingStep, StepItemList.ToList(), GlobalParam);
                            // A step that was saved with a path but has no owner group is outside
                            // the tree; on a tree upload (isStart) it is also filed into the tree.
                            if (ret.Value && EditingStep.OwnerGroup == null && isStart)//加载到工程树
                            {
                                // The old path must be kept here because AddToStepManager rewrites
                                // EditingStep.FullPath to the chosen group's folder, and the copy
                                // below needs both locations.
                                var fullpath = EditingStep.FullPath;
                                StepModel existStep;
                                if (AddToStepManager(EditingStep, out existStep, true) == true)
                                {
                                    if (existStep != null)
                                        EditingStep = existStep;
                                    // Copy with overwrite replaces the target file if it already
                                    // exists.
                                    File.Copy(fullpath, EditingStep.FullPath, true);//copy上传工步
                                }
                            }
                        }
                    }
                    else if (result == MessageBoxResult.No)
                        ret = true;
                    else
                        ret = null;

                    // The modified flag is cleared only after a real save or a deliberate No, so a
                    // cancel or failed save keeps the prompt for next time.
                    if (ret == true)
                        EditingStep.IsModified = false;
                }
                return ret;
            }
            catch (Exception ex)
            {
                LogFile.LogErr("保存当前工步数据异常：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Yes/No variant used when leaving a step: there is no Cancel and no return value, and
        /// errors are only logged.
        /// </summary>
        public void CheckEditingStepSave()
        {
            try
            {
                if (ViewType == StepEditerViewType.Query)
                    return;
                if (EditingStep == null)
                    return;
                // A cloud step that has no CloudID is never saved locally.
                if (EditingStep.IsCloud && string.IsNullOrEmpty(EditingStep.CloudID))//云端工步不存储
                    return;

                if (EditingStep.IsModified)
                {
                    if (MessageBoxEx.ShowQuestion(Common.Resource.Resource.stepDataModified, Common.Resource.Resource.ask, null, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        bool? ret = true;
                        if (string.IsNullOrEmpty(EditingStep.FullPath))
                        {
                            StepModel existStep;
                            var execute_result = AddToStepManager(EditingStep, out existStep);
                            if (!execute_result.HasValue)
                                ret = null;
                            else if (execute_result.Value)
                            {
                                if (existStep != null)//覆盖已存在工步
                                    EditingStep = existStep;
                                ret = SaveStep(EditingStep, StepItemList.ToList(), GlobalParam);
                            }
                            else
                                ret = null;
                        }
                        else
                            ret = SaveStep(EditingStep, StepItemList.ToList(), GlobalParam);
                        if (ret == true)
                            EditingStep.IsModified = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Appends a counter starting at 2 to the original path until no folder exists, e.g.
        /// "Group" becomes "Group(2)", then "Group(3)"; suffixes do not stack.
        /// </summary>
        private string GetValidDirPath(string path)
        {
            var ret = path;
            var i = 2;
            while (Directory.Exists(ret))
            {
                ret = $"{path}({i})";
                i++;
            }
            return ret;
        }

        /// <summary>
        /// Same numbering for files: if "Step" plus extension exists the next try is "Step(2)" plus
        /// StepModel.FileExtension, whatever extension the input had. A free input path is returned
        /// unchanged.
        /// </summary>
        private string GetValidFilePath(string path)
        {
            var dir = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
            var i = 2;
            var result = path;
            while (File.Exists(result))
            {
                result = $"{dir}({i}){StepModel.FileExtension}";
                i++;
            }
            return result;
        }

        /// <summary>
        /// Works on names only, against an in-memory list rather than the disk, and keeps the
        /// original extension; List.Contains compares case-sensitively.
        /// </summary>
        private string GetValidFileName(string filename, List<string> currentFiles)
        {
            var nameWithoutExt = Path.GetFileNameWithoutExtension(filename);
            var extension = Path.GetExtension(filename);
            var ret = filename;
            var i = 2;
            while (currentFiles.Contains(ret))
            {
                ret = $"{nameWithoutExt}({i}){extension}";
                i++;
            }
            return ret;
        }


        /// <summary>
        /// 添加至工程树
        /// </summary>
        /// <param name="stepNode"></param>
        /// <param name="existNode"></param>
        /// <param name="isStart"></param>
        /// <returns></returns>
        private bool? AddToStepManager(StepModel stepNode, out StepModel existNode, bool isStart = false)
        {
            // Returns null if the dialog closed without a result and false on cancel. It returns
            // true on confirm, either with existNode set to a same-named node or with stepNode
            // inserted into the tree.
            existNode = null;
            var winShow = new WinAddToStepMngPopup(isStart)
            {
                StepName = stepNode.Name
            };
            //节点列表
            var allGroupStepNode = StepFiles.Where(item => item.IsGroup && !item.IsCloud).ToList();
            // The choice of groups is the top-level local (non-cloud) groups plus the root node,
            // so steps cannot be filed into cloud groups.
            allGroupStepNode.Add(_rootNode);
            winShow.GroupList = allGroupStepNode;
            var result_dia = winShow.ShowDialog();
            if (!result_dia.HasValue)
                return null;
            if (result_dia.Value)
            {
                var stepName = winShow.StepName;
                // A name typed with the step extension is trimmed so the duplicate check and the
                // stored Name use the bare name.
                if (stepName.EndsWith(StepModel.FileExtension))
                    stepName = stepName.Substring(0, stepName.Length - StepModel.FileExtension.Length);
                //检查重名
                if (winShow.SelectedGroup == _rootNode)
                {
                    //根目录
                    existNode = StepFiles.Where(item => !item.IsGroup && item.Name == stepName).FirstOrDefault();
                }
                else
                {
                    // At the root only step nodes are compared, so a group with the same name does
                    // not count. Inside a group every child is compared.
                    existNode = winShow.SelectedGroup.Children.Where(item => item.Name == stepName).FirstOrDefault();
                }
                if (existNode != null)
                {
                    // On a duplicate, stepNode is left untouched and not added; the existing node
                    // is revealed and selected so the caller can swap to it.
                    if (existNode.OwnerGroup != null)
                        existNode.OwnerGroup.IsExpanded = true;
                    existNode.IsSelected = true;
                }
                else
                {
                    if (winShow.SelectedGroup == _rootNode)
                    {
                        StepFiles.Add(stepNode);
                    }
                    else
                    {
                        winShow.SelectedGroup.Children.Add(stepNode);
                    }

                    stepNode.OwnerGroup = winShow.SelectedGroup;
                    stepNode.Name = stepName;
                    // The new file path is the chosen group's folder joined with the step's file
                    // name; nothing is written to disk here.
                    stepNode.FullPath = Path.Combine(winShow.SelectedGroup.FullPath, stepNode.NameAndExtension);
                    stepNode.IsSelected = true;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 粘贴至工程树
        /// </summary>
        /// <param name="paths"></param>
        private List<StepModel> PasteToStepManager(List<string> paths)
        {
            // Copies the given step files and folders into the tree. It returns the nodes whose
            // files were created or overwritten, but not nodes for pasted folders.
            List<StepModel> list = new List<StepModel>();
            // If any pasted path is a folder, every pasted file goes to the root as well.
            // Otherwise files go to the selected group, which requires SelectedNode to be set.
            var hasDir = paths.Any(path => Directory.Exists(path));
            foreach (var path in paths)
            {
                if (File.Exists(path))
                {
                    // Only files with the step extension are taken; others are skipped silently.
                    if (Path.GetExtension(path) != StepModel.FileExtension)
                        continue;
                    var stepName = Path.GetFileName(path);
                    if (hasDir)//粘贴至根目录
                    {
                        var targetPath = Path.Combine(RootPath, stepName);
                        // Pasting a file onto its own path skips the prompt and falls through to a
                        // numbered copy.
                        if (File.Exists(targetPath) && targetPath != path)
                        {
                            var result = MessageBoxEx.Show("“" + stepName + "”" + Common.Resource.Resource.fileExist,
                      Common.Resource.Resource.ask, null, MessageBoxButton.YesNoCancel, MessageBoxType.Warning, MessageBoxResult.Yes, MsgConfig);
                            // Yes overwrites in place and reports the existing node if the tree
                            // has one. No falls through to a numbered copy, and any other answer
                            // skips this file.
                            if (result == MessageBoxResult.Yes)
                            {
                                var exist = StepFiles.FirstOrDefault(node => node.FullPath == targetPath);
                                if (exist != null)
                                {
                                    //更新工步
                                    list.Add(exist);
                                }
                                File.Copy(path, targetPath, true);
                                continue;
                            }
                            else if (result != MessageBoxResult.No)
                                continue;
                        }

                        // After the check above, this yields a free name, so the copy without
                        // overwrite cannot collide.
                        targetPath = GetValidFilePath(targetPath);
                        File.Copy(path, targetPath);
                        var newNode = new StepModel()
                        {
                            FullPath = targetPath,
                            Name = Path.GetFileNameWithoutExtension(targetPath),
                            OwnerGroup = _rootNode,
                        };
                        StepFiles.Add(newNode);
                        list.Add(newNode);
                    }
                    else//粘贴至指定目录
                    {
                        // With a step selected, its owner group is the target, so pasting onto a
                        // file puts the copy beside it.
                        var selectGroup = SelectedNode.IsGroup ? SelectedNode : SelectedNode.OwnerGroup;
                        var targetPath = Path.Combine(selectGroup.FullPath, stepName);
                        if (File.Exists(targetPath) && targetPath != path)
                        {
                            var result = MessageBoxEx.Show("“" + stepName + "”" + Common.Resource.Resource.fileExist,
                      Common.Resource.Resource.ask, null, MessageBoxButton.YesNoCancel, MessageBoxType.Warning, MessageBoxResult.Yes, MsgConfig);
                            if (result == MessageBoxResult.Yes)
                            {
                                var exist = selectGroup.Children.FirstOrDefault(node => node.FullPath == targetPath);
                                if (exist != null)
                                {
                                    list.Add(exist);
                                }
                                File.Copy(path, targetPath, true);
                                continue;//覆盖
                            }
                            else if (result != MessageBoxResult.No)
                                continue;
                        }

                        targetPath = GetValidFilePath(targetPath);
                        File.Copy(path, targetPath);
                        var newNode = new StepModel()
                        {
                            FullPath = targetPath,
                            Name = Path.GetFileNameWithoutExtension(targetPath),
                            OwnerGroup = selectGroup,
                        };
                        // Root-level nodes are kept in StepFiles, while other groups hold theirs
                        // in Children.
                        if (selectGroup == _rootNode)
                        {
                            StepFiles.Add(newNode);
                        }
                        else
                        {
                            selectGroup.Children.Add(newNode);
                        }
                        list.Add(newNode);
                    }
                }
                else if (Directory.Exists(path))
                {
                    List<StepModel> files = new List<StepModel>();
                    var dirInfo = new DirectoryInfo(path);
                    // Each pasted folder becomes a new root-level group with a unique name, e.g. a
                    // second "Group" becomes "Group(2)".
                    var newDir = Directory.CreateDirectory(GetValidDirPath(Path.Combine(RootPath, dirInfo.Name)));
                    var stepNode = new StepModel
                    {
                        IsGroup = true,
                        FullPath = newDir.FullName,
                        Name = newDir.Name,
                        OwnerGroup = _rootNode,
                    };
                    // Only xml files directly in the folder are copied; subfolders are not. The
                    // folder was just created empty, so these copies do not collide.
                    foreach (var file in dirInfo.GetFiles("*.xml"))
                    {
                        var targetPath = Path.Combine(newDir.FullName, file.Name);
                        File.Copy(file.FullName, targetPath);
                        files.Add(new StepModel()
                        {
                            FullPath = targetPath,
                            Name = Path.GetFileNameWithoutExtension(targetPath),
                            OwnerGroup = stepNode
                        });
                    }
                    stepNode.Children = new ObservableCollection<StepModel>(files);
                    StepFiles.Add(stepNode);
                }
            }
            return list;
        }

        #endregion        

        /// <summary>
        /// 获取工步列表中所有选中行
        /// </summary>
        /// <returns></returns>
        public List<StepItemModel> GetSelectedStepItems()
        {
            // Returns a new list, so changing it does not change StepItemList.
            return StepItemList.Where(item => item.IsSelected).ToList();
        }

        /// <summary>
        /// Makes sure the item list ends with exactly one END row and that its numbering is
        /// refreshed.
        /// </summary>
        public void CheckEndStep()
        {
            try
            {
                // Walking backwards lets RemoveAt drop every END row without skipping the item
                // that shifts into the removed index.
                for (int i = StepItemList.Count - 1; i >= 0; i--)
                {
                    if (StepItemList[i].StepType == StepType.type.END)
                    {
                        StepItemList.RemoveAt(i);
                    }
                }
                StepItemList.Add(CreateStepItem(StepType.type.END, 1, out string _));
                // Indexes are renumbered after the removals and the append so the rows stay
                // sequential.
                RefreshStepIndex();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
    }
}
