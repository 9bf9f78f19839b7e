using System;
using System.Collections.Generic;

namespace WpfCommon.Helpers
{
    /// <summary>
    /// Each field holds the lookup key for one piece of interface text; changing a string value
    /// changes which text is found, so edit the value and the language resources together. The
    /// fields are static but not readonly, so any code can reassign one at runtime and every later
    /// lookup follows the new value. Several fields share one key and so always show the same text:
    /// ChlDisplaySetting and displaySetting use "displaySetting"; FontSize and fontSize use
    /// "fontSize" (C# treats these as separate names only because of case); AuxChl and auxChl use
    /// "auxChl"; currRange and CurrentRange use "currRange"; stepType and StepType use "stepType";
    /// error and Error use "error"; ExportReport and exportReport use "exportReport". Some field
    /// names do not match their key, such as IconWidth with "IconSize" and FanState with
    /// "panStatus". Search by the key string, not the field name, when tracing where a text is
    /// used.
    /// </summary>
    public static class LangKeys
    {
        /// <summary>
        /// 开发者模式左侧设备列表
        /// </summary>
        public static string DevTreeList = "devList";

        /// <summary>
        /// 搜索提示
        /// </summary>
        public static string SearchTip = "searchTip";
        /// <summary>
        /// 系统设置
        /// </summary>
        public static string SysSetting = "sysSet";
        /// <summary>
        /// 工具
        /// </summary>
        public static string Tools = "tools";
        /// <summary>
        /// 下载日志
        /// </summary>
        public static string DownloadLog = "downloadLog";
        /// <summary>
        /// 测试步骤搭建
        /// </summary>
        public static string StepBuilder = "buildTest";

        /// <summary>
        /// 设备维护列表
        /// </summary>
        public static string ZwjList = "zwjList";
        /// <summary>
        /// 删除自定义通道记录
        /// </summary>
        public static string DelHisData = "delHisData";

        /// <summary>
        /// 校准
        /// </summary>
        public static string Cali = "cali";
        /// <summary>
        /// 语言
        /// </summary>
        public static string Language = "language";

        /// <summary>
        /// 帮助
        /// </summary>
        public static string Help = "help";
        /// <summary>
        /// 查看帮助
        /// </summary>
        public static string ViewHelp = "viewHelp";
        /// <summary>
        /// 关于...
        /// </summary>
        public static string About = "aboutBTS";

        /// <summary>
        /// 检查更新
        /// </summary>
        public static string CheckVersion = "checkVersion";

        /// <summary>
        /// 图标大小
        /// </summary>
        public static string IconWidth = "IconSize";
        /// <summary>
        /// 文字大小
        /// </summary>
        public static string FontSize = "fontSize";
        /// <summary>
        /// 通道显示设置
        /// </summary>
        public static string ChlDisplaySetting = "displaySetting";
        /// <summary>
        /// 主通道
        /// </summary>
        public static string MainChl = "mainChl";
        /// <summary>
        /// 主通道-空闲状态
        /// </summary>
        public static string MainChlIdle = "mainFinishStatus";

        /// <summary>
        /// 停止&打印
        /// </summary>
        public static string StopAndPrt = "StopAndPrt";
        /// <summary>
        /// 辅助通道
        /// </summary>
        public static string AuxChl = "auxChl";

        /// <summary>
        /// 不显示
        /// </summary>
        public static string Hide = "hide";
        /// <summary>
        /// 暂停计时提示语
        /// </summary>
        public static string MainChlTip = "SuspendedTipMsg";

        /// <summary>
        /// 大图标
        /// </summary>
        public static string LargeIcon = "largeIcon";
        /// <summary>
        /// 中图标
        /// </summary>
        public static string MiddleIcon = "middleIcon";
        /// <summary>
        /// 小图标
        /// </summary>
        public static string SmallIcon = "smallIcon";
        /// <summary>
        /// 列表
        /// </summary>
        public static string List = "list";

        /// <summary>
        /// 下载管理
        /// </summary>
        public static string DownloadManager = "downloadManager";

        /// <summary>
        /// 自动备份
        /// </summary>
        public static string AutoBackup = "autoBackup";
        /// <summary>
        /// 蜂鸣状态
        /// </summary>
        public static string BeepState = "beep";
        /// <summary>
        /// 风扇状态
        /// </summary>
        public static string FanState = "panStatus";
        /// <summary>
        /// 提示
        /// </summary>
        public static string Notive = "message";
        /// <summary>
        /// 是
        /// </summary>
        public static string Yes = "yes";
        /// <summary>
        /// 否
        /// </summary>
        public static string No = "no";
        /// <summary>
        /// 取消
        /// </summary>
        public static string Cancel = "cancel";
        /// <summary>
        /// 确定
        /// </summary>
        public static string OK = "ok";

