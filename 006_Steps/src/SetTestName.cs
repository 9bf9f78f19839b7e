/*
 * Collects, before a start, the test name, a sub-directory under TestNameRoot, and whether to
 * reuse the last barcode. OnGetParam checks the name against file-name rules and the directory
 * against path rules. It creates the directory under the root when a root is set, and only then
 * writes back the three values.
 */
using System.Collections.Generic;
using System.IO;
using Common;

namespace Steps
{
    /// <summary>
    /// 启动前设置测试名与保存目录(在测试名根目录下)，以及是否沿用上次测试的条码
    /// </summary>
    public class SetTestName : ParamDialog
    {
        private readonly System.Windows.Forms.TextBox txtName, txtDir;
        private readonly System.Windows.Forms.CheckBox chkLastBarcode;

        public SysConfigParam sysConfig { get; set; } = new SysConfigParam();
        public string TestNameRoot { get; set; } = string.Empty;
        public string TestName { get; set; } = string.Empty;
        public string TestNameDir { get; set; } = string.Empty;
        public bool UseLastTestBarcode { get; set; }
        public List<Channel> ListAllChl { get; set; } = new List<Channel>();
        public List<Channel> ListSelChl { get; set; } = new List<Channel>();

        public SetTestName()
        {
            Text = Common.Resource.Resource.testName;
            txtName = AddText(Common.Resource.Resource.testName);
            txtDir = AddText("Dir");
            chkLastBarcode = AddCheck(Common.Resource.Resource.barcode);
        }

        protected override void OnShowParam()
        {
            txtName.Text = TestName;
            txtDir.Text = TestNameDir;
            chkLastBarcode.Checked = UseLastTestBarcode;
        }

        protected override bool OnGetParam()
        {
            string name = txtName.Text.Trim();
            string dir = txtDir.Text.Trim();
            // An empty directory passes this check, and Path.Combine then returns the root itself.
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || dir.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                System.Windows.Forms.MessageBox.Show(Common.Resource.Resource.testName);
                return false;
            }
            // Without a root nothing is created, but the name and directory are still accepted.
            if (!string.IsNullOrWhiteSpace(TestNameRoot))
            {
                // CreateDirectory does nothing if the folder already exists. If it throws, the
                // three properties below stay unchanged.
                Directory.CreateDirectory(Path.Combine(TestNameRoot, dir));
            }
            TestName = name;
            TestNameDir = dir;
            UseLastTestBarcode = chkLastBarcode.Checked;
            return true;
        }
    }
}
