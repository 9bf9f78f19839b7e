/*
 * Validates the IP for a new communication box with a format check and a comparison against the
 * existing box IPs. Only a successful check creates commBoxEdit for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace WpfStep
{
    /// <summary>
    /// 添加通讯盒: 检查输入的 IP, 通过后得到新通讯盒的参数 commBoxEdit
    /// </summary>
    public class AddCommBoxService : IDisposable
    {
        /// <summary>
        /// 已有通讯盒的 IP, 新加的不能重复
        /// </summary>
        public List<string> ListCommBoxIp { get; set; } = new List<string>();

        public CommBoxParam commBoxEdit { get; private set; }

        /// <summary>
        /// IP 格式不对或已存在时返回 false, errorMes 为原因
        /// </summary>
        public bool OnOK(string ip, bool isUsr, ref string errorMes)
        {
            IPAddress address;
            // Requiring exactly four dot-separated parts rejects short forms such as "10.1", which
            // IPAddress.TryParse would otherwise accept.
            if (string.IsNullOrWhiteSpace(ip) || ip.Split('.').Length != 4 || !IPAddress.TryParse(ip, out address))
            {
                errorMes = Common.Resource.Resource.ipFormatErr;
                return false;
            }
            // Compares the text exactly as entered against the existing list.
            if (ListCommBoxIp != null && ListCommBoxIp.Contains(ip))
            {
                errorMes = string.Format(Common.Resource.Resource1.commBoxIpExist, ip);
                return false;
            }
            // A failed call leaves the previous commBoxEdit in place; only a successful call
            // replaces it.
            commBoxEdit = new CommBoxParam { BoxIP = ip, IsUsr = isUsr };
            return true;
        }

        public void Dispose()
        {
            ListCommBoxIp = null;
        }
    }
}
