/*
 * Event arguments that carry a message box request. Text, title, message kind and buttons are
 * fixed at construction and exposed read-only. Result stays writable so a handler can hand the
 * user's answer back to the sender.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace WpfCommon.Models
{
    public class MsgBoxEvent : EventArgs
    {
        public enum MsgType
        {
            None,
            Info,
            Success,
            Error,
            Warning,
            Question
        }

        #region 成员变量

        private string _msg = string.Empty;
        private string _title = string.Empty;
        /// <summary>
        /// The Info initializer never survives, because the constructor always assigns msgType,
        /// which defaults to None.
        /// </summary>
        private MsgBoxEvent.MsgType _type = MsgType.Info;
        private MessageBoxButton _button;

        #endregion

        #region 成员属性

        /// <summary>
        /// Starts as OK, so a sender that raises the event with no handler answering still reads
        /// OK.
        /// </summary>
        public MessageBoxResult Result { get; set; } = MessageBoxResult.OK;
        public string Msg
        {
            get { return _msg; }
        }

        public string Title
        {
            get { return _title; }
        }

        public MsgBoxEvent.MsgType Type
        {
            get { return _type; }
        }

        public MessageBoxButton Button
        {
            get { return _button; }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="title">标题</param>
        /// <param name="msgType">消息类型</param>
        /// <param name="button">按钮类型</param>
        public MsgBoxEvent(string msg, string title, MsgType msgType = MsgType.None, MessageBoxButton button = MessageBoxButton.OK)
        {
            _msg = msg;
            _title = title;
            _type = msgType;
            _button = button;
        }
    }
}
