/*
 * Asks for a new name for a step folder under the root, and whether to copy instead of rename.
 * OnShowParam remembers the incoming ProjectName so an unchanged name can be refused. OnGetParam
 * accepts only a valid, changed name whose folder does not yet exist under the root, then sets
 * Resultt and ProjectName together.
 */
using System.IO;

namespace Steps
{
    /// <summary>
    /// 工步目录的改名或复制：Resultt 为选中的操作，ProjectName 为新名字
    /// </summary>
    public class ResetStepProject : ParamDialog
    {
        public enum Result
        {
            rename,
            copy,
        }

        private readonly string _root;
        private readonly System.Windows.Forms.TextBox txtName;
        private readonly System.Windows.Forms.CheckBox chkCopy;
        /// <summary>
        /// Captured when the dialog is shown and compared with ==, so a change that only alters
        /// letter case counts as a new name.
        /// </summary>
        private string _oldName = string.Empty;

        public string ProjectName { get; set; } = string.Empty;
        public Result Resultt { get; private set; } = Result.rename;

        public ResetStepProject(string root)
        {
            // A null root becomes empty. Path.Combine then returns just the name, so the existence
            // check runs against the current directory.
            _root = root ?? string.Empty;
            Text = _root;
            txtName = AddText(Common.Resource.Resource.step);
            chkCopy = AddCheck(Common.Resource.Resource.copy);
        }

        protected override void OnShowParam()
        {
            _oldName = ProjectName;
            txtName.Text = ProjectName;
        }

        protected override bool OnGetParam()
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0 || name == _oldName || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || Directory.Exists(Path.Combine(_root, name)))
            {
                System.Windows.Forms.MessageBox.Show(name);
                return false;
            }
            // Resultt changes only after every check has passed, so a rejected entry leaves the
            // previous choice in place.
            Resultt = chkCopy.Checked ? Result.copy : Result.rename;
            ProjectName = name;
            return true;
        }
    }
}
