/*
 * Edits a signal's multiplexor values in the grid dialog. The constructor copies the signal's
 * dictionary into rows, using an empty one when it is null. OnOk rebuilds a dictionary from the
 * grid, records whether it differs, and replaces DicMultiplexorValue without writing back to the
 * signal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 被复用信号的复用器值编辑：每行一个复用器值与说明
    /// </summary>
    public class MultiplexorValueEdit : GridEditDialog
    {
        public bool IsChanged { get; private set; }

        public Dictionary<string, string> DicMultiplexorValue { get; private set; }

        public MultiplexorValueEdit(DBCMessage msg, DBCSignal sig)
            : base(Common.Resource.Resource.MultiplexorValue + " - " + sig.strName, Common.Resource.Resource.MultiplexorValue, Common.Resource.Resource.comment)
        {
            DicMultiplexorValue = new Dictionary<string, string>(sig.DicMultiplexorValue ?? new Dictionary<string, string>());
            foreach (KeyValuePair<string, string> kv in DicMultiplexorValue)
            {
                _grid.Rows.Add(kv.Key, kv.Value);
            }
        }

        protected override void OnOk()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                // Blank keys are skipped, including the new-row line. Keys are trimmed, so a later
                // row with the same trimmed key overwrites an earlier one.
                string key = row.Cells[0].Value as string;
                if (!string.IsNullOrWhiteSpace(key))
                {
                    dic[key.Trim()] = (row.Cells[1].Value as string) ?? "";
                }
            }
            // Example: old {1:a} and new {1:b} have equal counts but a differing value, so
            // IsChanged is true.
            IsChanged = dic.Count != DicMultiplexorValue.Count || dic.Any(p => !DicMultiplexorValue.ContainsKey(p.Key) || DicMultiplexorValue[p.Key] != p.Value);
            DicMultiplexorValue = dic;
        }
    }
}