        /// <summary>
        /// 步骤管理
        /// </summary>
        public static string StepConfig = "stepManager";
        /// <summary>
        /// 未发现测试步骤
        /// </summary>
        public static string noResultFound = "noResultFound";
        /// <summary>
        /// 基础设置
        /// </summary>
        public static string basicSetting = "basicSetting";
        /// <summary>
        /// 通用
        /// </summary>
        public static string general = "general";
        /// <summary>
        /// 启动模式
        /// </summary>
        public static string startMode = "startMode";
        /// <summary>
        /// 启动模式设置之后，需要重启应用程序
        /// </summary>
        public static string startModeChanged2 = "startModeChanged2";

        /// <summary>
        /// 主题
        /// </summary>
        public static string theme = "theme";
        /// <summary>
        /// 导入
        /// </summary>
        public static string import = "import";
        /// <summary>
        /// 通道设置
        /// </summary>
        public static string chlSet = "chlSet";
        /// <summary>
        /// 通道颜色
        /// </summary>
        public static string chlColor = "chlColor";
        /// <summary>
        /// 恢复默认状态及颜色
        /// </summary>
        public static string RestDefault = "RestDefault";

        /// <summary>
        /// 是否允许在通道视图界面修改颜色和状态
        /// </summary>
        public static string allowModifyInChlView= "allowModifyInChlView";
        /// <summary>
        /// 选择
        /// </summary>
        public static string select = "select";
        /// <summary>
        /// 通道状态
        /// </summary>
        public static string chlStatus = "chlStatus";
        /// <summary>
        /// 前景色
        /// </summary>
        public static string foreColor = "foreColor";
        /// <summary>
        /// 背景色
        /// </summary>
        public static string backupColor= "backupColor";
        /// <summary>
        /// 还原
        /// </summary>
        public static string restore = "restore";
        /// <summary>
        /// 通道操作
        /// </summary>
        public static string chlOperation = "chlOperation";
        /// <summary>
        /// 操作名称
        /// </summary>
        public static string operationName = "operationName";
        /// <summary>
        /// 快捷键
        /// </summary>
        public static string shortCutKey = "shortCutKey";

        /// <summary>
        /// 数据管理
        /// </summary>
        public static string dataManagement = "dataManagement";
        /// <summary>
        /// 数据导出
        /// </summary>
        public static string DataExport = "DataExport";
        /// <summary>
        /// 自定义报表设置
        /// </summary>
        public static string customReportSet = "customReportSet";
        /// <summary>
        /// 编辑导出
        /// </summary>
        public static string editExport = "editExport";
        /// <summary>
        /// 自定义报表
        /// </summary>
        public static string customRpt = "customRpt";
        /// <summary>
        /// 导出辅助数据
        /// </summary>
        public static string exportAuxData = "exportAuxData";
        /// <summary>
        /// 主辅通道数据合并导出
        /// </summary>
        public static string mainAuxMerge = "mainAuxMerge";
        /// <summary>
        /// 参数设置
        /// </summary>
        public static string paramSet = "paramSet";
        /// <summary>
        /// 循环层
        /// </summary>
        public static string cycleLayer = "cycleLayer";
        /// <summary>
        /// 工步层
        /// </summary>
        public static string stepLayer = "stepLayer";
        /// <summary>
        /// 记录层
        /// </summary>
        public static string recordLayer = "recordLayer";
        /// <summary>
        /// 全选
        /// </summary>
        public static string selectAll = "selectAll";

        /// <summary>
        /// 显示设置
        /// </summary>
        public static string displaySetting = "displaySetting";
        /// <summary>
        /// 字体程度
        /// </summary>
        public static string fontProgram = "fontProgram";
        /// <summary>
        /// 字号
        /// </summary>
        public static string fontSize = "fontSize";

        /// <summary>
        /// 显示循环范围
        /// </summary>
        public static string showCycleRange = "showCycleRange";
        /// <summary>
        /// 全部
        /// </summary>
        public static string All = "All";
        /// <summary>
        /// 件
        /// </summary>
        public static string piece = "piece";

        /// <summary>
        /// 日志程度
        /// </summary>
        public static string logProgram = "logProgram";
        /// <summary>
        /// 记录
        /// </summary>
        public static string Rec = "Rec";
        /// <summary>
        /// 提示
        /// </summary>
        public static string tip = "tip";
        /// <summary>
        /// 警告
        /// </summary>
        public static string warning = "warning";
        /// <summary>
        /// 错误
        /// </summary>
        public static string error = "error";
        /// <summary>
        /// 日志精度
        /// </summary>
        public static string logLightProgram = "logLightProgram";
        /// <summary>
        /// 启动累计容量
        /// </summary>
        public static string enableCapAccumulation = "enableCapAccumulation";

