/*
 * Keeps a linear history of editor snapshots. The caller records a snapshot through the getStatus
 * callback after each change; Undo and Redo move an index through the list and hand the chosen
 * snapshot back through setStatus. The first RecordStatus must capture the starting state, because
 * undo never moves below index 0.
 */
using System;
using System.Collections.Generic;

namespace WpfStep.Helpers
{
    /// <summary>
    /// 工步编辑的撤销/恢复: 每次修改后 RecordStatus 记下编辑器的状态, Undo/Redo 在记录间移动并恢复
    /// </summary>
    public class UndoManager
    {
        private readonly Func<UndoModel> _getStatus;
        private readonly Action<UndoModel> _setStatus;
        private readonly List<UndoModel> _records = new List<UndoModel>();
        private int _index = -1;

        public UndoManager(Func<UndoModel> getStatus, Action<UndoModel> setStatus)
        {
            _getStatus = getStatus;
            _setStatus = setStatus;
        }

        public bool CanUndo
        {
            // Index 0 is the oldest state, and undo cannot move past it.
            get { return _index > 0; }
        }

        public bool CanRedo
        {
            get { return _index < _records.Count - 1; }
        }

        /// <summary>
        /// 记下当前状态; 撤销后的记录被丢弃
        /// </summary>
        public void RecordStatus()
        {
            // Drops everything after the current index; e.g. with 5 records at index 2, records 3
            // and 4 are removed, and the new one is added at index 3.
            _records.RemoveRange(_index + 1, _records.Count - _index - 1);
            _records.Add(_getStatus());
            _index = _records.Count - 1;
        }

        public void Undo()
        {
            if (!CanUndo)
                return;
            _index--;
            _setStatus(_records[_index]);
        }

        public void Redo()
        {
            if (!CanRedo)
                return;
            _index++;
            _setStatus(_records[_index]);
        }

        /// <summary>
        /// Z 撤销, Y 恢复; 其他键不处理, 返回 false
        /// </summary>
        public bool OnKey(System.Windows.Input.Key key)
        {
            if (key == System.Windows.Input.Key.Z)
                Undo();
            else if (key == System.Windows.Input.Key.Y)
                Redo();
            else
                return false;
            return true;
        }
    }
}
