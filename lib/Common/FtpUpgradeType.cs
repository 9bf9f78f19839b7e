/*
 * Byte-sized codes 0 to 5, in declaration order, that identify what a file sent over TFTP is for.
 */
namespace Common
{
    /// <summary>
    /// 通过TFTP升级时告诉中位机的文件用途
    /// </summary>
    public class FtpUpgradeType
    {
        public enum UpgradeType : byte
        {
            ZWJ = 0,
            Ash1Set,
            Ash2UpZwj,
            Ash2UpZwjTo4X,
            ToolSetZwj,
            _4ZwjRecover,
        }
    }
}