        /// <summary>
        /// 工步设置
        /// </summary>
        public static string stepsetting = "stepsetting";
        /// <summary>
        /// 默认设置
        /// </summary>
        public static string defaultSet = "defaultSet";
        /// <summary>
        /// 自动记录点数
        /// </summary>
        public static string zeroRecord = "zeroRecord";
        /// <summary>
        /// 容量倍率
        /// </summary>
        public static string capMult = "capMult";
        /// <summary>
        /// 步序名义比容量
        /// </summary>
        public static string NominalSpecificCap = "NominalSpecificCap";

        /// <summary>
        /// 显示视图设置
        /// </summary>
        public static string displayViewSet = "displayViewSet";
        /// <summary>
        /// 当前量程
        /// </summary>
        public static string currRange = "currRange";
        /// <summary>
        /// 辅助通道
        /// </summary>
        public static string auxChl = "auxChl";
        /// <summary>
        /// 温度盒
        /// </summary>
        public static string tempBox = "tempBox";
        /// <summary>
        /// 平台电压
        /// </summary>
        public static string platVolt = "platVolt";
        /// <summary>
        /// 默认步序类型
        /// </summary>
        public static string stepType = "stepType";
        /// <summary>
        /// 自定义
        /// </summary>
        public static string customName = "customName";
        /// <summary>
        /// 默认记录时间
        /// </summary>
        public static string defaultRecordTime = "defaultRecordTime";
        /// <summary>
        /// 设置最小记录时间
        /// </summary>
        public static string minRecordTime = "minRecordTime";
        /// <summary>
        /// 打印范围
        /// </summary>
        public static string prtRange = "prtRange";
        /// <summary>
        /// 全局打印设置
        /// </summary>
        public static string globalPrtSet = "globalPrtSet";
        /// <summary>
        /// 单机启动显示模式
        /// </summary>
        public static string singleStartShowMode = "singleStartShowMode";
        /// <summary>
        /// 显示当前通道
        /// </summary>
        public static string singleStartShowCurrChl = "singleStartShowCurrChl";
        /// <summary>
        /// 显示当前计算机
        /// </summary>
        public static string singleStartShowCurrComputer = "singleStartShowCurrComputer";

        /// <summary>
        /// 放大倍数
        /// </summary>
        public static string MagnificationValue = "MagnificationValue";

        /// <summary>
        /// 单位设置
        /// </summary>
        public static string unitSet = "unitSet";
        /// <summary>
        /// 单位方案
        /// </summary>
        public static string unitScheme = "unitScheme";
        /// <summary>
        /// 以A为单位
        /// </summary>
        public static string baseOnA = "baseOnA";
        /// <summary>
        /// 以mA为单位
        /// </summary>
        public static string baseOnmA = "baseOnmA";
        /// <summary>
        /// 以μA为单位
        /// </summary>
        public static string baseOnμA = "baseOnμA";
        /// <summary>
        /// 电流
        /// </summary>
        public static string curr = "curr";
        /// <summary>
        /// 电压
        /// </summary>
        public static string volt = "volt";
        /// <summary>
        /// 容量
        /// </summary>
        public static string cap = "cap";
        /// <summary>
        /// 功能
        /// </summary>
        public static string eng = "eng";
        /// <summary>
        /// 功率
        /// </summary>
        public static string pow = "pow";
        /// <summary>
        /// 步序编辑时间
        /// </summary>
        public static string stepEditTime = "stepEditTime";
        /// <summary>
        /// 单位
        /// </summary>
        public static string unit = "unit";
        /// <summary>
        /// 小数点
        /// </summary>
        public static string decimalPoint = "decimalPoint";
        /// <summary>
        /// 内阻
        /// </summary>
        public static string ir = "ir";
        /// <summary>
        /// 电容量
        /// </summary>
        public static string capacitance = "capacitance";
        /// <summary>
        /// 电重
        /// </summary>
        public static string weight = "weight";
        /// <summary>
        /// 温度
        /// </summary>
        public static string temp = "temp";
        /// <summary>
        /// 压力
        /// </summary>
        public static string airPressure = "airPressure";
        /// <summary>
        /// 长度
        /// </summary>
        public static string length = "length";

        /// <summary>
        /// 时间设置
        /// </summary>
        public static string displayTime = "displayTime";
        /// <summary>
        /// 时间
        /// </summary>
        public static string time = "time";
        /// <summary>
        /// 循环计数方式
        /// </summary>
        public static string cycleCountType = "cycleCountType";

