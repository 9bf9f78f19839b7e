/*
 * Describes one set of test data by its file path and, when it came from a channel, that channel.
 * It also tracks a save-as download: setting SaveAsStatuss or SaveAsProgress stores the value and
 * raises the matching event at once, and OnDownloadNdcSuccess raises the completion event.
 * SaveTestInfoFromService adds the channel and test IDs as a TestInfo.xml entry to a zip being
 * written.
 */
using System;
using System.IO;
using Common;
using ICSharpCode.SharpZipLib.Zip;

namespace BTSDALib
{
    /// <summary>
    /// 一份测试数据: 数据文件路径, 以及从通道打开时的通道
    /// </summary>
    public class BTSData : ITestInfo
    {
        public string Version { get; private set; }

        public string FilePathName { get; set; }

        public Channel Chl { get; set; }

        /// <summary>
        /// 另存(下载)的状态
        /// </summary>
        public enum SaveAsStatus
        {
            Waiting,
            RunningBts,
            Stopped,
            Completed,
            Errored,
        }

        /// <summary>
        /// 另存到的文件, 是否另存为 Excel
        /// </summary>
        public string SaveAsPath { get; set; }
        public bool SaveAsExcel { get; set; }

        /// <summary>
        /// 状态、进度(0~100)改变时通知; .ndc 数据下载完成时通知
        /// </summary>
        public event EventHandler ResetStatus;
        public event EventHandler ResetProgress;
        public event EventHandler DownloadNdcSuccess;

        private SaveAsStatus _saveAsStatus = SaveAsStatus.Waiting;
        public SaveAsStatus SaveAsStatuss
        {
            get { return _saveAsStatus; }
            // The event fires on every set, even when the value is unchanged, and runs on the
            // setter's thread, so handlers that touch UI must marshal themselves.
            set
            {
                _saveAsStatus = value;
                ResetStatus?.Invoke(this, EventArgs.Empty);
            }
        }

        private double _saveAsProgress;
        public double SaveAsProgress
        {
            get { return _saveAsProgress; }
            set
            {
                _saveAsProgress = value;
                ResetProgress?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 数据已下载到 SaveAsPath
        /// </summary>
        public void OnDownloadNdcSuccess()
        {
            DownloadNdcSuccess?.Invoke(this, EventArgs.Empty);
        }

        public BTSData(string version)
        {
            Version = version;
        }

        public string FileName()
        {
            return FilePathName;
        }

        /// <summary>
        /// FileName and NdaFilePath both return the same full path stored in FilePathName.
        /// </summary>
        public string NdaFilePath()
        {
            return FilePathName;
        }

        public Channel GetChl()
        {
            return Chl;
        }

        public void SaveTestInfoFromService(ZipOutputStream zipStream, bool bFinish)
        {
            var info = new XmlTestInfo();
            // Chl must be set here, otherwise the dereference throws NullReferenceException before
            // anything is written.
            info.Chl = Chl.ChlID;
            info.TestID = Chl.TestID;
            // XmlTestInfo saves to a file path, so the data goes through a temporary file whose
            // bytes become the entry. The finally block deletes that file even when writing the
            // entry fails.
            string tmp = Path.GetTempFileName();
            try
            {
                info.Save(tmp);
                zipStream.PutNextEntry(new ZipEntry("TestInfo.xml") { DateTime = DateTime.Now });
                var buf = File.ReadAllBytes(tmp);
                zipStream.Write(buf, 0, buf.Length);
                zipStream.CloseEntry();
            }
            finally
            {
                File.Delete(tmp);
            }
            // Finish writes the zip's central directory, and no entries can be added afterwards.
            // Pass true only with the last entry.
            if (bFinish)
            {
                zipStream.Finish();
            }
        }
    }
}
