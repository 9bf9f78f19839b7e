/*
 * Reply to GET_SVR_FILE_VERSION listing server backup versions, each as raw bytes; the list starts
 * empty rather than null.
 */
using System.Collections.Generic;
using Network;

namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 服务器保存的备份版本
    /// </summary>
    public class PacketGetSvrFileVersionResp : PacketResp
    {
        public PacketGetSvrFileVersionResp(byte devType) : base(CmdDefine.GET_SVR_FILE_VERSION, devType)
        {
        }

        public List<byte[]> ListVersion { get; set; } = new List<byte[]>();
    }
}