        /// <summary>
        /// 账户信息
        /// </summary>
        public static string accountInfo = "accountInfo";
        /// <summary>
        /// 注销
        /// </summary>
        public static string logout = "logout";
        /// <summary>
        /// 登录
        /// </summary>
        public static string login = "login";
        /// <summary>
        /// 更改头像
        /// </summary>
        public static string changePortrait = "changePortrait";
        /// <summary>
        /// 昵称
        /// </summary>
        public static string nickname = "nickname";
        /// <summary>
        /// 手机/邮箱
        /// </summary>
        public static string phone_email = "phone_email";
        /// <summary>
        /// 手机号
        /// </summary>
        public static string phone = "phone";
        /// <summary>
        /// 邮箱地址
        /// </summary>
        public static string email = "email";
        /// <summary>
        /// 更改密码
        /// </summary>
        public static string chgPwd = "chgPwd";
        /// <summary>
        /// 密码
        /// </summary>
        public static string password = "pwd";
        /// <summary>
        /// 新密码
        /// </summary>
        public static string newPwd = "newPwd";
        /// <summary>
        /// 确认新密码
        /// </summary>
        public static string newPwdConfirm = "newPwdConfirm";
        /// <summary>
        /// 保存
        /// </summary>
        public static string save = "save";
        /// <summary>
        /// 确认
        /// </summary>
        public static string confirm = "confirm";

        /// <summary>
        /// 密码登录
        /// </summary>
        public static string loginWithPsw = "loginWithPsw";
        /// <summary>
        /// 验证码登录
        /// </summary>
        public static string loginWithValidateCode = "loginWithValidateCode";
        /// <summary>
        /// 获取验证码
        /// </summary>
        public static string getValidateCode = "getValidateCode";
        /// <summary>
        /// 记住密码
        /// </summary>
        public static string rememberPsw = "rememberPsw";
        /// <summary>
        /// 忘记密码
        /// </summary>
        public static string forgetPsw = "forgetPsw";
        /// <summary>
        /// 还不是用户？
        /// </summary>
        public static string newUser = "newUser";
        /// <summary>
        /// 注册
        /// </summary>
        public static string register = "register";
        /// <summary>
        /// 阅读并接受
        /// </summary>
        public static string acceptAgreement = "acceptAgreement";
        /// <summary>
        /// 《用户服务协议》
        /// </summary>
        public static string userServiceAgreement = "userServiceAgreement";

        /// <summary>
        /// 已有账户 请登录
        /// </summary>
        public static string haveAccount = "haveAccount";
        /// <summary>
        /// 重置密码
        /// </summary>
        public static string resetPsw = "resetPsw";
        /// <summary>
        /// 关闭
        /// </summary>
        public static string close = "close";

        /// <summary>
        /// 使用智能实验室app
        /// </summary>
        public static string bramedorApp = "bramedorApp";
        /// <summary>
        /// 扫码登录
        /// </summary>
        public static string loginWithQRCode = "loginWithQRCode";
        /// <summary>
        /// 扫码维修
        /// </summary>
        public static string repairWithQRcode = "repairWithQRcode";
        /// <summary>
        /// 智能实验室服务平台
        /// </summary>
        public static string intelligentLaboratoryServicePlatform = "intelligentLaboratoryServicePlatform";
        /// <summary>
        /// 扫码下载app
        /// </summary>
        public static string scanCodeDownloadApp = "scanCodeDownloadApp";
        /// <summary>
        /// 点击刷新二维码
        /// </summary>
        public static string clickrefreshQRCode = "clickrefreshQRCode";
        /// <summary>
        /// 请先通过其它方式登陆，检查网络连接
        /// </summary>
        public static string pleaseCheckNet = "pleaseCheckNet";
        /// <summary>
        /// 打开文件
        /// </summary>
        public static string OpenFile = "openFile";
        /// <summary>
        /// 打开文件夹
        /// </summary>
        public static string OpenFileDir = "openFileDir";
        /// <summary>
        /// 删除任务
        /// </summary>
        public static string DeleteTask = "deleteTask";
        /// <summary>
        /// 删除任务及文件
        /// </summary>
        public static string DeleteTaskAndFile = "deleteTaskAndFile";
        /// <summary>
        /// 重新下载
        /// </summary>
        public static string Redownload = "redownload";
        /// <summary>
        /// 下载失败
        /// </summary>
        public static string DownloadFail = "downloadFailed";
        /// <summary>
        /// 清空任务列表
        /// </summary>
        public static string ClearTaskList = "clearList";
        /// <summary>
        /// 暂停下载
        /// </summary>
        public static string PauseDownload = "pause";
        /// <summary>
        /// 继续下载
        /// </summary>
        public static string ContinueDownload = "Continue";
        /// <summary>
        /// 等待
        /// </summary>
        public static string Waiting = "waiting";
        /// <summary>
        /// if
        /// </summary>
        public static string If = "If";
        /// <summary>
        /// End
        /// </summary>
        public static string End = "End";

