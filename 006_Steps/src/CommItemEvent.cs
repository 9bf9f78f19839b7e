/*
 * Event arguments that carry a title and a flag for enabling save.
 */
using System;

namespace Steps
{
    /// <summary>
    /// 总线编辑窗口通知宿主窗口：标题与是否可保存
    /// </summary>
    public class CommItemEvent : EventArgs
    {
        public string Title = "";
        public bool IsEnableSave;
    }
}
