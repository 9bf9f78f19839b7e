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

        public BTSData(string version)
        {
            Version = version;
        }

        public string FileName()
        {
            return FilePathName;
        }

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
            info.Chl = Chl.ChlID;
            info.TestID = Chl.TestID;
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
            if (bFinish)
            {
                zipStream.Finish();
            }
        }
    }
}
