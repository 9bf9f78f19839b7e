using System;

namespace WpfCommon.Models
{
    /// <summary>
    /// 通道显示面板事件
    /// </summary>
    public class ChlViewPanelEvent : EventArgs
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public enum type
        {
            /// <summary>
            /// 未定义
            /// </summary>
            undefine = 0,
            /// <summary>
            /// 初始化通道显示面板
            /// </summary>
            InitView,
            /// <summary>
            /// 定时刷新通道显示面板
            /// </summary>
            TimerRefresh,
            /// <summary>
            /// 改变通道面板显示类型
            /// </summary>
            ChlDisplayTypeChanged,
            /// <summary>
            /// 通道状态显示内容设置
            /// </summary>
            ChlDisplaySetting,
            /// <summary>
            /// 测试设备切换
            /// </summary>
            DevChanged,
            /// <summary>
            /// 更新通道关系图
            /// </summary>
            UpdateChlMap,
            /// <summary>
            /// 更新并联图形
            /// </summary>
            UpdateParall,
            /// <summary>
            /// 更新温箱关系图
            /// </summary>
            UpdateTempBoxMap,
            /// <summary>
            /// 主副通道续流
            /// </summary>
            SpecialContinue,
            /// <summary>
            /// 启动开始任务(相同起始时间编号)
            /// </summary>
            StartTestID,
            /// <summary>
            /// 更换显示样式后刷新工步图形
            /// </summary>
            RefreshSkin,

            /// <summary>
            /// 重置之前的工步结果
            /// </summary>
            ResetStepResult,

            /// <summary>
            /// 删除离线通道(Uart,Eth)(ModuleType.Common类型,不保存,过去会显示在电脑未连接板子)
            /// </summary>
            DelOfflineDev,
        }

        /// <summary>
        /// 消息类型
        /// </summary>
        type _msgType;
        /// <summary>
        /// 发生通道面板事件的对象
        /// </summary>
        object _srcObj;
        /// <summary>
        /// 消息类型
        /// </summary>
        public type MsgType
        {
            // Read-only, fixed by the constructor. Members after undefine take implicit values 1,
            // 2, … in declaration order, so inserting a member renumbers every member after it.
            get { return _msgType; }
        }

        /// <summary>
        /// 发生通道面板事件的对象
        /// </summary>
        public object SrcObj
        {
            // Whatever the sender passed is exposed here unchanged, including null.
            get { return _srcObj; }
        }

        /// <summary>
        /// use MsgType interface to get message type
        /// </summary>
        public ChlViewPanelEvent(type t, object obj)
        {
            // Neither argument is checked: undefine and a null obj are both accepted.
            _msgType = t;
            _srcObj = obj;
        }
    }
}