        /// <summary>
        /// 步骤序N
        /// </summary>
        public static string StepID = "stepID";
        /// <summary>
        /// 步骤类型
        /// </summary>
        public static string StepType = "stepType";
        /// <summary>
        /// 步骤参数
        /// </summary>
        public static string StepParam = "stepValue";
        /// <summary>
        /// 中止参数
        /// </summary>
        public static string AbortParam = "abortParam";
        /// <summary>
        /// 其他参数
        /// </summary>
        public static string OtherParam = "other";
        /// <summary>
        /// 检测结果
        /// </summary>
        public static string StepCheckResult = "stepCheckResult";
        /// <summary>
        /// 无错误
        /// </summary>
        public static string NoError = "NoErr";
        /// <summary>
        /// 错误
        /// </summary>
        public static string Error = "error";
        /// <summary>
        /// 参数类型
        /// </summary>
        public static string ParamType = "valueType";
        /// <summary>
        /// 错误信息
        /// </summary>
        public static string ErrorInfo = "errorMsg";
        /// <summary>
        /// 单值条件
        /// </summary>
        public static string SingleCnd = "singleCnd";
        /// <summary>
        /// 整体条件
        /// </summary>
        public static string WholeCnd = "wholeCnd";

        /// <summary>
        /// 步骤编辑菜单-插入
        /// </summary>
        public static string Insert = "insert";
        /// <summary>
        /// 步骤编辑菜单-删除
        /// </summary>
        public static string Delete = "delete";
        /// <summary>
        /// 步骤编辑菜单-复制
        /// </summary>
        public static string Copy = "copy";
        /// <summary>
        /// 步骤编辑菜单-剪切
        /// </summary>
        public static string Cut= "cut";
        /// <summary>
        /// 步骤编辑菜单-粘贴
        /// </summary>
        public static string Paste = "paste";

        /// <summary>
        /// 步骤编辑菜单-清除全部
        /// </summary>
        public static string ClearAll = "clearAll";
        /// <summary>
        /// 展开所有工步记录参数
        /// </summary>
        public static string ShowParamDetail = "showAllStepParam";
        /// <summary>
        /// 记录
        /// </summary>
        public static string Record = "record";
        /// <summary>
        /// 电流量程
        /// </summary>
        public static string CurrentRange = "currRange";
        /// <summary>
        /// 单步电流量程
        /// </summary>
        public static string SingleStepCurrRange = "singleStepCurrRange";
        /// <summary>
        /// 选择所有相同步序
        /// </summary>
        public static string selectAllSameTypeStep = "selectAllSameTypeStep";
        /// <summary>
        /// 删除所有的记录
        /// </summary>
        public static string deleteAllStepRecord = "deleteAllStepRecord";

        /// <summary>
        /// 撤销
        /// </summary>
        public static string undo = "undo";
        /// <summary>
        /// 重做
        /// </summary>
        public static string redo = "redo";

        /// <summary>
        /// 属性
        /// </summary>
        public static string attribute = "attribute";
        /// <summary>
        /// 检查步序
        /// </summary>
        public static string checkStep = "checkStep";

        /// <summary>
        /// 导出变量
        /// </summary>
        public static string VariableName = "VariableName";
        /// <summary>
        /// 显示为
        /// </summary>
        public static string displayAs = "displayAs";
        /// <summary>
        /// 精度
        /// </summary>
        public static string precisionFormat = "precisionFormat";
        /// <summary>
        /// 说明
        /// </summary>
        public static string variableDescriable = "variableDescriable";
        /// <summary>
        /// 自定义变量
        /// </summary>
        public static string CustomVar = "CustomVar";
        /// <summary>
        /// 通道信息
        /// </summary>
        public static string ChlInfo = "ChlInfo";
        /// <summary>
        /// 通道属性
        /// </summary>
        public static string ChannelAttributes = "ChannelAttributes";

        /// <summary>
        /// 值
        /// </summary>
        public static string Value = "value";
        /// <summary>
        /// 保存为步骤文件
        /// </summary>
        public static string SaveStep = "saveStepFile";

        /// <summary>
        /// 名称
        /// </summary>
        public static string Name = "Name";
        /// <summary>
        /// 测试信息
        /// </summary>
        public static string TestInfo = "testInfo";
        /// <summary>
        /// 参数
        /// </summary>
        public static string Param = "param";
        /// <summary>
        /// 序号
        /// </summary>
        public static string Index= "index";

