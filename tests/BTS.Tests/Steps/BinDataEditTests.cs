using System.IO;
using System.Linq;
using Common;
using Steps;
using Xunit;

namespace BTS.Tests.Steps
{
    using DBC = Common.DBC;

    public class BinDataEditTests
    {
        [DisplayFact]
        public void ControlStepPageShowsItsFileWithTheStepsMessageChosen()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            DBC file = new DBC { DBCFilePath = path, CanID = 1 };
            file.messages.Add(new DBCMessage { Name = "BmsCmd", nMessage_Id = 0x18FF50E5, nFrame = 1, ReqData = "01 02" });
            file.messages.Add(new DBCMessage { Name = "BmsAck", nMessage_Id = 0x100, ReqData = "AA BB" });
            // 控制工步的 bin 数据: 文件路径与它发送的报文
            DBC step = new DBC { DBCFilePath = path };
            step.messages.Add(new DBCMessage { Name = "BmsAck", nMessage_Id = 0x100, ReqData = "AA BB" });
            try
            {
                Assert.True(XmlDBC.SaveFile(file, "1.0", (int)DBC.Type.Bin));
                using (BinDataEdit edit = new BinDataEdit(step, BinDataWnd.ShowMode.CtrlBinData))
                {
                    DBC shown = new DBC();
                    Assert.True(edit.CtrolToDbc(shown));
                    Assert.Equal(new[] { "BmsCmd", "BmsAck" }, shown.messages.Select(p => p.Name));
                    Assert.Equal(path, shown.DBCFilePath);
                    Assert.True(edit.btnOk_Click());
                    Assert.Equal(new[] { "BmsAck" }, edit.BinDbc.messages.Select(p => p.Name));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
