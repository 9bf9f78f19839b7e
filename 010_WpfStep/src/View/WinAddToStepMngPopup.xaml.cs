/*
 * Shows a popup that collects a step name and a target group, and closes with an accepted result
 * once the user confirms. The window binds to itself. OkCmd can only run when a name is entered
 * and a group is selected. If a file with that name already exists in the group's folder, it asks
 * before overwriting. The caller reads StepName and SelectedGroup after the dialog returns true.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Generic ;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Common;
using Infrastructure.Core;
using Newtonsoft.Json;
using System.IO;
using WpfControl.Controls;
using WpfCommon.Models.Step;
using Common.Resource;
using WpfControl.Global;
using WpfControl.Utils;

namespace WpfStep.View
{
    /// <summary>
    /// AddToStepMngPopup.xaml 的交互逻辑  添加至步骤管理
    /// </summary>
	public partial class WinAddToStepMngPopup : WindowPopup, INotifyPropertyChanged
    {
		public event PropertyChangedEventHandler PropertyChanged;

		#region property

		public List<StepModel> GroupList { get; set; }

		public StepModel SelectedGroup { get; set; } = null;

		public string StepName { get; set; }

		public string FileExtension { get; set; } = StepModel.FileExtension;

		#endregion

		#region constructor

		/// <summary>
		/// When isStart is true, the assistant button's caption becomes the localized skip text
		/// instead of its XAML default.
		/// </summary>
		public WinAddToStepMngPopup(bool isStart)
        {
			InitializeComponent();
        if (isStart)
        {
            assistantBtn.Content = Common.Resource.Resource.skip;
        }
        // Setting the window as its own DataContext lets the XAML bind directly to GroupList,
        // SelectedGroup, StepName and OkCmd.
        this.DataContext = this;
        }
		#endregion constructor

		#region functions

		public ICommand OkCmd
		{
			get
			{
				// Each read of OkCmd builds a new RelayCommand: the first delegate runs on OK, and
				// the second decides whether OK is enabled.
				return new RelayCommand(
				() =>
				{
					// Target path is the group's FullPath joined with the name plus the extension,
					// so folder "A" and name "s1" give "A\s1" followed by FileExtension.
					if (File.Exists(Path.Combine(SelectedGroup.FullPath, StepName + FileExtension)))
					{
						if (MessageBoxEx.Show(string.Format(Resource1.ExistOverWrite, Common.Resource.Resource.stepFileName + "【" + StepName + "】"), Common.Resource.Resource.ask, this, MessageBoxButton.YesNo, MessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
						{
							return;
						}
					}

					// A true DialogResult is what the caller of ShowDialog sees as acceptance;
					// answering anything but Yes above returns first and leaves the dialog open.
					this.DialogResult = true;
					this.Close();
				},
				() =>
				{
					// This guard also keeps SelectedGroup non-null before the execute delegate
					// dereferences its FullPath.
					if (string.IsNullOrWhiteSpace(StepName))
						return false;

					if (SelectedGroup == null)
						return false;

					return true;
				});
			}
		}
		#endregion functions
	}
}