        /// <summary>
        /// 关于BTSDA
        /// </summary>
        public static string aboutBTSDA = "aboutBTSDA";
        /// <summary>
        /// 设置
        /// </summary>
        public static string Set = "set";
        /// <summary>
        /// 显示循环范围
        /// </summary>
        public static string cycleRange = "cycleRange";
        /// <summary>
        /// 另存为...
        /// </summary>
        public static string SaveAs = "SaveAs";

        /// <summary>
        /// 手型工具
        /// （拖动图表）
        /// </summary>
        public static string HandTool = "HandTool";
        /// <summary>
        /// 缩放工具
        /// （框选放大显示）
        /// </summary>
        public static string ZoomTool = "ZoomTool";
        /// <summary>
        /// 弹性模式
        /// （图表随数据变化自动调整大小）
        /// </summary>
        public static string FlexTool = "FlexTool";
        /// <summary>
        /// 复位
        /// （图表缩放后的位置并不改变）
        /// </summary>
        public static string CurveReset = "curveReset";

        /// <summary>
        /// 左移
        /// （向左移动分界线，即第二个图表X轴拉伸，第一个图表X轴压缩）
        /// </summary>
        public static string splitMoveLeft = "splitMoveLeft";
        /// <summary>
        /// 右移
        /// （向右移动分界线，即第二个图表X轴压缩，第一个图表X轴拉伸）
        /// </summary>
        public static string splitMoveRight = "splitMoveRight";

        /// <summary>
        /// 循环表格栏位-开关
        /// </summary>
        public static string CycleExpandCol = "cycleExpandCol";
        /// <summary>
        /// 工步表格栏位-开关
        /// </summary>
        public static string StepExpandCol = "stepExpandCol";
        /// <summary>
        /// 细节表格栏位-开关
        /// </summary>
        public static string DetailExpandCol = "DetailExpandCol";

        /// <summary>
        /// 曲线对比
        /// </summary>
        public static string CurveCompare = "curveCompare";
        /// <summary>
        /// 数据过滤
        /// </summary>
        public static string DataFilter = "dataFilter";
        /// <summary>
        /// 导出报表
        /// </summary>
        public static string ExportReport = "exportReport";
        /// <summary>
        /// GF报表
        /// </summary>
        public static string GFReport = "GFReport";
        /// <summary>
        /// 计算器
        /// </summary>
        public static string GittComputer = "gittComputer";

        /// <summary>
        /// 复制数据
        /// </summary>
        public static string copyDataa = "copyDataa";
        /// <summary>
        /// 复制图表
        /// </summary>
        public static string copyGraph = "copyGraph";
        /// <summary>
        /// 图表另存为...
        /// </summary>
        public static string graphSaveAs = "graphSaveAs";
        /// <summary>
        /// 曲线设置
        /// </summary>
        public static string CurveSet = "CurveSet";
        /// <summary>
        /// 坐标轴设置
        /// </summary>
        public static string AxisSet = "AxisSet";
        /// <summary>
        /// 指派栏位
        /// </summary>
        public static string assignExpandCol = "assignExpandCol";
        /// <summary>
        /// 添加数据文件
        /// </summary>
        public static string addDataFile = "addDataFile";
        /// <summary>
        /// 循环对比
        /// </summary>
        public static string cycleCompare = "cycleCompare";
        /// <summary>
        /// 工步对比
        /// </summary>
        public static string stepCompare = "stepCompare";
        /// <summary>
        /// 细节对比
        /// </summary>
        public static string DetailCompare = "DetailCompare";

        /// <summary>
        /// 颜色
        /// </summary>
        public static string color = "color";
        /// <summary>
        /// 循环数
        /// </summary>
        public static string cycleCount = "cycleCount";
        /// <summary>
        /// 工步数
        /// </summary>
        public static string stepCount = "stepCount";
        /// <summary>
        /// 起始步
        /// </summary>
        public static string startStep = "startStep";
        /// <summary>
        /// 文件
        /// </summary>
        public static string file = "file";
        /// <summary>
        /// 循环序号
        /// </summary>
        public static string cycleID = "cycleID";
        /// <summary>
        /// 起始循环
        /// </summary>
        public static string startCycle = "startCycle";
        /// <summary>
        /// 结束循环
        /// </summary>
        public static string endCycle = "endCycle";
        /// <summary>
        /// 充电容量
        /// </summary>
        public static string ccap = "ccap";
        /// <summary>
        /// 放电容量
        /// </summary>
        public static string dchgCap = "dchgCap";
        /// <summary>
        /// 恒流充电容量
        /// </summary>
        public static string chgRateCap = "chgRateCap";
        /// <summary>
        /// 恒流放电容量
        /// </summary>
        public static string dchgRateCap = "dchgRateCap";
        /// <summary>
        /// 容量保持率
        /// </summary>
        public static string capRate = "capRate";
        /// <summary>
        /// 已加载
        /// </summary>
        public static string loaded = "loaded";
        /// <summary>
        /// 未加载
        /// </summary>
        public static string unload = "unload";
        /// <summary>
        /// 未曾加载
        /// </summary>
        public static string unLoaded = "unLoaded";
        /// <summary>
        /// 失败
        /// </summary>
        public static string failed = "failed";

