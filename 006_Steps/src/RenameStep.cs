/*
 * Asks for a new step file name. The name is accepted only if, after trimming, it is not empty,
 * contains no character from Path.GetInvalidFileNameChars and is not already in
 * ListExistStepFileName. On success StepName holds the trimmed name.
 */
using System.Collections.Generic;
using System.IO;

namespace Steps
{
    /// <summary>
    /// 工步文件改名：新名字不能为空、不能有非法字符、不能与已有的文件重名
    /// </summary>
    public class RenameStep : ParamDialog
    {
        private readonly System.Windows.Forms.TextBox txtName;

        public string StepName { get; set; } = string.Empty;
        public List<string> ListExistStepFileName { get; set; } = new List<string>();

        public RenameStep()
        {
            Text = Common.Resource.Resource.step;
            txtName = AddText(Common.Resource.Resource.step);
        }

        protected override void OnShowParam()
        {
            txtName.Text = StepName;
        }

        protected override bool OnGetParam()
        {
            string name = txtName.Text.Trim();
            // List.Contains compares exactly, so with "Test" in the list "test" still passes. An
            // unchanged name that is in the list is rejected.
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || ListExistStepFileName.Contains(name))
            {
                // The message shows the rejected name itself, which is empty when the box was
                // blank.
                System.Windows.Forms.MessageBox.Show(name);
                return false;
            }
            StepName = name;
            return true;
        }
    }
}
