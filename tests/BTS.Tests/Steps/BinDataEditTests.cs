/*
 * Tests the BinDataEdit and Rs485BinDataEdit windows on a DBC. Two cases save a file with two
 * messages, then open the window on a control step's DBC that has the same path but only the
 * second message. Chosen checks that the window shows both messages from the file and that OK
 * keeps just the step's message. A third case types a start byte into the auto-increment grid and
 * reads the length written back.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
            // The window is disposed inside the lambda, after Chosen has read its result.
            ShowsFileWithStepsMessageChosen(DBC.Type.Bin, step => { using (BinDataEdit edit = new BinDataEdit(step, BinDataWnd.ShowMode.CtrlBinData)) return Chosen(edit.CtrolToDbc, edit.btnOk_Click, () => edit.BinDbc, step.DBCFilePath); });
        }

        [DisplayFact]
        public void ControlStepRs485PageShowsItsFileWithTheStepsMessageChosen()
        {
            ShowsFileWithStepsMessageChosen(DBC.Type.Rs485Bin, step => { using (Rs485BinDataEdit edit = new Rs485BinDataEdit(step, BinDataWnd.ShowMode.CtrlBinData)) return Chosen(edit.CtrolToDbc, edit.btnOk_Click, () => edit.BinDbc, step.DBCFilePath); });
        }

        [DisplayFact]
        public void StartBytePastTheFrameCutsTheIncrementLengthToZero()
        {
            DBC dbc = new DBC();
            dbc.messages.Add(new DBCMessage { Name = "BmsCmd", nMessage_Id = 0x100, ReqData = "01 02" });
            dbc.messages[0].ListDataAdd.Add(new DBCDataAdd { Add = true, StartByte = "0", Len = "2" });
            using (BinDataEdit edit = new BinDataEdit(dbc, BinDataWnd.ShowMode.Normal))
            {
                edit.Show();
                // The grid is private and is reached by the field name dataGridViewAutoAdd, so
                // renaming that field breaks this test.
                DataGridView grid = (DataGridView)typeof(BinDataEdit).GetField("dataGridViewAutoAdd", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(edit);
                // 8 字节的 CAN 帧上起始字节 9: 自增长度截到 0, 不为负
                grid.CurrentCell = grid.Rows[0].Cells["colAddStart"];
                // BeginEdit runs only if the cell is not already in edit mode.
                Assert.True(grid.IsCurrentCellInEditMode || grid.BeginEdit(false));
                grid.EditingControl.Text = "9";
                Assert.True(grid.EndEdit());
                DBC shown = new DBC();
                Assert.True(edit.CtrolToDbc(shown, false));
                // The length was 2 at start byte 0; start 9 leaves no bytes, so it reads "0".
                Assert.Equal("0", shown.messages[0].ListDataAdd[0].Len);
            }
        }

        private static void ShowsFileWithStepsMessageChosen(DBC.Type type, Func<DBC, string[]> open)
        {
            // A random name in the temp folder keeps runs apart; the file is deleted in finally.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            DBC file = new DBC { DBCFilePath = path, CanID = 1 };
            file.messages.Add(new DBCMessage { Name = "BmsCmd", nMessage_Id = 0x18FF50E5, nFrame = 1, ReqData = "01 02" });
            file.messages.Add(new DBCMessage { Name = "BmsAck", nMessage_Id = 0x100, ReqData = "AA BB" });
            // 控制工步的 bin 数据: 文件路径与它发送的报文
            DBC step = new DBC { DBCFilePath = path };
            step.messages.Add(new DBCMessage { Name = "BmsAck", nMessage_Id = 0x100, ReqData = "AA BB" });
            try
            {
                // The DBC.Type goes in as an int, so each window gets a file of its own kind.
                Assert.True(XmlDBC.SaveFile(file, "1.0", (int)type));
                Assert.Equal(new[] { "BmsAck" }, open(step));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// 窗口显示的文件中的报文, 然后确定时选中的报文
        /// </summary>
        private static string[] Chosen(Func<DBC, bool, bool> ctrolToDbc, Func<bool> ok, Func<DBC> result, string path)
        {
            DBC shown = new DBC();
            // Copies the window's controls into a new DBC, so what the window shows can be checked
            // before OK.
            Assert.True(ctrolToDbc(shown, false));
            Assert.Equal(new[] { "BmsCmd", "BmsAck" }, shown.messages.Select(p => p.Name));
            Assert.Equal(path, shown.DBCFilePath);
            Assert.True(ok());
            // The names of BinDbc's messages after OK.
            return result().messages.Select(p => p.Name).ToArray();
        }
    }
}