        /// <summary>
        /// 显示自定义循环号
        /// </summary>
        public static string displayCustomCycleID = "displayCustomCycleID";
        /// <summary>
        /// 显示自定义步序号
        /// </summary>
        public static string displayCustomStepID = "displayCustomStepID";
        /// <summary>
        /// 隐藏相同步序号
        /// </summary>
        public static string hideSameStepID = "hideSameStepID";
        /// <summary>
        /// 隐藏相同步序类型
        /// </summary>
        public static string hideSameStepType = "hideSameStepType";
        /// <summary>
        /// 添加列
        /// </summary>
        public static string add = "add";
        /// <summary>
        /// 当前已打开文件
        /// </summary>
        public static string currentlyOpenFiles = "currentlyOpenFiles";
        /// <summary>
        /// 历史-浏览
        /// </summary>
        public static string history = "history";
        /// <summary>
        /// 预计启始循环号
        /// </summary>
        public static string predictStartCycleID = "predictStartCycleID";
        /// <summary>
        /// 默认步序-恒流恒压(CC/DC)
        /// </summary>
        public static string CC_DC = "CC_DC";
        /// <summary>
        /// 默认步序-恒压恒流(DC/CC)
        /// </summary>
        public static string DC_CC = "DC_CC";
        /// <summary>
        /// 默认步序
        /// </summary>
        public static string defaultStepType = "defaultStepType";
        /// <summary>
        /// 刷新
        /// </summary>
        public static string refresh = "refresh";
        /// <summary>
        /// 收齐
        /// </summary>
        public static string CollapseUp = "CollapseUp";
        /// <summary>
        /// 展开范围
        /// </summary>
        public static string expendRange = "expendRange";
        /// <summary>
        /// 复制选中列
        /// </summary>
        public static string copySelCol = "copySelCol";
        /// <summary>
        /// 复制选中列(REST)
        /// </summary>
        public static string copySelColRest = "copySelColRest";
        /// <summary>
        /// 复制选中列(同循环序号)
        /// </summary>
        public static string copySelColByCycle = "copySelColByCycle";
        /// <summary>
        /// 复制选中列【REST】(同循环序号)
        /// </summary>
        public static string copySelColByCycleRest = "copySelColByCycleRest";
        /// <summary>
        /// 复制选中行
        /// </summary>
        public static string copySelRow = "copySelRow";
        /// <summary>
        /// 关闭启动累计容量
        /// </summary>
        public static string capProgram = "capProgram";
        /// <summary>
        /// 关闭启动累计容量
        /// </summary>
        public static string disableCapAccumulation = "disableCapAccumulation";
        /// <summary>
        /// 电池质量参数
        /// </summary>
        public static string BatteryMassParam = "BatteryMassParam";
        /// <summary>
        /// 已选循环统计
        /// </summary>
        public static string CycleStatistics = "CycleStatistics";
        /// <summary>
        /// 计算设置
        /// </summary>
        public static string calculateSet = "calculateSet";
        /// <summary>
        /// 假电容检查
        /// </summary>
        public static string SupCap = "SupCap";
        /// <summary>
        /// 查看日志
        /// </summary>
        public static string ViewLog = "ViewLog";
        /// <summary>
        /// 导出报表
        /// </summary>
        public static string exportReport = "exportReport";

        /// <summary>
        /// 时间精度
        /// </summary>
        public static string timeProgram = "timeProgram";
        /// <summary>
        /// 显示
        /// </summary>
        public static string display = "display";
        /// <summary>
        /// 日志精度
        /// </summary>
        public static string logLight = "logLight";
        /// <summary>
        /// 记录点数据
        /// </summary>
        public static string data = "data";

