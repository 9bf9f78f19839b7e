/*
 * Reads back a .ndax archive so that a selected channel can continue a historical test. LoadFile
 * unzips to a new temporary folder and checks data.ndc, TestInfo.xml and Step.xml in that order.
 * It then derives the last record's raw bytes, the highest sequence number, the last step index,
 * the end time and a history channel, and publishes them only after every check passes. OnApply
 * then checks that a file was loaded and that the selected channel is idle. IsCurrSvrTest checks
 * that the test belongs to the channel's server; both read the state that LoadFile leaves behind.
 */
using System;
using System.IO;
using System.Linq;
using BTSDALib.Commons;
using Common;
using Common.Ndc;

namespace BTSDALib
{
    /// <summary>
    /// 选择历史接续: 读回一个 .ndax(data.ndc, TestInfo.xml, Step.xml), 给出接续所需的历史通道、最后一条记录、
    /// 工步和最大序号; 历史通道为所选通道的设备单元上 TestInfo 的通道号与测试号
    /// </summary>
    public class HisContinueLoading
    {
        /// <summary>
        /// 对话框显示的一项测试信息
        /// </summary>
        public class ParamItem
        {
            public enum typee
            {
                HisChl,
                StartTime,
                EndTime,
                StepIndex,
                TestGuid,
                TestID,
            }

            public typee Type { get; private set; }

            public ParamItem(typee type)
            {
                Type = type;
            }

            /// <summary>
            /// The texts come from the resource tables, except for GUID; TestID and any unlisted
            /// value fall to the default branch.
            /// </summary>
            public override string ToString()
            {
                switch (Type)
                {
                    case typee.HisChl: return Common.Resource.Resource.ChlInfo;
                    case typee.StartTime: return Common.Resource.Resource.StartTime;
                    case typee.EndTime: return Common.Resource.Resource.endTime;
                    case typee.StepIndex: return Common.Resource.Resource.stepIndex;
                    case typee.TestGuid: return "GUID";
                    default: return Common.Resource.Resource.testID;
                }
            }
        }

        /// <summary>
        /// The channel the user picked. Its server and device address are reused for HisChl, and
        /// its running state is checked in OnApply.
        /// </summary>
        private readonly Channel _chl;

        public Channel HisChl { get; private set; }
        /// <summary>
        /// 最后一条数据记录(文件中的64字节)
        /// </summary>
        public byte[] EsBuf { get; private set; }
        public NdcFile NdcLast { get; private set; }
        public Step Step { get; private set; }
        public uint MaxSeqID { get; private set; }
        public XmlTestInfo XmlTestInfoo { get; private set; }
        public string EndTime { get; private set; } = string.Empty;
        public uint StepIndex { get; private set; }
        public string TestGuid { get; private set; } = string.Empty;

        public HisContinueLoading(Channel chl)
        {
            _chl = chl;
        }

        /// <summary>
        /// 解开 .ndax 读出数据、测试信息和工步; 失败时原因在 errCode
        /// </summary>
        public void LoadFile(string path, ref string errCode)
        {
            // Cleared first so that a failed load leaves these null, and OnApply then reports a
            // missing data file instead of applying an earlier file.
            NdcLast = null;
            Step = null;
            XmlTestInfoo = null;
            // A new GUID folder on each call keeps repeated or concurrent loads from sharing
            // files.
            string dir = Path.Combine(BTS.ExePath(), "NdaData", "tmp", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                ZipHelper.UnZip(path, dir);
                var ndc = new NdcFile();
                ndc.FilePathMain = Path.Combine(dir, "data.ndc");
                // An unreadable file, or one with zero records, fails with the archive path as the
                // error; an empty list would also break the last-record lookup below.
                if (!ndc.OpenFile(true) || ndc.DataCount() == 0)
                {
                    errCode = path;
                    return;
                }
                var info = new XmlTestInfo();
                if (!info.LoadFile(Path.Combine(dir, "TestInfo.xml")))
                {
                    errCode = Common.Resource.Resource.noTestInfo;
                    return;
                }
                Step step = XmlStep.LoadStepFile(Path.Combine(dir, "Step.xml"), string.Empty);
                if (step == null)
                {
                    errCode = XmlStep.ErrCode;
                    return;
                }
                // The last record in the list is the point the continuation resumes from.
                NdcFile.DataRecord last = ndc.ListData[ndc.ListData.Count - 1];
                string lastPath = Path.Combine(dir, "last.ndc");
                // The record is written out as a one-record .ndc with the source file's version,
                // time zone and format flag, and the header is then skipped, so EsBuf holds the
                // record in the exact on-disk layout.
                NdcFile.WriteData(lastPath, ndc.RealNdcVersion, ndc.TimeZonee, ndc.Is9sFile, new[] { last });
                EsBuf = File.ReadAllBytes(lastPath).Skip(NdcFile.HeadSize).ToArray();
                // Takes the maximum over all records rather than the last record's number, so
                // out-of-order sequence numbers still give the true maximum.
                MaxSeqID = ndc.ListData.Max(r => r.SeqID);
                StepIndex = last.StepID;
                ndc.Seek(0, (uint)ndc.ListData.Count);
                // The end time is read after Seek(0, record count) and formatted to whole seconds.
                EndTime = ndc.ATime().ToString("yyyy-MM-dd HH:mm:ss");
                TestGuid = info.Guid;
                // Same server, device and unit as the picked channel, but the channel and test
                // numbers come from TestInfo, so the history may belong to another channel of the
                // same unit.
                HisChl = new Channel
                {
                    SvrIP = _chl.SvrIP,
                    DevType = _chl.DevType,
                    DevID = _chl.DevID,
                    UnitID = _chl.UnitID,
                    ChlID = info.Chl,
                    TestID = info.TestID,
                };
                // Assigned last, so these three are non-null only when every step above succeeded.
                Step = step;
                XmlTestInfoo = info;
                NdcLast = ndc;
            }
            finally
            {
                try
                {
                    // Runs after success, failure and exception alike; a failed delete is only
                    // logged, so it never hides the load result.
                    Directory.Delete(dir, true);
                }
                catch (Exception ex)
                {
                    LogFile.LogErr($"删除临时目录{dir}失败 {ex.Message}");
                }
            }
        }

        /// <summary>
        /// 文件已读入且可接续到所选通道: 通道空闲
        /// </summary>
        public bool OnApply(ref string errCode)
        {
            // Any of these being null means LoadFile has not succeeded for this object.
            if (NdcLast == null || Step == null || HisChl == null)
            {
                errCode = string.Format(Common.Resource.Resource1.empty, Common.Resource.Resource.dataFile);
                return false;
            }
            if (_chl.IsRunning)
            {
                errCode = Common.Resource.Resource.failedHisContinue;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 历史测试在通道所在服务器上: 文件带服务器 GUID 时须相同, 且服务器的测试记录里有这个测试
        /// </summary>
        public bool IsCurrSvrTest()
        {
            // An empty TestGuid skips the server check, so a file without a GUID is judged only by
            // the database lookup below. This needs HisChl, so call it only after a successful
            // load.
            if (!string.IsNullOrEmpty(TestGuid) && TestGuid != MySql.GetSvrGUID(HisChl.SvrIP))
            {
                return false;
            }
            // A start time other than DateTime.MinValue means the server's test records hold this
            // device, unit, channel and test number.
            return MySql.GetStartDateTime(HisChl.SvrIP, (byte)HisChl.DevType, HisChl.DevID, HisChl.UnitID, HisChl.ChlID, HisChl.TestID) != DateTime.MinValue;
        }
    }
}
