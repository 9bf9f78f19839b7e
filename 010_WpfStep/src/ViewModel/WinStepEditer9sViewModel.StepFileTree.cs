/*
 * Handles the step-file tree of the 9s step editor: it moves, imports and exports step files
 * between local folders and cloud folders, loads the tree, resets the editing step and checks
 * steps for errors. Local nodes map to folders and .xmlx files under _rootNode. Cloud nodes carry
 * a CloudID and are refreshed from StepFileService through GetCloudChidren. The three commands
 * first collect the selected nodes with GetSelectedStepNodes, refuse a mix of cloud and local
 * nodes, and require a login for cloud work. They then either call the cloud service or change the
 * file system and update the StepModel collections directly. Error lists come from GetErrorList
 * and CheckXwjVer, which turn check results into StepErrorItemModel rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using JalraVel.ViewModels;
using BTSService;
using BTSService.Services;
using Common;
using Common.Nda;
using static Common.Unit;
using Infrastructure.Core;
using Infrastructure.Utils;
using LiveCharts;
using Microsoft.Win32;
using WpfCommon;
using WpfCommon.Models;
using WpfCommon.Models.Step;
using WpfCommon.Models.Step9;
using WpfCommon.Service;
using WpfControl.Utils;

namespace WpfStep.ViewModel {
    public partial class WinStepEditer9sViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged {
        /// <summary>
        /// Each read of this property builds a new RelayCommand. The parameter is the group node
        /// the selection is moved into, and a null target does nothing.
        /// </summary>
        public ICommand MoveToCmd {
            get {
                return new RelayCommand<StepModel>(targetGroup => {
                    if (targetGroup == null) {
                        return;
                    }

                    // Selection is gathered from every depth of the tree, so a group and files
                    // inside it can both be in the list.
                    var selectedNodes = GetSelectedStepNodes();
                    if (!selectedNodes.Any()) {
                        return;
                    }

                    // A move is either all cloud or all local. A mix is refused before anything
                    // changes.
                    if (selectedNodes.Any(item => item.IsCloud) && selectedNodes.Any(item => !item.IsCloud)) {
                        MessageBoxEx.ShowError(Common.Resource.Resource.cannnotMoveCloudAndLocal, Common.Resource.Resource.error);
                        return;
                    }

                    if (selectedNodes.Any(item => item.IsCloud)) {
                        if (!LoginViewModel.IsLogined) {
                            MessageBoxEx.ShowWarning(Common.Resource.Resource.loginToCheckCloudFile, Common.Resource.Resource.warning);
                            LoginViewModel.SetBlink(6000);
                            return;
                        }

                        // A cloud selection may only go into a cloud group. The cloud branch
                        // always returns, so it never reaches the local file moves below.
                        if (!targetGroup.IsCloud) {
                            MessageBoxEx.ShowError(Common.Resource.Resource.cannotMoveCloudToLocal, Common.Resource.Resource.error);
                            return;
                        }

                        // All cloud nodes go to the server in one batch request. Each is marked as
                        // a folder or a file and points at the target group's CloudID.
                        var cmmList = new List<CopyMove>();
                        foreach(var cloudNode in selectedNodes) {
                            cmmList.Add(new CopyMove {
                                copy_or_move = CopyMoveType.Move,
                                file_or_folder = cloudNode.IsGroup ? FileType.Folder : FileType.File,
                                resources_id = cloudNode.CloudID,
                                to_folder = targetGroup.CloudID
                            });
                        }

                        var mmCloudRe = StepFileService.CopyOrMove(cmmList);
                        // A null reply or any code other than 200 counts as failure, and the tree
                        // is left untouched.
                        if (mmCloudRe == null || mmCloudRe.Code != 200) {
                            MessageBoxEx.ShowError(Common.Resource.Resource.moveCloudFail, Common.Resource.Resource.error);
                            return;
                        }

                        // On success the whole cloud tree is reloaded from its root instead of
                        // patching the two groups, so both the old and the new parent show the
                        // server's state.
                        GetCloudChidren(_cloudRootNode);
                        return;
                    }

                    // The source group is read from the first selected node before the loop,
                    // because the loop overwrites each node's OwnerGroup. A node at the top level
                    // is removed from StepFiles; any other is removed from that group's Children.
                    var ownerGroup = selectedNodes.First().OwnerGroup;
                    foreach(var node in selectedNodes) {
                        var targetPath = Path.Combine(targetGroup.FullPath, node.NameAndExtension);
                        // On a name clash the user decides. Any answer but Yes skips only this
                        // node and continues with the rest. Yes deletes the file on disk and
                        // removes the matching node from the target's children, so the tree holds
                        // no duplicate.
                        if (File.Exists(targetPath)) {
                            var result = MessageBoxEx.ShowQuestion("“" + node.NameAndExtension + "”" + Common.Resource.Resource.fileExist, Common.Resource.Resource.tip, null, MessageBoxButton.YesNo);
                            if (result != MessageBoxResult.Yes) {
                                continue;
                            } else {
                                File.Delete(targetPath);
                                var existNode = targetGroup.Children.Where(item => item.NameAndExtension == node.NameAndExtension).FirstOrDefault();
                                if (existNode != null) {
                                    targetGroup.Children.Remove(existNode);
                                }
                            }
                        }

                        // The disk move comes first, so if it throws, the node's tree position and
                        // FullPath are still unchanged.
                        File.Move(node.FullPath, targetPath);
                        targetGroup.IsExpanded = true;
                        // The node object itself is re-parented and given its new path, so any
                        // state it carries stays with it.
                        targetGroup.Children.Add(node);
                        node.OwnerGroup = targetGroup;
                        node.FullPath = targetPath;
                        if (ownerGroup == _rootNode) {
                            StepFiles.Remove(node);
                        } else {
                            ownerGroup.Children.Remove(node);
                        }
                    }
                });
            }
        }
        /// <summary>
        /// Imports .xmlx files into a group. The group must be SelectedNode and must also still be
        /// marked selected.
        /// </summary>
        public ICommand InputStepFileCmd {
            get {
                return new RelayCommand(() => {
                    if (SelectedNode == null || !SelectedNode.IsGroup || !SelectedNode.IsSelected) {
                        return;
                    }

                    if (SelectedNode.IsCloud) {
                        if (!LoginViewModel.IsLogined) {
                            MessageBoxEx.ShowWarning(Common.Resource.Resource.loginToCheckCloudFile, Common.Resource.Resource.warning);
                            LoginViewModel.SetBlink(6000);
                            return;
                        }

                        // Several files can be picked at once. Cancelling the dialog ends the
                        // command without any cloud call.
                        var openFileDialog = new OpenFileDialog();
                        openFileDialog.Multiselect = true;
                        openFileDialog.Filter = "*.xmlx|*.xmlx";
                        if (openFileDialog.ShowDialog().GetValueOrDefault()) {
                            // The cloud folder is listed once, before uploading. Only its file
                            // names, not its subfolders, are passed to GetValidFileName along with
                            // each picked name.
                            var foldResult = StepFileService.GetStepFileFolderList(SelectedNode.CloudID);
                            if (foldResult == null || foldResult.Code != 200 || foldResult.Data == null) {
                                MessageBoxEx.ShowError(Common.Resource.Resource.quaryCloudFolderFail, Common.Resource.Resource.error);
                                return;
                            }

                            var list = foldResult.Data.list.Where(item => item.file_or_folder == FileType.File).Select(item => item.name).ToList();
                            for (int i = 0; i < openFileDialog.FileNames.Length; i++) {
                                var fileName = openFileDialog.FileNames[i];
                                var safeFileName = openFileDialog.SafeFileNames[i];
                                var validFileName = GetValidFileName(safeFileName, list);
                                // Each upload sends the editor's current CurrRange and VoltRange
                                // as one-element arrays, together with the file's full text.
                                var currArray = new int[] { (int)CurrRange };
                                var voltArray = new int[] { (int)VoltRange };
                                var content = File.ReadAllText(fileName);
                                var addFileResult = StepFileService.SaveFile(string.Empty, validFileName, SelectedNode.CloudID, string.Empty, content, currArray, voltArray);
                                // The first failed upload stops the loop. Later files are not sent
                                // and the group is not reloaded, while files already sent stay in
                                // the cloud.
                                if (addFileResult == null || addFileResult.Code != 200) {
                                    MessageBoxEx.ShowError(Common.Resource.Resource.importCloudFileFail + safeFileName, Common.Resource.Resource.error);
                                    return;
                                }
                            }
                            // After every upload succeeds, the group's children are reloaded from
                            // the server.
                            GetCloudChidren(SelectedNode);
                            return;
                        }
                        return;
                    }

                    // A local import copies each picked file into the group's folder under its own
                    // file name.
                    var openFD = new OpenFileDialog();
                    openFD.Multiselect = true;
                    openFD.Filter = "*.xmlx|*.xmlx";
                    if (!openFD.ShowDialog().GetValueOrDefault()) {
                        return;
                    }
                    for (int i = 0; i < openFD.FileNames.Length; i++) {
                        var replace = false;
                        var fileName = openFD.FileNames[i];
                        var safeFileName = openFD.SafeFileNames[i];
                        var targetPath = Path.Combine(SelectedNode.FullPath, safeFileName);
                        // Yes continues with replace set, and Cancel stops before this file. Files
                        // handled earlier in the loop are already copied.
                        if (File.Exists(targetPath)) {
                            var result = MessageBoxEx.ShowQuestion("“" + safeFileName + "”" + Common.Resource.Resource.fileExist, Common.Resource.Resource.ask, null, MessageBoxButton.YesNoCancel);
                            // No reopens the import only for a single-file import, so the file
                            // chosen again is imported; either way the remaining files are skipped.
                            if (result == MessageBoxResult.No) {
                                if (openFD.FileNames.Length == 1) {
                                    openFD.FileName = string.Empty;
                                    InputStepFileCmd.Execute(null);
                                }
                                return;
                            } else if (result == MessageBoxResult.Cancel) {
                                return;
                            }
                            replace = true;
                        }

                        // replace is true only after the user agreed, so an existing file is
                        // overwritten only with consent.
                        File.Copy(fileName, targetPath, replace);
                        StepModel node = null;
                        // A replaced file keeps its existing node, found by full path. A new file
                        // gets a node named after the source file without its extension, and that
                        // node is added to the group.
                        if (replace) {
                            node = SelectedNode.Children.FirstOrDefault(item => item.FullPath == targetPath);
                        } else {
                            node = new StepModel {
                                Name = Path.GetFileNameWithoutExtension(fileName),
                                Is9s = true,
                                FullPath = targetPath,
                                OwnerGroup = SelectedNode
                            };
                            SelectedNode.Children.Add(node);
                        }
                    }
                });
            }
        }
        /// <summary>
        /// Exports the selected nodes into a folder the user picks and remembers that folder in
        /// BTS.ini under StepOutputDir81.
        /// </summary>
        public ICommand OutputStepFileCmd {
            get {
                return new RelayCommand(() => {
                    try {
                        var selectedNodes = GetSelectedStepNodes();
                        if (!selectedNodes.Any()) {
                            return;
                        }
                        var existCloudSteps = selectedNodes.Any(item => item.IsCloud);
                        var existLocalSteps = selectedNodes.Any(item => !item.IsCloud);
                        if (existCloudSteps && existLocalSteps) {
                            MessageBoxEx.ShowError(Common.Resource.Resource.cannotExportCloudAndLocal, Common.Resource.Resource.error);
                            return;
                        }
                        if (existCloudSteps && !LoginViewModel.IsLogined) {
                            MessageBoxEx.ShowWarning(Common.Resource.Resource.loginToCheckCloudFile, Common.Resource.Resource.warning);
                            LoginViewModel.SetBlink(6000);
                            return;
                        }

                        var folderDialog = new System.Windows.Forms.FolderBrowserDialog();
                        // The last export folder is preselected only when it is non-blank and
                        // still exists.
                        var defaultDir = Common.IniFile.ReadLocal("BTS.ini", "BTS", "StepOutputDir81", "", 1024);
                        if (!string.IsNullOrWhiteSpace(defaultDir) && Directory.Exists(defaultDir)) {
                            folderDialog.SelectedPath = defaultDir;
                        }

                        if (folderDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) {
                            return;
                        }
                        if (existCloudSteps) {
                            // For cloud exports, a node is dropped when any ancestor group is also
                            // selected, because DownloadCloud on that group already walks its
                            // children. For example, with group A and file F in A/B selected, only
                            // A is kept.
                            var ownerNodes = selectedNodes.Where(item => item.IsGroup);
                            var newSelectedNodes = new List<StepModel>();
                            foreach (var node in selectedNodes) {
                                if (!ContainsChildNode(node, ownerNodes)) {
                                    newSelectedNodes.Add(node);
                                }
                            }
                            foreach (var node in newSelectedNodes) {
                                // DownloadCloud is async void, so each call returns at its first
                                // await. Neither this loop nor the folder opening below waits for
                                // downloads to finish.
                                DownloadCloud(node, folderDialog.SelectedPath);
                            }
                        } else {
                            // For local exports, groups are always kept. A file is dropped only
                            // when its direct parent group is selected too.
                            var ownerNodes = selectedNodes.Where(item => item.IsGroup);
                            var newSelectedNodes = new List<StepModel>();
                            foreach (var node in selectedNodes) {
                                if (node.IsGroup || !ownerNodes.Contains(node.OwnerGroup)) {
                                    newSelectedNodes.Add(node);
                                }
                            }
                            foreach (var node in newSelectedNodes) {
                                if (node.IsGroup) {
                                    // GetValidDirPath is applied to the joined path before the
                                    // folder is created. Only files directly inside the group
                                    // folder are copied. The copy has no overwrite flag, so a file
                                    // name that already exists there throws into the catch below
                                    // and ends the export.
                                    var outputDir = GetValidDirPath(Path.Combine(folderDialog.SelectedPath, node.Name));
                                    Directory.CreateDirectory(outputDir);
                                    foreach (var file in Directory.GetFiles(node.FullPath)) {
                                        File.Copy(file, Path.Combine(outputDir, Path.GetFileName(file)));
                                    }
                                } else {
                                    var outputPath = GetValidDirPath(Path.Combine(folderDialog.SelectedPath, node.NameAndExtension));
                                    if (File.Exists(outputPath)) {
                                        // Answering No ends the whole export: the remaining nodes
                                        // are skipped, and the folder is neither remembered nor
                                        // opened.
                                        var result = MessageBoxEx.ShowQuestion(Common.Resource.Resource.ManualEntryShow12, Common.Resource.Resource.query, null, MessageBoxButton.YesNo);
                                        if (result == MessageBoxResult.Yes) {
                                            File.Copy(node.FullPath, outputPath, true);
                                        } else {
                                            return;
                                        }
                                    } else {
                                        File.Copy(node.FullPath, outputPath);
                                    }
                                }
                            }
                        }
                        // The chosen folder is saved for next time and then opened through the
                        // shell.
                        Common.IniFile.WriteLocal("BTS.ini", "BTS", "StepOutputDir81", folderDialog.SelectedPath);
                        var process = new Process {
                            StartInfo = { UseShellExecute = true, FileName = folderDialog.SelectedPath }
                        };
                        process.Start();
                    } catch (Exception e)
                    {
                        // Any exception, including file system errors above, is logged, and the
                        // export stops at the point where it failed.
                        LogFile.LogErr(e.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// Walks up the OwnerGroup links and returns true once an ancestor is in stepModels, or
        /// false when the chain reaches a null owner. Example: for file F in group B in group A,
        /// with only A in stepModels, it checks B (no), then A (yes).
        /// </summary>
        private bool ContainsChildNode(StepModel node, IEnumerable<StepModel> stepModels) {
            if (node == null) {
                return false;
            }
            if (stepModels.Contains(node.OwnerGroup)) {
                return true;
            }
            return ContainsChildNode(node.OwnerGroup, stepModels);
        }

        /// <summary>
        /// Loads a cloud group's children from the server and recurses into each one, so the whole
        /// subtree under cloudStepFile is rebuilt with one blocking service call per folder.
        /// </summary>
        private void GetCloudChidren(StepModel cloudStepFile)
        {
            try
            {
                // Null nodes, files and local nodes end the recursion here.
                if (cloudStepFile == null || !cloudStepFile.IsGroup || !cloudStepFile.IsCloud)
                {
                    return;
                }

                var re = StepFileService.GetStepFileFolderList(cloudStepFile.CloudID);
                // On a null reply or a non-200 code, the existing children are kept.
                if (re != null && re.Code == 200)
                {
                    // Only folders, and files whose extension is .xmlx in any letter case, become
                    // nodes.
                    var children = re.Data.list.Where(item => item.file_or_folder == FileType.Folder || (item.file_or_folder == FileType.File && Path.GetExtension(item.name).ToLower() == ".xmlx")).Select(item => StepModel.InitFromCloud(item)).ToList();
                    foreach (var child in children)
                    {
                        child.OwnerGroup = cloudStepFile;
                        child.Is9s = true;
                    }

                    // Children is replaced with a new collection rather than edited, so nodes
                    // removed on the server disappear. Each child is linked to its parent before
                    // the recursion that may replace its own Children.
                    cloudStepFile.Children = new ObservableCollection<StepModel>(children);
                    foreach (var child in cloudStepFile.Children)
                    {
                        GetCloudChidren(child);
                    }
                }
            } catch (Exception e) {
                // An exception, for example from a missing Data, is logged and ends this walk.
                // Folders reached earlier keep what they loaded.
                LogFile.LogErr(e.ToString());
            }
        }

        /// <summary>
        /// Writes a cloud node into downloadDir. Groups become subfolders named after the node, and
        /// files are saved under their name and extension. It uses the Children already loaded and
        /// fetches no listing.
        /// </summary>
        private async void DownloadCloud(StepModel node, string downloadDir) {
            try {
                if (!node.IsCloud) {
                    return;
                }
                if (!Directory.Exists(downloadDir)) {
                    Directory.CreateDirectory(downloadDir);
                }
                if (node.IsGroup) {
                    var newDownloadDir = Path.Combine(downloadDir, node.Name);
                    // A name that resolves outside downloadDir, such as one with '..' segments or
                    // a rooted path, is logged and skipped together with everything under it.
                    if (!IsPathInsideDir(downloadDir, newDownloadDir)) {
                        LogFile.LogErr("Invalid cloud folder name: " + node.Name);
                        return;
                    }
                    if (!Directory.Exists(newDownloadDir)) {
                        Directory.CreateDirectory(newDownloadDir);
                    }
                    foreach (var child in node.Children) {
                        DownloadCloud(child, newDownloadDir);
                    }
                    return;
                }
                var dir = Path.Combine(downloadDir, node.NameAndExtension);
                if (!IsPathInsideDir(downloadDir, dir)) {
                    LogFile.LogErr("Invalid cloud file name: " + node.NameAndExtension);
                    return;
                }
                // The file is downloaded straight to dir, with progress reported through
                // DownloadProgressDelegate. The result is not examined.
                var downloadRe = await StepFileService.DownloadFile(node.CloudID, dir, DownloadProgressDelegate);
            } catch (Exception e) {
                LogFile.LogErr(e.ToString());
            }
        }

        /// <summary>
        /// Checks that path resolves strictly below baseDir. The base is normalized to end in
        /// exactly one separator, so 'C:\out' and 'C:\out\' both become 'C:\out\'. Then
        /// 'C:\out\a.xmlx' passes, 'C:\outx\a.xmlx' fails because the prefix must include the
        /// separator, and 'C:\out' itself fails the length test. The comparison ignores case.
        /// </summary>
        private static bool IsPathInsideDir(string baseDir, string path) {
            var basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(path);
            return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Logs download progress at debug level as current, total and info values, for example
        /// 'current:10 total:100'.
        /// </summary>
        private void CloudDownloadProgress(long cur, long total, string info) {
            LogFile.LogDebug(string.Format("current:{0} total:{1} info:{2}", cur, total, info));
        }

        /// <summary>
        /// Returns the 9s display step types in their given order, without END.
        /// </summary>
        private List<StepType.type> GetStepTypes() {
            var displayStepType = StepType.DisplayStepType9s;
            var stepTypes = new List<StepType.type>();
            foreach (var type in displayStepType) {
                if (type != StepType.type.END) {
                    stepTypes.Add(type);
                }
            }
            return stepTypes;
        }

        /// <summary>
        /// Resets the mass, capacity and voltage-limit fields and sets the mass unit back to grams.
        /// It then either starts a new step holding only an END item at index 1, or loads stepModel
        /// and edits that same object.
        /// </summary>
        private void InitEditingStepData(StepModel stepModel = null) {
            BatteryMass = string.Empty;
            SelectedMassUnit = UnitIndex.g;

            StandardCap = string.Empty;
            LimitVolt = string.Empty;
            IsRatioCapMode = false;
            if (stepModel == null) {
                StepItemList.Clear();
                string errMsg;
                StepItemList.Add(CreateStepItem(StepType.type.END, 1, out errMsg));

                EditingStep = new StepModel {
                    Name = Common.Resource.Resource.New,
                    Is9s = true
                };
            } else {
                LoadStep(stepModel);
                // FullPath is cleared on the passed model itself, because that object becomes
                // EditingStep without being copied.
                stepModel.FullPath = string.Empty;
                EditingStep = stepModel;
            }
        }

        /// <summary>
        /// Does the same reset as InitEditingStepData, but for a Step9: the items are loaded from
        /// step, and a new StepModel is made to carry its StartStepID.
        /// </summary>
        private void InitEditingStepData9s(Step9 step = null) {
            BatteryMass = string.Empty;
            SelectedMassUnit = UnitIndex.g;

            StandardCap = string.Empty;
            LimitVolt = string.Empty;
            IsRatioCapMode = false;
            string errMsg;
            if (step == null) {
                StepItemList.Clear();
                StepItemList.Add(CreateStepItem(StepType.type.END, 1, out errMsg));

                EditingStep = new StepModel {
                    Name = Common.Resource.Resource.New,
                    Is9s = true
                };
            } else {
                LoadStep(step);
                var model = new StepModel {
                    StartStepID = step.StartStepID
                };

                // In manual entry with a current channel, editing starts from the channel's
                // present step ID instead of the stored one.
                if (ViewType == StepEditerViewType.ManualEntry && CurrentChannel != null) {
                    model.StartStepID = (int)CurrentChannel.StepID;
                }

                model.FullPath = string.Empty;
                // A freshly loaded step is marked unmodified.
                model.IsModified = false;
                model.Is9s = true;
                EditingStep = model;
            }
        }

        /// <summary>
        /// Zero errors show the 'correct' text. Otherwise it returns the error label and the count,
        /// so 3 gives the error text followed by ' 3'.
        /// </summary>
        private string GetErrorCountStr(int errCount) {
            if (errCount == 0) {
                return Common.Resource.Resource.correct;
            }
            return string.Format("{0} {1}", Common.Resource.Resource.error, errCount);
        }
        /// <summary>
        /// Runs the step's own check and turns its ListCheckErr entries into view rows. ChannelList
        /// must not be empty, because First supplies the voltage range; the current range comes
        /// from the editor's CurrRange. Manual entry sets IsStepReset.
        /// </summary>
        private List<StepErrorItemModel> GetErrorList(Step9 step) {
            var isStepReset = false;
            if (ViewType == StepEditerViewType.ManualEntry) {
                isStepReset = true;
            }
            var channel = ChannelList.First().Channel;
            var stepCheckCnd = new StepCheckCnd {
                VoltRange = (int)channel.VoltRange,
                CurrRange = CurrRange,
                SysSet = RuntimeData.SysConfig.sysSet,
                IsStepReset = isStepReset
            };
            step.CheckStep(stepCheckCnd);
            return step.ListCheckErr.Select(item => new StepErrorItemModel(true) {
                StepType = item.StepType,
                StepIndex = item.StepID,
                ErrorMsg = item.Error,
                CutoffIndex = item.CutoffIndex
            }).ToList();
        }

        /// <summary>
        /// Raises ErrorListChangedEvent with null event args. With no subscribers, nothing happens.
        /// </summary>
        private void OnErrorListChanged() {
            ErrorListChangedEvent?.Invoke(this, null);
        }

        /// <summary>
        /// Checks each step against the devices behind listChl. It returns an empty list for device
        /// types at or after SINGLE_PLUS_SERIES in enum order, or when no client is connected.
        /// </summary>
        private List<StepErrorItemModel> CheckXwjVer(Step step, List<Channel> listChl) {
            var re = new List<StepErrorItemModel>();
            if (DevType >= Common.DevType.type.SINGLE_PLUS_SERIES) {
                return re;
            }
            if (RuntimeData.CurrClient == null) {
                return re;
            }

            foreach (var stepItem in step.ListStep) {
                // A Slope step needs a slope-capable unit on each channel's device. The loop
                // breaks at the first failing channel, so this rule adds at most one error per
                // step.
                if (stepItem.StepTypee == StepType.type.Slope) {
                    foreach (var channel in listChl) {
                        var dev = RuntimeData.CurrClient.LookForDev(channel.DevType, channel.DevID);
                        if (dev == null) {
                            continue;
                        }

                        // DicXwjInfo is keyed one above XwjID, so XwjID 0 looks up key 1. Channels
                        // with no device or no entry are skipped rather than reported.
                        var xwjIndex = channel.XwjID + 1;
                        if (!dev.DicXwjInfo.ContainsKey(xwjIndex)) {
                            continue;
                        }

                        if (!NdaDefine.IsXwjSlope(dev.DicXwjInfo[xwjIndex].XwjFunction)) {
                            var err = new StepErr(false, SysStepLimit.type.XWJ_CANNOT_USED_IN_SLOPE, stepItem.StepID.ToString(), stepItem.StepTypee);
                            var model = new StepErrorItemModel(true);
                            model.StepType = err.StepType;
                            model.StepIndex = err.StepID;
                            model.ErrorMsg = err.Error;
                            re.Add(model);
                            break;
                        }
                    }
                }

                // A negative voltage limit needs a unit that supports negative voltage. A single
                // step can get both this error and the slope error.
                if (!string.IsNullOrWhiteSpace(stepItem.Limit.limitVolt) && double.Parse(stepItem.Limit.limitVolt) < 0) {
                    foreach (var channel in listChl) {
                        var dev = RuntimeData.CurrClient.LookForDev(channel.DevType, channel.DevID);
                        if (dev == null) {
                            continue;
                        }

                        var xwjIndex = channel.XwjID + 1;
                        if (!dev.DicXwjInfo.ContainsKey(xwjIndex)) {
                            continue;
                        }

                        if (!NdaDefine.IsNegativeVolt(dev.DicXwjInfo[xwjIndex].XwjFunction)) {
                            var err = new StepErr(false, SysStepLimit.type.CannotUseNegativeVolt, stepItem.StepID.ToString(), stepItem.StepTypee);
                            var model = new StepErrorItemModel(true);
                            model.StepType = err.StepType;
                            model.StepIndex = err.StepID;
                            model.ErrorMsg = err.Error;
                            re.Add(model);
                            break;
                        }
                    }
                }
            }
            return re;
        }

        /// <summary>
        /// Builds the top-level tree from _rootNode's folder. recursive controls whether subfolders
        /// are listed.
        /// </summary>
        private ObservableCollection<StepModel> LoadStepRootMngList(bool recursive) {
            var result = new List<StepModel>();
            result.AddRange(LoadLocalStepMngList(_rootNode, recursive));
            return new ObservableCollection<StepModel>(result);
        }

        private List<StepModel> LoadLocalStepMngList(StepModel ownerGroup, bool recursive) {
            var childrenNode = new List<StepModel>();
            // CreateDirectory creates the folder when it is missing and returns its DirectoryInfo
            // either way, so listing a new root gives an empty list instead of throwing.
            var folder = Directory.CreateDirectory(ownerGroup.FullPath);
            if (recursive) {
                // Subfolders come before files. Each subfolder is loaded with recursive false, so
                // the tree goes only one folder level deep and deeper folders are not listed.
                foreach (var dir in folder.GetDirectories()) {
                    var node = new StepModel {
                        Is9s = true,
                        IsGroup = true,
                        FullPath = dir.FullName,
                        Name = dir.Name,
                        OwnerGroup = ownerGroup
                    };
                    node.Children = new ObservableCollection<StepModel>(LoadLocalStepMngList(node, false));
                    childrenNode.Add(node);
                }
            }
            // Only .xmlx files become nodes, named without their extension.
            foreach (var file in folder.GetFiles("*.xmlx")) {
                childrenNode.Add(new StepModel {
                    FullPath = file.FullName,
                    Is9s = true,
                    Name = Path.GetFileNameWithoutExtension(file.FullName),
                    OwnerGroup = ownerGroup
                });
            }

            return new List<StepModel>(childrenNode);
        }

        private List<StepModel> GetSelectedStepNodes() {
            return GetSelectedNodes(StepFiles);
        }
        /// <summary>
        /// A depth-first walk that keeps every selected node in pre-order, with parents before
        /// their children. It also searches the children of unselected groups. Every node is
        /// expected to have a non-null Children.
        /// </summary>
        private List<StepModel> GetSelectedNodes(IEnumerable<StepModel> stepModels) {
            var result = new List<StepModel>();
            foreach (var item in stepModels) {
                if (item.IsSelected) {
                    result.Add(item);
                }
                if (item.Children.Any()) {
                    result.AddRange(GetSelectedNodes(item.Children));
                }
            }
            return result;
        }

        /// <summary>
        /// Clears selection on every level of the tree.
        /// </summary>
        private void UnSelectedAllNode() {
            foreach (var node in GetSelectedNodes(StepFiles)) {
                node.IsSelected = false;
            }
            // SelectedNode is cleared as well, so InputStepFileCmd does nothing until a group is
            // picked again.
            SelectedNode = null;
        }
    }
}
