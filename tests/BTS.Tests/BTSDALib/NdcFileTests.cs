/*
 * Round-trip tests for the ndc data format. Files written with NdcFile.WriteData and WriteLog are
 * opened by NdcFile and read back, a zip of them opens through Ndax and is closed again, and a
 * plain text file is refused. Each test writes into its own temp folder, removed with its contents
 * on Dispose. WriteTest writes a main file, an aux file whose name ends in _3 and a log file, all
 * sharing one prefix, and the tests expect OpenFile to find the other two from the main path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BTSDALib;
using Common;
using Common.Nda;
using Common.Ndc;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace BTS.Tests.BTSDALib
{
    public class NdcFileTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public NdcFileTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        static List<NdcFile.DataRecord> Records(int count)
        {
            // Records 1 to count have AbsTime 1700000000+i, so the fifth record's time is
            // 1700000005, which the ATime check expects; voltages run from 3.21 upward in steps of
            // 0.01.
            return Enumerable.Range(1, count).Select(i => new NdcFile.DataRecord
            {
                SeqID = (uint)i, StepID = 1, Cycle = 1, TestTime = i, AbsTime = 1700000000 + i, Volt = 3.2 + i / 100.0, Curr = 1
            }).ToList();
        }

        void WriteTest(string prefix)
        {
            NdcFile.WriteData(Path.Combine(_dir, prefix + ".ndc"), NdcDefine.NdcVer.NdcVerLastest, 8, false, Records(5));
            NdcFile.WriteData(Path.Combine(_dir, prefix + "_3.ndc"), NdcDefine.NdcVer.NdcVerLastest, 8, false, Records(5));
            // The two log records differ in code, SeqID, work type and charge capacity, so each
            // curve read below can be matched to its own field.
            NdcFile.WriteLog(Path.Combine(_dir, prefix + "_log.ndc"), NdcDefine.NdcVer.NdcVerLastest, 8, false, new[]
            {
                new NdcFile.LogRecord { LogCode = 101, SeqID = 2, Time = 1700000002, WorkType = 7, CCap = 1234 },
                new NdcFile.LogRecord { LogCode = 205, SeqID = 4, Time = 1700000004, WorkType = 3, CCap = 99 },
            });
        }

        [Fact]
        public void WrittenFilesReadBackWithTheirRecordsAndLogs()
        {
            WriteTest("data");
            using (var ndc = new NdcFile { FilePathMain = Path.Combine(_dir, "data.ndc") })
            {
                Assert.True(ndc.OpenFile(true));
                Assert.Equal(5u, ndc.DataCount());
                Assert.Equal(NdcDefine.NdcVer.NdcVerLastest, ndc.RealNdcVersion);
                // The single aux entry comes from data_3.ndc, and GetAuxID on its key gives 3.
                Assert.Equal(3, AuxKey.GetAuxID(ndc.DicFullPathAux.Keys.Single()));
                // After the seek with 0 and DataCount, ATime is expected to be the fifth record's
                // time in local time.
                Assert.True(ndc.Seek(0, ndc.DataCount()));
                Assert.Equal(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(1700000005).ToLocalTime(), ndc.ATime());

                // Each CurveDatas selects one log field through its axis type; GetAllLogDataEx is
                // expected to give each one value per log record, in file order.
                var code = new CurveDatas(new CurveLineParam { AxisType = Curve.AxisType.日志编号 });
                var seq = new CurveDatas(new CurveLineParam { AxisType = Curve.AxisType.Index });
                var workType = new CurveDatas(new CurveLineParam { AxisType = Curve.AxisType.日志_工步类型 });
                var cCap = new CurveDatas(new CurveLineParam { AxisType = Curve.AxisType.日志_充电容量 });
                ndc.GetAllLogDataEx(new List<CurveDatas> { code, seq, workType, cCap });

                Assert.Equal(new[] { 101.0, 205.0 }, code.ListData);
                Assert.Equal(new[] { 2.0, 4.0 }, seq.ListData);
                // 旧格式的工步类型和容量按原始字节放在 double 里, 显示时按字节取回
                var buff = new List<byte>();
                int offset = 0;
                // The stored double is turned back into bytes and read as integers: work type 7
                // from the first log as 32 bits, and charge capacity 99 from the second as 64
                // bits.
                EncodeDecodeBase.EncodeValue(buff, workType.ListData[0], false);
                Assert.Equal(7u, EncodeDecodeBase.DecodeUInt32(buff, ref offset, false));
                buff.Clear();
                offset = 0;
                EncodeDecodeBase.EncodeValue(buff, cCap.ListData[1], false);
                Assert.Equal(99ul, EncodeDecodeBase.DecodeUInt64(buff, ref offset, false));
            }
        }

        [Fact]
        public void NdaxZipOpensAsNdcAndCloseRemovesItsTempDir()
        {
            WriteTest("data");
            string ndax = Path.Combine(_dir, "cell.ndax");
            // Every .ndc file in the folder is zipped flat under its own name. Leaving the using
            // block disposes the ZipOutputStream, which finishes the archive before Ndax opens it.
            using (var zip = new ZipOutputStream(File.Create(ndax)))
            {
                foreach (var f in Directory.GetFiles(_dir, "*.ndc"))
                {
                    global::BTSDALib.Commons.ZipHelper.ZipFile(f, zip, 4096, Path.GetFileName(f), null);
                }
            }

            string msg = string.Empty;
            // The as cast gives null if Ndax returns another file type, which the NotNull check
            // catches.
            var ndc = Ndax.OpenFile(ndax, null, ref msg) as NdcFile;
            Assert.NotNull(ndc);
            Assert.Equal(5u, ndc.DataCount(0, 0));
            Assert.Equal(2, NdcFile.ReadLogFile(ndc.FullFilePathLog).Count);
            // The main file lives in a temporary extraction folder, and CloseFile is expected to
            // delete that folder.
            string tmpDir = Path.GetDirectoryName(ndc.FullFilePathMain);
            Ndax.CloseFile(ndax, ndc);
            Assert.False(Directory.Exists(tmpDir));
        }

        [Fact]
        public void FileThatIsNoNdcDoesNotOpen()
        {
            File.WriteAllText(Path.Combine(_dir, "data.ndc"), "not a data file");
            var ndc = new NdcFile { FilePathMain = Path.Combine(_dir, "data.ndc") };
            Assert.False(ndc.OpenFile(true));
        }
    }
}
