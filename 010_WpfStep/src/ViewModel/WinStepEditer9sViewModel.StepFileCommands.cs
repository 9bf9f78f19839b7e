/*
 * Drives the context menu of a step-file tree whose StepModel nodes are either local (directories
 * and files under RootPath) or cloud (folders and files known by CloudID and handled through
 * StepFileService). One command sets which menu items are enabled from the current selection, and
 * the others create groups and files, import a file, copy, paste, delete, rename, and expand or
 * collapse groups. Copy and paste share state: local copies go to the system clipboard as a file
 * drop list, while cloud copies go to CopyedCloudFile as ID and type pairs. Cloud actions first
 * check LoginViewModel.IsLogined and treat any service result that is null or has a Code other
 * than 200 as a failure. Most commands act on SelectedNode or on GetSelectedStepNodes, and when
 * they create a node they move SelectedNode to it.
 */
using WpfCommon.Models.Step;
using System;
using Common.Resource;
using Infrastructure.Core;
using WpfCommon.Service;
using Common;
using Microsoft.Win32;
using System.Windows;
using WpfControl.Global;
using WpfControl.Utils;
using BTSService.Services;
using System.Collections.Specialized;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Input;
using JalraVel.ViewModels;
using WpfCommon;
using CommonResource = Common.Resource.Resource;

namespace WpfStep.ViewModel
{
    public partial class WinStepEditer9sViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {
        /// <summary>
        /// Sets every ...Eanble flag each time the menu opens. Adding a group or file, importing
        /// and pasting depend only on SelectedNode. Rename, copy, output, delete and move depend on
        /// the whole list from GetSelectedStepNodes.
        /// </summary>
        public ICommand ContextMenuOpeningCmd
        {
            get
            {
                return new RelayCommand(delegate
                {
                    // Group creation starts enabled. Only a selected cloud node while logged out
                    // turns it off, so it stays enabled even when nothing is selected.
                    AddStepGroupEanble = true;
                    if (SelectedNode != null && SelectedNode.IsSelected)
                    {
                        if (SelectedNode.IsCloud && !LoginViewModel.IsLogined)
                        {
                            // The chained assignment sets all four flags to false in one
                            // statement.
                            AddStepGroupEanble = (AddStepFileEanble = (InputStepEanble = (PasteEanble = false)));
                        }
                        else
                        {
                            // New files and imported steps can only be placed under a group, so
                            // both follow IsGroup.
                            AddStepFileEanble = SelectedNode.IsGroup;
                            InputStepEanble = SelectedNode.IsGroup;
                            if (SelectedNode.IsCloud)
                            {
                                // The paste source matches how CopyStepFileCmd stores each kind:
                                // cloud targets read CopyedCloudFile, and local targets read the
                                // clipboard's file drop list.
                                PasteEanble = (CopyedCloudFile.Count != 0);
                            }
                            else
                            {
                                PasteEanble = (Clipboard.GetFileDropList().Count != 0);
                            }
                        }
                    }
                    else
                    {
                        AddStepFileEanble = false;
                        InputStepEanble = false;
                        PasteEanble = false;
                    }

                    List<StepModel> selectedNodes = GetSelectedStepNodes();
                    // A cloud group owned directly by _rootNode is the cloud root. A selection
                    // containing it gets no edit actions at all.
                    bool hasCloudRoot = selectedNodes.Any((StepModel item) => item.IsCloud && item.IsGroup && item.OwnerGroup == _rootNode);
                    bool hasCloud = selectedNodes.Any((StepModel item) => item.IsCloud);
                    bool hasLocal = selectedNodes.Any((StepModel item) => !item.IsCloud);
                    // An empty selection, or one that mixes cloud and local nodes, disables all
                    // five edit actions. Example: one cloud file plus one local file makes
                    // hasCloud and hasLocal both true, so the else branch runs.
                    if (selectedNodes.Any() && !(hasCloud && hasLocal) && !hasCloudRoot)
                    {
                        if (hasCloud && !LoginViewModel.IsLogined)
                        {
                            RenameEanble = (CopyEanble = (OutputStepEanble = (DeleteEanble = (MoveToEanble = false))));
                        }
                        else
                        {
                            // Rename needs exactly one node, while copy, output and delete accept
                            // any number.
                            RenameEanble = selectedNodes.Count == 1;
                            CopyEanble = true;
                            OutputStepEanble = true;
                            DeleteEanble = true;
                            StepModel firstNode = selectedNodes.First();
                            // Move is offered only when every selected node is a file and all of
                            // them share the first node's owner group. Example: two files from
                            // different groups disable it.
                            if (selectedNodes.Any((StepModel item) => item.IsGroup) || selectedNodes.Any((StepModel item) => item.OwnerGroup != firstNode.OwnerGroup))
                            {
                                MoveToEanble = false;
                            }
                            else
                            {
                                if (hasCloud)
                                {
                                    // For cloud files, the only move target offered is the first
                                    // cloud group found at the top level of StepFiles.
                                    StepGroups = new ObservableCollection<StepModel>
                        {
                            StepFiles.Where((StepModel item) => item.IsCloud && item.IsGroup).FirstOrDefault()
                        };
                                }
                                else
                                {
                                    // Local targets are every top-level local group except the one
                                    // the files already sit in. Example: files in group A, with
                                    // local groups A, B and C, offers B and C.
                                    StepGroups = new ObservableCollection<StepModel>(StepFiles.Where((StepModel item) => item.IsGroup && !item.IsCloud && item != firstNode.OwnerGroup));
                                }

                                // Move stays disabled when no target group is found.
                                MoveToEanble = StepGroups.Any();
                            }
                        }
                    }
                    else
                    {
                        RenameEanble = false;
                        CopyEanble = false;
                        OutputStepEanble = false;
                        DeleteEanble = false;
                        MoveToEanble = false;
                    }

                    // All is true only when every top-level entry is a collapsed group, so a loose
                    // top-level file makes it false. An empty StepFiles makes it true.
                    // CollapsedAllCmd reads this value to choose which way to toggle.
                    IsAllCollapsed = StepFiles.All((StepModel item) => item.IsGroup && !item.IsExpanded);
                });
            }
        }

