/*
 * Provides string encryption helpers and readers of hardware identifiers taken through WMI. DES
 * encryption and decryption share one fixed key and IV held in the class and turn UTF-8 text into
 * Base64 and back. The AES helpers build their key from a string: either the class constant, or a
 * caller key first passed through the DES encryption. Every crypto method logs exceptions and
 * returns its input unchanged on failure. The hardware methods query WMI classes for BIOS,
 * baseboard, processor, disk and network adapter values, and they have no catch, so WMI errors
 * reach the caller.
 */
using Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace WpfCommon.Management
{
    /// <summary>
    /// 加解密技术
    /// </summary>
    public static class EncryptAndDecrypt
    {
        /// <summary>
        /// The DES key and IV are 8 bytes each, as DES requires; EncryptDES and DecryptDES must use
        /// the same pair for text to round-trip.
        /// </summary>
        private static readonly byte[] m_RgbKey = { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };
        private static readonly byte[] m_RgbIV = { 0x10, 0x32, 0x54, 0x76, 0x98, 0xBA, 0xDC, 0xFE };
        //加密密匙
        private static readonly string m_Key = "PLACEHOLDER_AES_KEY_32_BYTES_000";
        /// <summary>
        /// 采用des加密算法加密字符串
        /// </summary>
        public static string EncryptDES(string encryptString)
        {
            try
            {
                // A null input makes GetBytes throw, and the catch then returns that null input.
                byte[] inputData = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider dESCrypto = new DESCryptoServiceProvider();

                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, dESCrypto.CreateEncryptor(m_RgbKey, m_RgbIV), CryptoStreamMode.Write);
                cs.Write(inputData, 0, inputData.Length);
                // FlushFinalBlock writes the padded last block, and without it ms.ToArray() would
                // lack that block. With the default PKCS7 padding and 8-byte blocks, a 5-byte
                // input gives 8 bytes (12 Base64 characters) and an 8-byte input gives 16 bytes
                // (24 characters).
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
                return encryptString;
            }
        }
        /// <summary>
        /// Builds the key text for the two-argument EncryptAES by DES-encrypting the caller's key
        /// and using the Base64 result.
        /// </summary>
        private static string EncryptKey(string strKey)
        {
            return EncryptDES(strKey);
        }
        /// <summary>
        /// AES算法加密字符串
        /// </summary>
        public static string EncryptAES(string encryptStr)
        {
            try
            {
                byte[] keyArray = Encoding.UTF8.GetBytes(m_Key);
                byte[] toEncryptArray = Encoding.UTF8.GetBytes(encryptStr);

                // CBC with PKCS7 pads the input up to the next multiple of the 16-byte block: for
                // example, 20 bytes of text become 32 bytes of ciphertext, and 16 bytes become 32.
                RijndaelManaged rDel = new RijndaelManaged()
                {
                    Key = keyArray,
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7
                };

                // TransformFinalBlock encrypts the whole array in one call, so no stream is
                // needed.
                byte[] content = rDel.CreateEncryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Convert.ToBase64String(content, 0, content.Length);
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
                return encryptStr;
            }
        }
        /// <summary>
        /// AES算法加密字符串
        /// </summary>
        public static string EncryptAES(string encryptStr, string strKey)
        {
            try
            {
                // The key is the Base64 text of the DES ciphertext of strKey, and its length fixes
                // the AES key size. A strKey of 8–15 UTF-8 bytes gives 16 DES bytes and a
                // 24-character key (AES-192). A strKey of 16–23 bytes gives 24 DES bytes and a
                // 32-character key (AES-256). Shorter keys give 12 characters and longer ones 44
                // or more; the Key setter rejects these, and the catch then returns encryptStr
                // unchanged.
                byte[] keyArray = Encoding.UTF8.GetBytes(EncryptKey(strKey));
                byte[] toEncryptArray = Encoding.UTF8.GetBytes(encryptStr);

                RijndaelManaged rDel = new RijndaelManaged()
                {
                    Key = keyArray,
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7
                };

                byte[] content = rDel.CreateEncryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Convert.ToBase64String(content, 0, content.Length);
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
                return encryptStr;
            }
        }

        /// <summary>
        /// 采用des------解密字符串
        /// </summary>
        public static string DecryptDES(string activeCode)
        {
            try
            {
                // The input must be the Base64 of ciphertext made with the same DES key and IV;
                // bad Base64 or bad padding throws, and the catch returns activeCode unchanged.
                byte[] inputData = Convert.FromBase64String(activeCode);
                DESCryptoServiceProvider dESCrypto = new DESCryptoServiceProvider();

                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, dESCrypto.CreateDecryptor(m_RgbKey, m_RgbIV), CryptoStreamMode.Write);
                cs.Write(inputData, 0, inputData.Length);
                cs.FlushFinalBlock();
                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
                return activeCode;
            }
        }
        /// <summary>
        /// 解密key
        /// </summary>
        public static string DecryptKey(string strKey)
        {
            return DecryptDES(strKey);
        }
        /// <summary>
        /// 解密字符串
        /// </summary>
        public static string DecryptAES(string encryptStr, string strKey)
        {
            try
            {
                byte[] keyArray = Encoding.UTF8.GetBytes(m_Key);
                // encryptStr must be Base64, and it must decode to a whole number of 16-byte
                // blocks for CBC decryption to succeed; otherwise the catch returns encryptStr.
                byte[] toEncryptArray = Convert.FromBase64String(encryptStr);

                RijndaelManaged rDel = new RijndaelManaged()
                {
                    Key = keyArray,
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7
                };

                byte[] resultArray = rDel.CreateDecryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
                return encryptStr;
            }
        }

        /// <summary>
        /// 获取硬件SN码
        /// </summary>
        /// <returns></returns>
        public static string getDeviceSN()
        {
            string strDeviceSN = "";
            // Only the first BIOS instance is read, and the result stays empty when WMI returns no
            // instance.
            ManagementClass mc = new ManagementClass("win32_bios");
            foreach (ManagementObject mo in mc.GetInstances())
            {
                strDeviceSN = mo.Properties["SerialNumber"].Value.ToString();
                break;
            }
            return strDeviceSN;
        }

        /// <summary>
        /// 获取主板SN号，需要管理员权限
        /// </summary>
        /// <returns></returns>
        public static string getMainBoardSN()
        {
            string enclosureName = string.Empty;
            // This is a WQL query; as with the BIOS, only the first baseboard's SerialNumber is
            // kept.
            ManagementObjectSearcher mbsSearcher = new ManagementObjectSearcher("select * from Win32_baseboard");
            foreach (ManagementObject mbsObject in mbsSearcher.Get())
            {
                enclosureName = mbsObject["SerialNumber"].ToString();//SerialNumber 主板序列号
                break;
            }
            return enclosureName;
        }

        /// <summary>
        /// 获取网卡硬件地址
        /// </summary>
        /// <returns></returns>
        public static List<string> getNetworkAdapterAddr()
        {
            List<string> lstRetAddr = new List<string>();
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            foreach (ManagementObject mo in mc.GetInstances())
            {
                // Only adapters with IP enabled contribute a MacAddress, and each WMI object is
                // disposed once it has been read.
                if ((bool)mo["IPEnabled"])
                {
                    lstRetAddr.Add(mo["MacAddress"].ToString());
                }
                mo.Dispose();
            }
            return lstRetAddr;
        }

        /// <summary>
        /// 获取硬盘ID
        /// </summary>
        /// <returns></returns>
        public static List<string> getHardDiskID()
        {
            List<string> lstRetID = new List<string>();
            ManagementClass mc = new ManagementClass("Win32_DiskDrive");
            foreach (ManagementObject mo in mc.GetInstances())
            {
                // The Model value is collected for every disk, and the string cast keeps a missing
                // value as null in the list.
                lstRetID.Add((string)mo.Properties["Model"].Value);
            }
            return lstRetID;
        }

        /// <summary>
        /// 获取cpu序列号
        /// </summary>
        /// <returns></returns>
        public static string getCpuSN()
        {
            string CpuID = "";
            ManagementClass mc = new ManagementClass("Win32_Processor");
            foreach (ManagementObject mo in mc.GetInstances())
            {
                // Only the ProcessorId of the first processor is returned, even on machines with
                // several.
                CpuID = mo.Properties["ProcessorId"].Value.ToString();
                break;
            }
            return CpuID;
        }

        /// <summary>
        /// 获取本机可使用的IPv4列表
        /// </summary>
        /// <returns></returns>
        public static List<string> getLocalIP()
        {
            List<string> lstRetIp = new List<string>();

            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            foreach (ManagementObject mo in mc.GetInstances())
            {
                // An adapter is skipped when its service name, lower-cased, contains any of the
                // listed substrings; for example, "VMnetAdapter1" becomes "vmnetadapter1" and is
                // excluded.
                var serviceName = mo["ServiceName"] as string;
                if ((bool)mo["IPEnabled"]
                        && !serviceName.ToLower().Contains("vmnetadapter")
                        && !serviceName.ToLower().Contains("ppoe")
                        && !serviceName.ToLower().Contains("bthpan")
                        && !serviceName.ToLower().Contains("tapvpn")
                        && !serviceName.ToLower().Contains("ndisip")
                        && !serviceName.ToLower().Contains("sinforvnic")
                    )
                {
                    string[] arrIp = mo["IPAddress"] as string[];
                    if (arrIp != null)
                    {
                        foreach (var iptemp in arrIp)
                        {
                            if (iptemp != "0.0.0.0")
                            {
                                lstRetIp.Add(iptemp);
                            }
                        }
                    }
                    mo.Dispose();
                }
            }
            return lstRetIp;
        }
    }
}
