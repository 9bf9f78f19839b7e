namespace Upgrade
{
    //升级的版本,可在dis库中查找
    public enum ZWjVersion
    {
        /// <summary>
        /// Numbers are looked up elsewhere, so keep each value fixed. Per the comments, only 5X (4)
        /// is v8.
        /// </summary>
        ZWJ_4S_1X = 0, //v1
        ZWJ_4S_2X = 1, //v1
        ZWJ_4S_4X = 2, //v1
        ZWJ_4S_8X = 3, //v1
        ZWJ_4S_5X = 4, //v8
        ZWJ_4S_N = 10000,//不增加序列号
    }
}