        /// <summary>
        /// Adds a new group. A selected cloud group gets a new cloud folder inside it; any other
        /// selection gets a new top-level local directory. Either way the new node starts in
        /// name-edit mode and becomes SelectedNode.
        /// </summary>
        public ICommand CreateStepGroupCmd
        {
            get
            {
                return new RelayCommand(delegate
                {
                    // Only a selected cloud group takes the cloud branch. No selection, a local
                    // node or a cloud file all create a local group under RootPath.
                    if (SelectedNode != null && SelectedNode.IsCloud && SelectedNode.IsGroup && SelectedNode.IsSelected)
                    {
                        if (!LoginViewModel.IsLogined)
                        {
                            MessageBoxEx.ShowWarning(CommonResource.loginToCheckCloudFile, CommonResource.warning);
                            LoginViewModel.SetBlink(6000);
                            return;
                        }
                        // Lists the folder's current contents so the new name can avoid
                        // collisions. Only folder names are kept, so a file with the same name
                        // does not count as a clash.
                        ResultModelStepFile<StepFolderView> stepFileFolderList = StepFileService.GetStepFileFolderList(SelectedNode.CloudID);
                        if (stepFileFolderList == null || stepFileFolderList.Code != 200 || stepFileFolderList.Data == null)
                        {
                            MessageBoxEx.ShowError(CommonResource.quaryCloudFolderFail, CommonResource.error);
                            return;
                        }
                        List<string> list = stepFileFolderList.Data.list.Where((ResourcesView item) => item.file_or_folder == FileType.Folder).Select((ResourcesView item) => item.name).ToList();
                        // GetValidFileName gets the newGroup resource text and the existing folder
                        // names, and its result is the name sent to the server.
                        string validFileName = GetValidFileName(CommonResource.newGroup, list);
                        ResultModelStepFile<bool> resultModelStepFile = StepFileService.SaveFolder("", validFileName, SelectedNode.CloudID, "");
                        if (resultModelStepFile == null || resultModelStepFile.Code != 200)
                        {
                            MessageBoxEx.ShowError(CommonResource.createCloudFolderFail, CommonResource.error);
                            return;
                        }
                        // SaveFolder returns only a bool and no ID. So the children are reloaded
                        // from the cloud and the new folder is found again by its name.
                        GetCloudChidren(SelectedNode);
                        StepModel stepModel = SelectedNode.Children.Where((StepModel item) => item.IsGroup && item.Name == validFileName).FirstOrDefault();
                        // If the reloaded children do not contain that name, the folder exists on
                        // the server but the selection stays as it was.
                        if (stepModel != null)
                        {
                            stepModel.IsEditName = true;
                            stepModel.IsSelected = true;
                            if (SelectedNode != null)
                            {
                                // Clears the old node's flag first, so only the new node shows as
                                // selected.
                                SelectedNode.IsSelected = false;
                            }

                            SelectedNode = stepModel;
                        }
                    }
                    else
                    {
                        // The path goes through GetValidDirPath before Directory.CreateDirectory.
                        // The node then takes its Name and FullPath from the returned
                        // DirectoryInfo, so both match the directory actually created.
                        string dirPath = Path.Combine(RootPath, CommonResource.newGroup);
                        DirectoryInfo directoryInfo = Directory.CreateDirectory(GetValidDirPath(dirPath));
                        StepModel stepModel2 = new StepModel
                        {
                            IsGroup = true,
                            Is9s = true,
                            Name = directoryInfo.Name,
                            FullPath = directoryInfo.FullName,
                            OwnerGroup = _rootNode,
                            IsEditName = true,
                            IsSelected = true
                        };
                        // Local groups are added straight to StepFiles with _rootNode as owner,
                        // whereas files go into a group's Children.
                        StepFiles.Add(stepModel2);
                        if (SelectedNode != null)
                        {
                            SelectedNode.IsSelected = false;
                        }

                        SelectedNode = stepModel2;
                    }
                });
            }
        }