        /// <summary>
        /// 搜索条件
        /// </summary>
        public static string searchTerms = "searchTerms";
        /// <summary>
        /// 设备ID
        /// </summary>
        public static string devID = "devID";
        /// <summary>
        /// 单元号
        /// </summary>
        public static string unitID = "unitID";
        /// <summary>
        /// 通道ID
        /// </summary>
        public static string chlID = "chlID";
        /// <summary>
        /// 备注
        /// </summary>
        public static string remark = "remark";
        /// <summary>
        /// 条码
        /// </summary>
        public static string barcode = "barcode";
        /// <summary>
        /// 开始时间
        /// </summary>
        public static string StartTime = "StartTime";
        /// <summary>
        /// 结束时间
        /// </summary>
        public static string endTime = "endTime";
        /// <summary>
        /// 不再记住选项
        /// </summary>
        public static string donotRemember = "donotRemember";
        /// <summary>
        /// 最近
        /// </summary>
        public static string last = "last";
        /// <summary>
        /// 近期
        /// </summary>
        public static string recent = "recent";
        /// <summary>
        /// 从
        /// </summary>
        public static string from = "from";
        /// <summary>
        /// 到
        /// </summary>
        public static string to = "to";
        /// <summary>
        /// 天
        /// </summary>
        public static string days = "days";
        /// <summary>
        /// 最大数量限制
        /// </summary>
        public static string limitCount = "limitCount";
        /// <summary>
        /// 搜索
        /// </summary>
        public static string search = "search";
        /// <summary>
        /// 查看NDA记录
        /// </summary>
        public static string viewNdaData = "viewNdaData";
        /// <summary>
        /// 记录数
        /// </summary>
        public static string recordCount = "recordCount";
        /// <summary>
        /// 日志
        /// </summary>
        public static string log = "log";
        /// <summary>
        /// 本地日志
        /// </summary>
        public static string localLog = "localLog";
        /// <summary>
        /// 设备日志
        /// </summary>
        public static string devLog = "devLog";

        /// <summary>
        /// 设备类型
        /// </summary>
        public static string devType = "devType";
        /// <summary>
        /// 等级
        /// </summary>
        public static string grade = "grade";
        /// <summary>
        /// 一周内
        /// </summary>
        public static string withinAweek = "withinAweek";
        /// <summary>
        /// 一月内
        /// </summary>
        public static string withinAmonth = "withinAmonth";
        /// <summary>
        /// 设备实时日志
        /// </summary>
        public static string DeviceReal_timeLog = "DeviceReal_timeLog";
        /// <summary>
        /// 导出
        /// </summary>
        public static string export = "export";
        /// <summary>
        /// 测试仪
        /// </summary>
        public static string Tester = "Tester";
        /// <summary>
        /// 事件
        /// </summary>
        public static string Event = "Event";
        /// <summary>
        /// 记录代码
        /// </summary>
        public static string logCode = "logCode";

        /// <summary>
        /// 添加应用服务器
        /// </summary>
        public static string addSvr = "addSvr";
        /// <summary>
        /// 删除应用服务器
        /// </summary>
        public static string delSvr = "delSvr";
        /// <summary>
        /// 修改备注
        /// </summary>
        public static string modifyRemark = "modifyRemark";
        /// <summary>
        /// 清除所有离线设备
        /// </summary>
        public static string delAllOfflineDev = "delAllOfflineDev";
        /// <summary>
        /// 升级主机
        /// </summary>
        public static string upgradeZwj = "upgradeZwj";

        /// <summary>
        /// 重启主机
        /// </summary>
        public static string restartZwj = "restartZwj";
        /// <summary>
        /// 升级从机
        /// </summary>
        public static string upgradeXwj = "upgradeXwj";
        /// <summary>
        /// 设置主机/从机
        /// </summary>
        public static string setZwjAndXwj = "setZwjAndXwj";
        /// <summary>
        /// 解除报警
        /// </summary>
        public static string FreeAlarm = "FreeAlarm";
        /// <summary>
        /// 版本信息
        /// </summary>
        public static string versionInfo = "versionInfo";
        /// <summary>
        /// 设备维修记录
        /// </summary>
        public static string devRepairs = "devRepairs";

        /// <summary>
        /// 从机信息
        /// </summary>
        public static string xwjInfo = "xwjInfo";
        /// <summary>
        /// 从机号
        /// </summary>
        public static string xwjID = "xwjID";
        /// <summary>
        /// 从机guid
        /// </summary>
        public static string xwjGuid = "xwjGuid";
        /// <summary>
        /// guid生成时间
        /// </summary>
        public static string guidBuildTime = "guidBuildTime";
        /// <summary>
        /// 从机功能
        /// </summary>
        public static string xwjFunction = "xwjFunction";
        /// <summary>
        /// 从机版本
        /// </summary>
        public static string xwjVersion = "xwjVersion";

        /// <summary>
        /// 最近校准时间
        /// </summary>
        public static string mostRecentCaliTime = "mostRecentCaliTime";
        /// <summary>
        /// 最近保养技师
        /// </summary>
        public static string mostRecentCaliTechrician = "mostRecentCaliTechrician";

    }
}
