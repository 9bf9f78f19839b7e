namespace Common.Version
{
    /// <summary>
    /// 服务器版本: 主版本*10000000 + 次版本*100000 + 修订号, 如 6.22.0 为 062200000, 8.0.0 为 V_800
    /// </summary>
    public enum ServerVersion : uint
    {
        ver062200000 = 62200000,
        V_800 = 80000000,
        /// <summary>
        /// 自此版本起测试的工步名、条码记在 test 表(及各历史表), 之前在 test_note、barcode_current
        /// </summary>
        STEP_NOTE_2048 = V_800,
        V_9_0 = 90000000,
    }
}
