/*
 * Defines event-argument payloads for a step ID, a variable index with its item, and a menu action
 * with its step indexes; each is a plain holder with default values and no validation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using System.Collections.Concurrent;
using System.Xml.Serialization;

namespace Steps
{
    #region CurrentRowChangedEventArgs
    public class CurrentRowChangedEventArgs : EventArgs
    {
        /// <summary>
        /// -1 表示 datagridview1 內容为空
        /// -2 表示没有运行的step了
        /// </summary>
        private int _stepID = -1;

        /// <summary>
        /// StepID starts at -1 and the setter stores any integer without checking it against the
        /// sentinels.
        /// </summary>
        public int StepID
        {
            get
            {
                return _stepID;
            }
            set
            {
                _stepID = value;
            }
        }
    }
    #endregion

    #region CurrentVarIndexChangedEventArgs
    public class CurrentVarIndexChangedEventArgs : EventArgs
    {
        private int _varIndex = -1;
        /// <summary>
        /// -1 表示 datagridview1 內容为空
        /// -2 表示没有运行的step了
        /// </summary>
        public int VarIndex
        {
            get
            {
                return _varIndex;
            }
            set
            {
                _varIndex = value;
            }
        }

        /// <summary>
        /// Starts as a fresh VarItem, so readers get a non-null object unless a caller assigns
        /// null.
        /// </summary>
        private VarItem _varItem = new VarItem();
        /// <summary>
        /// 當前運行所在step.row 的對象
        /// </summary>
        public VarItem varItem
        {
            get
            {
                return _varItem;
            }
            set
            {
                _varItem = value;
            }
        }
    }
    #endregion

    #region MenuItemClickEventArgs
    public class MenuItemClickEventArgs : EventArgs
    {
        #region enum
        public enum type
        {
            insert,
            delete,
            copy,
            pause,
            clear,
            recovery,
            undefine
        }
        #endregion
        /// <summary>
        /// Defaults to undefine, so an args object whose action was never set reports no specific
        /// action.
        /// </summary>
        private type _t = type.undefine;
        /// <summary>
        /// Starts empty rather than null; the getter returns the live list, so indexes can be added
        /// in place, while the setter replaces it entirely.
        /// </summary>
        private List<int> _listStepIndex = new List<int>();

        public type t
        {
            get
            {
                return _t;
            }
            set
            {
                _t = value;
            }
        }

        public List<int> ListStepIndex
        {
            get
            {
                return _listStepIndex;
            }
            set
            {
                _listStepIndex = value;
            }
        }
    }
    #endregion

}
