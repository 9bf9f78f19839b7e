/*
 * Asks for the name of a new step folder under the given root and accepts it only if it is a
 * usable, unused folder name. The root also serves as the dialog title.
 */
using System.IO;

namespace Steps
{
    /// <summary>
    /// 在工步根目录下新建工步目录：名字不能为空、不能有非法字符、不能已存在
    /// </summary>
    public class CreateStepProject : ParamDialog
    {
        private readonly string _root;
        private readonly System.Windows.Forms.TextBox txtName;

        public string ProjectName { get; private set; } = string.Empty;

        public CreateStepProject(string root)
        {
            _root = root ?? string.Empty;
            Text = _root;
            txtName = AddText(Common.Resource.Resource.step);
        }

        protected override bool OnGetParam()
        {
            string name = txtName.Text.Trim();
            // The dialog refuses blank names, names with characters not allowed in file names, and
            // names already used under the root, and shows the refused name.
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || Directory.Exists(Path.Combine(_root, name)))
            {
                System.Windows.Forms.MessageBox.Show(name);
                return false;
            }
            ProjectName = name;
            return true;
        }
    }
}
