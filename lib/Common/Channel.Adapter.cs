namespace Common
{
    public partial class Channel
    {
        /// <summary>
        /// 设备唯一号(数据库 dev_uid)
        /// </summary>
        public uint DevUid
        {
            get { return ValueValidate.MakeDevUid((byte)DevType, DevID); }
        }
    }
}
