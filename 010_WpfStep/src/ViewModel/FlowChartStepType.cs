namespace WpfStep.ViewModel
{
    /// <summary>
    /// 有关Step工步的枚举变量.
    /// </summary>
    public enum FlowChartStepType
    {  //必须从0开始                              //步骤类型值  
        /// <summary>
        /// Values must start at 0, with undefine as 0; an enum field left unset reads as undefine.
        /// </summary>
        undefine = 0,  //没有定义                 0
        //基本步骤，上位机和BTS通用
        cc_chg = 1,  //恒流充                       1
        cc_dchg = 2,  //恒流放                       2
        cv_chg = 3,  //恒压充                       3
        rest = 4,  //静置                         4
        cycle = 5,  //循环起点                      5
        end = 6,  //结束                          6
        cccv_chg = 7,  //恒流恒压充电                  7
        cp_dchg = 8,  //恒功率放电                   8
        cp_chg = 9,  //恒功率充电                   9
        cr_dchg = 10, //恒电阻放电                   10
        cr_chg = 11, //恒电阻充电                   11
        ir = 12, //IR步骤                    12
        pause = 13, //pause 暂停步骤              13
        /// <summary>
        /// Values 14 and 15 are skipped, so the kinds are not contiguous and no member is defined
        /// there.
        /// </summary>
        pulse = 16, //脉冲步骤                    16
        sim = 17, //模拟充放电步骤                 17
        pcccv_chg = 18, //准恒压充电                  18   公司做的规格，DCDC会有1.07的最大电压值
        cv_dchg = 19, //恒电压放电                   19
        cccv_dchg = 20, //恒流恒压放电                  20
        ctrl = 21, //外部通讯指令步骤                   21
        OCV = 22, //在send中表示Ocv步骤               22
        SubStep = 23, //自循环步骤                       23
        follow = 24, //复制之前步骤的参数值               24   MIN   MAX
        Slope = 25, //按照斜率采点的步骤                  25
        cpcv_dchg = 26, //恒功率恒压放电                    26
        cpcv_chg = 27, //恒功率恒压充电                    27
        crcv_dchg = 28, //恒电阻恒压放电                    28
        crcv_chg = 29, //恒电阻恒压充电                    29
        /// <summary>
        /// Marks the upper bound of regular step kinds; every regular kind lies between undefine
        /// and MAX.
        /// </summary>
        MAX = 30, //最大常规步骤值

        /// <summary>
        /// 特殊步骤界面上有特殊符号标出.
        /// </summary>
        Special = 1000,
        /// <summary>
        /// Conditional kinds sit above Special at 1000, so a value above Special identifies a
        /// conditional step.
        /// </summary>
        If = 1001,
        IfDbc = 1002,
        /// <summary>
        /// SpecialMax closes the conditional range at 1004.
        /// </summary>
        IfSmbus = 1003,   //If DBC 1002 If Smbus 1003
        //其他类型的步骤一般不用写出，而是使用这个计数，系统配置的DBC设备最多32个，这个是32个设备的状态类型
        SpecialMax = 1004
    }
}
