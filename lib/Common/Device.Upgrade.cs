/*
 * Derives the database unique number anew on each read from the DevType byte and DevID.
 */
namespace Common
{
    public partial class Device
    {
        /// <summary>
        /// 数据库中的设备唯一号
        /// </summary>
        public uint DevUid
        {
            get { return ValueValidate.MakeDevUid((byte)DevType, DevID); }
        }
    }
}
