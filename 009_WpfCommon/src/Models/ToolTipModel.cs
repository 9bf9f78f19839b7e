/*
 * Describes tooltip content as a list of lines, each a ToolTipItemModel carrying a title, text and
 * a style map keyed by ToolTipStyleType. Neither class raises change notifications, so edits made
 * after binding are not pushed to views.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace WpfCommon.Models
{
    /// <summary>
    /// tooltip工具提示模型
    /// </summary>
    public class ToolTipModel
    {
        private List<ToolTipItemModel> _listText = new List<ToolTipItemModel>();

        /// <summary>
        /// 工具提示类每行显示的字符串及字符串对应的样式列表
        /// </summary>
        public List<ToolTipItemModel> ListText
        {
            get { return _listText; }
            set { _listText = value; }
        }

        public bool GetTipVisibility()
        {
            // Returns true only for a non-null list with at least one item. Assigning null through
            // ListText gives false rather than an exception.
            if(_listText != null && _listText.Count > 0)
            {
                return true;
            }

            return false;
        }

    }

    public class ToolTipItemModel
    {
        private string _tipTitle = string.Empty;
        private string _tiptext = string.Empty;
        private Dictionary<ToolTipStyleType, object> _dicStyleType = new Dictionary<ToolTipStyleType, object>();

        /// <summary>
        /// 工具提示类每行显示的字符串标题
        /// </summary>
        public string TipTitle
        {
            get { return _tipTitle; }
            set { _tipTitle = value; }
        }

        /// <summary>
        /// 工具提示类每行显示的字符串
        /// </summary>
        public string TipText
        {
            get { return _tiptext; }
            set { _tiptext = value; }
        }

        /// <summary>
        /// 工具提示类每行显示的字符串对应的样式列表
        /// </summary>
        public Dictionary<ToolTipStyleType, object> DicStyleType
        {
            get { return _dicStyleType; }
            set { _dicStyleType = value; }
        }

        public ToolTipItemModel(string title, string str)
        {
            _tipTitle = title;
            _tiptext = str;
            // Replaces the dictionary made by the field initializer, so each instance starts with
            // an empty style map.
            _dicStyleType = new Dictionary<ToolTipStyleType, object>();
        }

        public ToolTipItemModel(string str, ToolTipStyleType t, object obj)
        {
            // No title is passed here, so TipTitle keeps its empty string initial value.
            _tiptext = str;
            _dicStyleType = new Dictionary<ToolTipStyleType, object>();
            _dicStyleType[t] = obj;
        }

        public void AddToolTipStyle(ToolTipStyleType t, object obj)
        {
            // The indexer overwrites an existing entry for the same style type instead of throwing
            // as Dictionary.Add would.
            _dicStyleType[t] = obj;
        }
    }
}