        /// <summary>
        /// Creates a step file holding one Pause step in the selected group. The file is uploaded
        /// for a cloud group or written to disk for a local one, then added as a child that becomes
        /// SelectedNode in name-edit mode.
        /// </summary>
        public ICommand CreateStepFileCmd
        {
            get
            {
                return new RelayCommand(delegate
                {
                    if (SelectedNode != null && SelectedNode.IsGroup && SelectedNode.IsSelected)
                    {
                        // CheckEditingStepStatus handles the step currently being edited. A null
                        // result ends the command with no message, false reports a failed save,
                        // and only true continues.
                        bool? saved = CheckEditingStepStatus(isStart: false);
                        if (saved.HasValue)
                        {
                            if (!saved.Value)
                            {
                                MessageBoxEx.ShowError(CommonResource.saveStepFileFailed, CommonResource.error);
                                return;
                            }

                            Step9 step = new Step9();
                            // The new step list holds a single Pause step before it is serialized
                            // or saved.
                            step.ListStep.Add(new StepItem9(StepType.type.Pause));
                            StepModel stepModel = null;
                            if (SelectedNode.IsCloud)
                            {
                                // Login is checked after the save check, so the pending edit is
                                // dealt with even when the cloud action then stops.
                                if (!LoginViewModel.IsLogined)
                                {
                                    MessageBoxEx.ShowWarning(CommonResource.loginToCheckCloudFile, CommonResource.warning);
                                    LoginViewModel.SetBlink(6000);
                                    return;
                                }

                                // The step is serialized to an XML string tagged with
                                // RuntimeData.ClientVersion, and that string is the file content
                                // sent to SaveFile.
                                string xmlstr = new XmlStep9().GetStepStr(step, RuntimeData.ClientVersion);
                                ResultModelStepFile<StepFolderView> stepFileFolderList = StepFileService.GetStepFileFolderList(SelectedNode.CloudID);
                                if (stepFileFolderList == null || stepFileFolderList.Code != 200 || stepFileFolderList.Data == null)
                                {
                                    MessageBoxEx.ShowError(CommonResource.query, CommonResource.error);
                                    return;
                                }
                                // Only existing file names are gathered here, so the generated
                                // name avoids clashes with files but not with folders.
                                List<string> list = stepFileFolderList.Data.list.Where((ResourcesView item) => item.file_or_folder == FileType.File).Select((ResourcesView item) => item.name).ToList();
                                string validFileName = GetValidFileName(CommonResource.New + StepModel.FileExtension9s, list);
                                int[] volt = new int[] { (int)CurrRange };
                                int[] curr = new int[] { (int)VoltRange };
                                ResultModelStepFile<long> resultModelStepFile = StepFileService.SaveFile("", validFileName, SelectedNode.CloudID, "", xmlstr, volt, curr);
                                if (resultModelStepFile == null || resultModelStepFile.Code != 200)
                                {
                                    MessageBoxEx.ShowError(CommonResource.saveCloudFileFail, CommonResource.error);
                                    return;
                                }

                                // The ID returned by SaveFile is stored as a string in CloudID.
                                // CloudParentID and OwnerGroup tie the node to the selected group.
                                stepModel = new StepModel
                                {
                                    IsCloud = true,
                                    Is9s = true,
                                    IsGroup = false,
                                    CloudID = resultModelStepFile.Data.ToString(),
                                    CloudParentID = SelectedNode.CloudID,
                                    OwnerGroup = SelectedNode,
                                    Name = Path.GetFileNameWithoutExtension(validFileName),
                                    CloudFileExtension = StepModel.FileExtension9s,
                                    IsEditName = true,
                                    IsSelected = true
                                };
                            }
                            else
                            {
                                // The local path is built from RootPath and the group's Name
                                // rather than its FullPath, so it lands in a directory directly
                                // under RootPath.
                                string item = Path.Combine(RootPath, SelectedNode.Name, CommonResource.New + StepModel.FileExtension9s);
                                // GetValidFilePath may return a different path. The file is saved
                                // there, and the node's Name and FullPath come from that result.
                                string validFilePath = GetValidFilePath(item);
                                new XmlStep9().SaveStep(validFilePath, step, RuntimeData.ClientVersion);
                                stepModel = new StepModel
                                {
                                    OwnerGroup = SelectedNode,
                                    Is9s = true,
                                    Name = Path.GetFileNameWithoutExtension(validFilePath),
                                    FullPath = validFilePath,
                                    IsEditName = true,
                                    IsSelected = true
                                };
                            }

                            // The parent is deselected and the new child becomes SelectedNode, so
                            // the next command acts on the new file.
                            SelectedNode.Children.Add(stepModel);
                            SelectedNode.IsSelected = false;
                            SelectedNode = stepModel;
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Imports an existing .xmlx file: it is copied into the selected group's directory under
        /// its own name, and a child node is reused or added for it.
        /// </summary>
        public ICommand AddExistedStepFileCmd
        {
            get
            {
                return new RelayCommand(delegate
                {
                    if (SelectedNode != null && SelectedNode.IsGroup && SelectedNode.IsSelected)
                    {
                        bool? saved = CheckEditingStepStatus(isStart: false);
                        if (saved.HasValue)
                        {
                            if (!saved.Value)
                            {
                                MessageBoxEx.ShowError(CommonResource.saveStepFileFailed, CommonResource.error);
                                return;
                            }

                            OpenFileDialog openFileDialog = new OpenFileDialog();
                            openFileDialog.Filter = "*.xmlx|*.xmlx";
                            if (openFileDialog.ShowDialog().GetValueOrDefault())
                            {
                                bool overWrite = false;
                                // SafeFileName holds only the file name, without its folder, so
                                // the copy keeps the source name inside the group's FullPath.
                                string targetPath = Path.Combine(SelectedNode.FullPath, openFileDialog.SafeFileName);
                                StepModel stepModel;
                                if (File.Exists(targetPath))
                                {
                                    // Yes overwrites the existing file. No opens the dialog again
                                    // by running this same command, and Cancel stops.
                                    MessageBoxResult messageBoxResult = MessageBoxEx.ShowQuestion("“" + openFileDialog.SafeFileName + "”" + CommonResource.fileExist, CommonResource.ask, null, MessageBoxButton.YesNoCancel);
                                    if (messageBoxResult == MessageBoxResult.No)
                                    {
                                        openFileDialog.FileName = string.Empty;
                                        // Running the command again repeats the save check and the
                                        // dialog from the start.
                                        AddExistedStepFileCmd.Execute(null);
                                        return;
                                    }
                                    else if (messageBoxResult == MessageBoxResult.Cancel)
                                    {
                                        return;
                                    }
                                    overWrite = true;
                                }

                                // overWrite is true only after the user agrees to replace an
                                // existing file. Otherwise the target was absent at the check, and
                                // File.Copy with false throws if it exists by then.
                                File.Copy(openFileDialog.FileName, targetPath, overWrite);
                                stepModel = null;
                                if (overWrite)
                                {
                                    // This depends on a child node with exactly this full path. If
                                    // there is none, a new node is added below.
                                    stepModel = SelectedNode.Children.FirstOrDefault((item) => item.FullPath == targetPath);
                                }
                                if (stepModel == null)
                                {
                                    // The node name comes from the source file name, which is also
                                    // the target name since only the directory changes.
                                    stepModel = new StepModel
                                    {
                                        Name = Path.GetFileNameWithoutExtension(openFileDialog.FileName),
                                        Is9s = true,
                                        FullPath = targetPath,
                                        OwnerGroup = SelectedNode,
                                    };
                                    SelectedNode.Children.Add(stepModel);
                                }

                                // The node is selected and the group deselected, so the imported
                                // file becomes SelectedNode.
                                stepModel.IsSelected = true;
                                SelectedNode.IsSelected = false;
                                SelectedNode = stepModel;
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Stores the selection for a later paste. Cloud nodes go to CopyedCloudFile as ID and type
        /// pairs, and local nodes go to the clipboard as a file drop list, so PasteStepFileCmd can
        /// tell the two kinds apart.
        /// </summary>
        public ICommand CopyStepFileCmd
        {
            get
            {
                return new RelayCommand(delegate
                {
                    List<StepModel> selectedNodes = GetSelectedStepNodes();
                    if (!selectedNodes.Any())
                    {
                        return;
                    }

                    // A selection that mixes cloud and local nodes is refused with a warning, and
                    // nothing is stored.
                    if (selectedNodes.Count((StepModel item) => item.IsCloud) > 0 && selectedNodes.Count((StepModel item) => !item.IsCloud) > 0)
                    {
                        MessageBoxEx.ShowWarning(CommonResource.cannotCopyCloudAndLocal, CommonResource.warning);
                    }
                    else if (selectedNodes.Any((StepModel item) => item.IsCloud))
                    {
                        if (!LoginViewModel.IsLogined)
                        {
                            MessageBoxEx.ShowWarning(CommonResource.loginToCheckCloudFile, CommonResource.warning);
                            LoginViewModel.SetBlink(6000);
                        }
                        else
                        {
                            // Clearing the system clipboard drops any earlier local file list. The
                            // cloud-root check below runs after this, so a refused copy still
                            // leaves the clipboard empty.
                            Clipboard.Clear();
                            if (selectedNodes.Count((StepModel item) => item.IsCloud && item.OwnerGroup == _rootNode) > 0)
                            {
                                MessageBoxEx.ShowWarning(CommonResource.cannotCopyCloudRoot, CommonResource.warning);
                                return;
                            }

                            IEnumerable<StepModel> groups = from item in selectedNodes
                                                            where item.IsGroup
                                                            select item;
                            List<StepFileIdAndType> list = new List<StepFileIdAndType>();
                            StepFileIdAndType idAndType;
                            foreach (StepModel selectedNode in selectedNodes)
                            {
                                // A file whose owner group is also selected is skipped, so it is
                                // not listed both on its own and through its group. Example: group
                                // G and its file F selected gives one Folder entry for G.
                                if (selectedNode.IsGroup || !groups.Contains(selectedNode.OwnerGroup))
                                {
                                    idAndType = new StepFileIdAndType
                                    {
                                        file_or_folder = (selectedNode.IsGroup ? FileType.Folder : FileType.File),
                                        id = selectedNode.CloudID
                                    };
                                    list.Add(idAndType);
                                }
                            }

                            // The new list replaces any earlier cloud copy as a whole.
                            CopyedCloudFile = list;
                        }
                    }
                    else
                    {
                        // A local copy empties the cloud list, because PasteStepFileCmd checks
                        // that list first and would otherwise paste the older cloud items.
                        CopyedCloudFile.Clear();
                        IEnumerable<StepModel> enumerable = from item in selectedNodes
                                                            where item.IsGroup
                                                            select item;
                        StringCollection stringCollection = new StringCollection();
                        foreach (StepModel selectedNode2 in selectedNodes)
                        {
                            // The same group filter as in the cloud branch applies, here to local
                            // paths.
                            if (selectedNode2.IsGroup || !enumerable.Contains(selectedNode2.OwnerGroup))
                            {
                                stringCollection.Add(selectedNode2.FullPath);
                            }
                        }

                        if (stringCollection.Count > 0)
                        {
                            Clipboard.SetFileDropList(stringCollection);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Pastes into the selected node. Pending cloud copies are handled first, and clipboard
        /// files are used otherwise. Pasting from cloud to local or from local to cloud is refused
        /// with an error.
        /// </summary>
        public ICommand PasteStepFileCmd
        {
            get
            {
                return new RelayCommand(delegate
                {
                    // When CopyedCloudFile is null, the null-conditional comparison is false, so
                    // the command goes on even if the clipboard is empty.
                    if (SelectedNode == null || !SelectedNode.IsSelected || (Clipboard.GetFileDropList().Count == 0 && CopyedCloudFile?.Count == 0))
                    {
                        return;
                    }

                    List<CopyMove> list;
                    List<string> source = new List<string>(Clipboard.GetFileDropList().OfType<string>());
                    // A non-empty cloud list takes priority, and this branch always returns, so
                    // clipboard files are ignored while cloud copies are pending.
                    if (CopyedCloudFile?.Count > 0)
                    {
                        if (!LoginViewModel.IsLogined)
                        {
                            MessageBoxEx.ShowWarning(CommonResource.loginToCheckCloudFile, CommonResource.warning);
                            LoginViewModel.SetBlink(6000);
                        }
                        else if (!SelectedNode.IsCloud)
                        {
                            MessageBoxEx.ShowError(CommonResource.cannotCopyCloudToLocal, CommonResource.error);
                        }
                        else
                        {
                            list = new List<CopyMove>();
                            foreach (StepFileIdAndType item in CopyedCloudFile)
                            {
                                // Each stored entry becomes one Copy request into the selected
                                // cloud folder, and all of them are sent in a single CopyOrMove
                                // call.
                                list.Add(new CopyMove
                                {
                                    copy_or_move = CopyMoveType.Copy,
                                    file_or_folder = item.file_or_folder,
                                    resources_id = item.id,
                                    to_folder = SelectedNode.CloudID
                                });
                            }

                            ResultModelStepFile<int> resultModelStepFile = StepFileService.CopyOrMove(list);
                            if (resultModelStepFile == null || resultModelStepFile.Code != 200)
                            {
                                MessageBoxEx.ShowError(CommonResource.copyCloudFileFail, CommonResource.error);
                            }
                            else
                            {
                                // On success the folder's children are reloaded from the cloud and
                                // ResetStepItemControlsWidth is raised. CopyedCloudFile is kept,
                                // so the same items can be pasted again.
                                GetCloudChidren(SelectedNode);
                                ResetStepItemControlsWidth?.Invoke(this, null);
                            }
                        }

                        return;
                    }

                    if (SelectedNode.IsCloud)
                    {
                        MessageBoxEx.ShowError(CommonResource.cannotCopyLocalToCloud, CommonResource.error);
                        return;
                    }

                    // PasteToStepManager gets the clipboard paths. Its returned nodes become the
                    // new selection, and an empty result leaves the tree selection as it was.
                    List<StepModel> pasted = PasteToStepManager(source);
                    if (pasted.Any())
                    {
                        UnSelectedAllNode();
                        pasted.ForEach(delegate (StepModel item)
                        {
                            item.IsSelected = true;
                        });
                        // The first pasted node becomes EditingStep. SelectedNode moves to it only
                        // when LoadStep succeeds; otherwise an error is shown and the pasted nodes
                        // stay selected.
                        EditingStep = pasted.First();
                        if (LoadStep(EditingStep))
                        {
                            SelectedNode = EditingStep;
                            ResetStepItemControlsWidth?.Invoke(this, null);
                        }
                        else
                        {
                            MessageBoxEx.ShowError(CommonResource.loadStepFileFailed, CommonResource.error);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Deletes every selected node after a single confirmation. Local nodes are removed from
        /// disk and from the tree right away, while cloud nodes are collected and deleted in one
        /// batch request.
        /// </summary>
        public ICommand DeleteStepFileCmd
        {
            get
            {
                return new RelayCommand(delegate
                {
                    List<StepModel> selectedNodes = GetSelectedStepNodes();
                    if (selectedNodes.Any())
                    {
                        // Any cloud node in the selection requires login, even when local nodes
                        // are selected too, and nothing is deleted while logged out.
                        if (selectedNodes.Any((StepModel item) => item.IsCloud) && !LoginViewModel.IsLogined)
                        {
                            MessageBoxEx.ShowWarning(CommonResource.loginToCheckCloudFile, CommonResource.warning);
                            LoginViewModel.SetBlink(6000);
                        }
                        else if (selectedNodes.Any((StepModel item) => item.IsGroup && item.IsCloud && item.OwnerGroup == _rootNode))
                        {
                            MessageBoxEx.ShowWarning(CommonResource.cannotDelCloudRoot, CommonResource.warning);
                        }
                        else if (MessageBoxEx.Show(CommonResource.makesureToDelSelectedItem, CommonResource.ask, null, MessageBoxButton.YesNo, MessageBoxType.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                        {
                            List<StepModel> list = new List<StepModel>();
                            foreach (StepModel item in selectedNodes)
                            {
                                if (item.IsCloud)
                                {
                                    // Guards against adding the same cloud node twice to the
                                    // batch.
                                    if (!list.Contains(item))
                                    {
                                        list.Add(item);
                                    }
                                }
                                else if (item.IsGroup)
                                {
                                    if (Directory.Exists(item.FullPath))
                                    {
                                        // The recursive delete removes the group directory with
                                        // everything in it. The node then leaves StepFiles, where
                                        // local groups live.
                                        Directory.Delete(item.FullPath, true);
                                    }

                                    StepFiles.Remove(item);
                                }
                                else
                                {
                                    if (File.Exists(item.FullPath))
                                    {
                                        File.Delete(item.FullPath);
                                    }

                                    // Files owned by _rootNode sit directly in StepFiles, while
                                    // all other files sit in their group's Children.
                                    if (item.OwnerGroup == _rootNode)
                                    {
                                        StepFiles.Remove(item);
                                    }
                                    else
                                    {
                                        item.OwnerGroup.Children.Remove(item);
                                    }
                                }
                            }

                            // Cloud nodes stay in the tree until the batch delete succeeds, so a
                            // failure never hides items that may still exist on the server.
                            if (list.Count > 0)
                            {
                                List<StepFileIdAndType> cloudIds = new List<StepFileIdAndType>();
                                StepFileIdAndType idAndType;
                                foreach (StepModel cloudItem in list)
                                {
                                    idAndType = new StepFileIdAndType
                                    {
                                        file_or_folder = (cloudItem.IsGroup ? FileType.Folder : FileType.File),
                                        id = cloudItem.CloudID
                                    };
                                    cloudIds.Add(idAndType);
                                }

                                ResultModelStepFile<int> resultModelStepFile = StepFileService.DeleteFileAndFolder(cloudIds);
                                if (resultModelStepFile == null || resultModelStepFile.Code != 200)
                                {
                                    // The service message is appended when a result exists. The
                                    // whole list is then rebuilt with LoadStepRootMngList(true),
                                    // instead of removing any cloud nodes one by one.
                                    MessageBoxEx.ShowError(CommonResource.delCloudFileFail + resultModelStepFile?.Message, CommonResource.error);
                                    StepFiles = LoadStepRootMngList(true);
                                }
                                else
                                {
                                    foreach (StepModel cloudItem in list)
                                    {
                                        // Each deleted cloud node leaves its owner's Children. A
                                        // cloud root never gets here, because the branch above
                                        // refuses it.
                                        cloudItem.OwnerGroup.Children.Remove(cloudItem);
                                    }
                                }
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Acts only when exactly one node is selected. The key "enter" ends name editing and any
        /// other value, null included, starts it.
        /// </summary>
        public ICommand RenameStepFileCmd
        {
            get
            {
                return new RelayCommand<string>(delegate (string key)
                {
                    List<StepModel> selectedNodes = GetSelectedStepNodes();
                    if (selectedNodes.Count == 1)
                    {
                        StepModel stepModel = selectedNodes.First();
                        if (key == "enter")
                        {
                            stepModel.IsEditName = false;
                        }
                        else
                        {
                            stepModel.IsEditName = true;
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Toggles top-level groups: when IsAllCollapsed is true every group is expanded, otherwise
        /// every group is collapsed. IsAllCollapsed itself is not changed here;
        /// ContextMenuOpeningCmd sets it again the next time the menu opens.
        /// </summary>
        public ICommand CollapsedAllCmd
        {
            get
            {
                return new RelayCommand(delegate
                {
                    if (IsAllCollapsed)
                    {
                        foreach (StepModel stepFile in StepFiles)
                        {
                            if (stepFile.IsGroup)
                            {
                                stepFile.IsExpanded = true;
                            }
                        }
                    }
                    else
                    {
                        foreach (StepModel stepFile2 in StepFiles)
                        {
                            if (stepFile2.IsGroup)
                            {
                                stepFile2.IsExpanded = false;
                            }
                        }
                    }
                });
            }
        }
    }
}
