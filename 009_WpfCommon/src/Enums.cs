namespace WpfCommon
{
    /// <summary>
    /// 设备树节点类型
    /// </summary>
    public enum DeviceTreeNodeType
    {
        /// <summary>
        /// 服务端
        /// </summary>
        Server,
        /// <summary>
        /// 设备组
        /// </summary>
        DevGroup,
        /// <summary>
        /// 设备
        /// </summary>
        Device,
        /// <summary>
        /// 中位机列表里的一台中位机
        /// </summary>
        Common
    }

    /// <summary>
    /// 设备树节点状态
    /// </summary>
    public enum DeviceTreeNodeStatusType
    {
        /// <summary>
        /// 在线
        /// </summary>
        SvrOnline,
        /// <summary>
        /// 离线
        /// </summary>
        SvrOffline,
        /// <summary>
        /// 故障
        /// </summary>
        SvrWarning,
        /// <summary>
        /// 服务器未授权
        /// </summary>
        UnLicense,
        /// <summary>
        /// 设备在线
        /// </summary>
        DevOnline,
        /// <summary>
        /// 设备离线
        /// </summary>
        DevOffline,
        /// <summary>
        /// 空闲
        /// </summary>
        Idle,
        /// <summary>
        /// 完成
        /// </summary>
        Completed,
        /// <summary>
        /// 运行
        /// </summary>
        Running,
        /// <summary>
        /// 停止
        /// </summary>
        Stoped,
        /// <summary>
        /// 保护
        /// </summary>
        Protected,
        /// <summary>
        /// 故障
        /// </summary>
        Warning,
        /// <summary>
        /// 禁用
        /// </summary>
        Forbidden,
        /// <summary>
        /// 中位机列表: 未选中
        /// </summary>
        Normal,
        /// <summary>
        /// 中位机列表: 选中
        /// </summary>
        Select
    }


    /// <summary>
    /// 系统菜单类型
    /// </summary>
    public enum SystemMenuType
    {
        /// <summary>
        /// 系统设置
        /// </summary>
        SysSetting,
        /// <summary>
        /// 打印设置
        /// </summary>
        PrtSetting,
        /// <summary>
        /// 工步编辑
        /// </summary>
        FlowSetting,
        /// <summary>
        /// 帮助
        /// </summary>
        Help,
        /// <summary>
        /// 关于我们
        /// </summary>
        AboutUs,
        /// <summary>
        /// 软件注册
        /// </summary>
        Register,
        /// <summary>
        /// 检查更新
        /// </summary>
        CheckVersion
    }

    /// <summary>
    /// 工具菜单类型
    /// </summary>
    public enum ToolMenuType
    {
        /// <summary>
        /// 打开Nda数据
        /// </summary>
        BTSDA,
        /// <summary>
        /// 打开新窗口查看Nda数据
        /// </summary>
        BTSDAEx,
        /// <summary>
        /// 机器设备列表
        /// </summary>
        MMachineList,
        /// <summary>
        /// 数据库管理
        /// </summary>
        DelHisData,
        /// <summary>
        /// 通道校准
        /// </summary>
        Calibration,
        /// <summary>
        /// 下载日志
        /// </summary>
        LogDownload,
        /// <summary>
        /// 工步编辑
        /// </summary>
        SetpEditor
    }

    /// <summary>
    /// 工步编辑页面展示类型
    /// </summary>
    public enum StepEditerViewType
    {
        /// <summary>
        /// 直接弹出
        /// </summary>
        Start,
        /// <summary>
        /// 工步复制
        /// </summary>
        StepCopy,
        /// <summary>
        /// 工步备份
        /// </summary>
        StepReset,
        /// <summary>
        /// 仅显示不编辑
        /// </summary>
        ShowInfo,
        /// <summary>
        /// 添加子工步
        /// </summary>
        SubStep,
        Query,
        ManualEntry,
        NonInstance,
        FlowChart,
        StepResultLookUp
    }

    /// <summary>
    /// 工步条件行的类别; 同一工步下的条件按此顺序排列: 一般条件, DBC 条件, SMBUS 条件
    /// </summary>
    public enum StepIfItemType
    {
        None,
        If,
        DbcIf,
        SmbusIf
    }

    /// <summary>
    /// 工步展示界面类型
    /// </summary>
    public enum StepViewType
    {
        /// <summary>
        /// 表格类型
        /// </summary>
        Form,
        /// <summary>
        /// 流程图
        /// </summary>
        Flowchart,
        /// <summary>
        /// 以下是工步表的显示方式(标准、多条件...), 不是窗口的视图; 窗口只记下表格或流程图
        /// </summary>
        Standard,
        MultiStep,
        Normal,
        StartEnd,
        /// <summary>
        /// Count is not a view; it follows the last member.
        /// </summary>
        Count
    }

    /// <summary>
    /// 提示类型
    /// </summary>
    public enum TipOperationType
    {
        /// <summary>
        /// 直接操作
        /// </summary>
        NoTip,
        /// <summary>
        /// 显示确认框
        /// </summary>
        Tip,
        /// <summary>
        /// 禁用操作
        /// </summary>
        Forbit,
        /// <summary>
        /// 需要输入密码
        /// </summary>
        Pwd,
        KeepInfusion,
        Ignore,
        Swith,
        Cancel,
        Force
    }

    /// <summary>
    /// 消防预警类型
    /// </summary>
    public enum BeepWarningType
    {
        /// <summary>
        /// 报警时停止当前未执行的通道; 0-3 为保存在配置中的报警停止方式
        /// </summary>
        StopWithCurrentUnExecute,
        /// <summary>
        /// 停止所有未执行的通道
        /// </summary>
        StopWithAllUnExecute,
        /// <summary>
        /// 停止所有通道
        /// </summary>
        StopWithAllExecute,
        /// <summary>
        /// 不停止
        /// </summary>
        NoStop,
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 声光报警
        /// </summary>
        VoiceAndLight,
        /// <summary>
        /// 光报警
        /// </summary>
        LightOnly,
        /// <summary>
        /// 声报警
        /// </summary>
        VoiceOnly
    }

    /// <summary>
    /// 自动备份操作类型
    /// </summary>
    public enum AutoBackStartType
    {
        /// <summary>
        /// 仅点击添加 当前通道备份
        /// </summary>
        AddCurrChl,
        /// <summary>
        /// 备份配置添加 结合 服务器通道服务端备份
        /// </summary>
        AddWithServer,
        /// <summary>
        /// 点击 信息 修改备份配置
        /// </summary>
        Modify,
        /// <summary>
        /// 设备树信息展示
        /// </summary>
        ShowInfo
    }

    /// <summary>
    /// DA窗款界面展示类型
    /// </summary>
    public enum DAPageType
    {
        /// <summary>
        /// 显示Nda数据
        /// </summary>
        DA_Data,
        /// <summary>
        /// 显示多条曲线对比
        /// </summary>
        CurveCompare
    }

    /// <summary>
    /// 高级管理的检测报告打印模式
    /// </summary>
    public enum AdvancedPrtType
    {
        /// <summary>
        /// None is 0, the default value, so an unset print mode means no detection report is
        /// printed.
        /// </summary>
        None,
        /// <summary>
        /// 化成检测报告
        /// </summary>
        Formation,
        /// <summary>
        /// 容量检测报告
        /// </summary>
        Cap,
        /// <summary>
        /// 单工步启动时不检查高级保护
        /// </summary>
        DontAdvancedPrt,
        /// <summary>
        /// 提示
        /// </summary>
        AdvancedPrtPromption,
        /// <summary>
        /// 控制
        /// </summary>
        ControlPrt
    }

    /// <summary>
    /// 循环模式
    /// </summary>
    public enum CycleMode
    {
        /// <summary>
        /// Normal is 0 and is the default for an uninitialised cycle mode. Members have implicit
        /// values, so inserting or reordering changes any stored numbers.
        /// </summary>
        Normal,
        CC_DC,
        DC_CC,
        StepRange
    }

    /// <summary>
    /// 显示项大小类型
    /// </summary>
    public enum DisplayItemType
    {
        /// <summary>
        /// The values run from Large at 0 to List at 3; List is a list layout rather than a smaller
        /// tile size.
        /// </summary>
        Large,
        Middle,
        Small,
        List,
        DisplayItemType_Card,
        DisplayItemType_Detail,
        DisplayItemType_List_Detail
    }

    /// <summary>
    /// Nda另存文件名类型
    /// </summary>
    public enum SaveAsNdaType
    {
        /// <summary>
        /// The choice picks which field names a saved Nda file. Custom is last, at 4, so any new
        /// field source inserted above it shifts its stored value.
        /// </summary>
        TestID,
        Barcode,
        Remark,
        StepFileName,
        Custom
    }

    /// <summary>
    /// 查询界面类型
    /// </summary>
    public enum SearchViewType
    {
        /// <summary>
        /// History is 0 and is the default query page.
        /// </summary>
        History,
        Log
    }

    /// <summary>
    /// 系统配置类型
    /// </summary>
    public enum SysConfigType
    {
        /// <summary>
        /// None is 0, the default, so an unset value selects no settings page. Each later member
        /// names one page, from Base at 1 to BarCode at 8.
        /// </summary>
        None,
        Base,
        UnitSetting,
        Step,
        Channel,
        DataManage,
        DA,
        Beep,
        BarCode
    }

    /// <summary>
    /// 窗口启动类型
    /// </summary>
    public enum WinStartType
    {
        /// <summary>
        /// BTS_Client is 0, so the default start type is the main client rather than the
        /// data-analysis window.
        /// </summary>
        BTS_Client,
        BTS_DA,
        /// <summary>
        /// 窗体的打开方式
        /// </summary>
        Normal,
        NotStart,
        Alone,
        Modal,
        New,
        Father,
        EidtParam,
        UChart265
    }

}
