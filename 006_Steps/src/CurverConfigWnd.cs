/*
 * Builds chart curves in a dialog: for each curve the user picks one X quantity and, for each of
 * four Y axes, one quantity or a set of channels or signals, and the result goes back through
 * ListCurve. On Load the line-type list and the X tree are filled, and every passed-in curve plus
 * one new blank curve is listed. Checking an X node rebuilds the four Y trees from the YAxis map.
 * Checking Y nodes adds or removes rows in dataGridViewLine through AddYLine, and each edit ends
 * in RefreshCurrTreeNode, which rebuilds the selected curve from the grid. Selecting a curve
 * replays its saved lines into the trees and grid while _isEnableRefreshSgcCurverTable is false,
 * so the replay does not write back into the curve. OK copies every curve that has at least one Y
 * line into the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace Steps
{
    public partial class CurverConfigWnd : Form
    {
        /// <summary>
        /// Re-entry guard shared by advTreeY_AfterCheck and RefreshCurrTreeNode: while it is false,
        /// both return at once. advTreeCurveList_AfterNodeSelect clears it while it checks tree
        /// nodes and fills the grid from a stored curve, so those programmatic changes neither add
        /// rows nor overwrite the curve being loaded. That handler sets it back to true in a
        /// finally block, so an exception during loading cannot leave the dialog deaf to user
        /// edits.
        /// </summary>
        bool _isEnableRefreshSgcCurverTable = true;

        /// <summary>
        /// Curves in and out of the dialog. InitCurverListBox appends one new blank CurveParam to
        /// this list and shows every entry as a node. btnxOk_Click clears the same list instance
        /// and refills it from the tree, so a caller that assigned its own list through ListCurve
        /// sees that list changed in place.
        /// </summary>
        List<Common.CurveParam> _listCurve = new List<Common.CurveParam>();
        /// <summary>
        /// Must be assigned before the form's Load event runs, because the list is read into the
        /// tree only by InitCurverListBox, which Load calls once.
        /// </summary>
        public List<Common.CurveParam> ListCurve
        {
            get { return _listCurve; }
            set { _listCurve = value; }
        }

        /// <summary>
        /// X quantities offered in the X tree, defaulting to Common.Nda.Curve.XAxis. InitAxis
        /// filters them against the open file, and Load reads this array once, so a replacement
        /// must be set before the form is shown.
        /// </summary>
        Common.Nda.Curve.AxisType[] _XAxis = Common.Nda.Curve.XAxis;
        public Common.Nda.Curve.AxisType[] XAxis
        {
            get { return _XAxis; }
            set { _XAxis = value; }
        }


        /// <summary>
        /// Maps each X quantity to the Y quantities allowed with it. SetYAxis looks up the checked
        /// X here. An X with no key leaves all four Y trees exactly as they were, including their
        /// old checked nodes.
        /// </summary>
        Dictionary<Common.Nda.Curve.AxisType, Common.Nda.Curve.AxisType[]> _YAxis = Common.Nda.Curve.YAxis;
        public Dictionary<Common.Nda.Curve.AxisType, Common.Nda.Curve.AxisType[]> YAxis
        {
            get { return _YAxis; }
            set { _YAxis = value; }
        }
        
        /// <summary>
        /// When true, SetYAxis also adds aux-channel groups and signal groups to the Y trees, but
        /// only when the X quantity is Time or ResetTime; for any other X this flag has no effect.
        /// </summary>
        bool _auxCurve = true;
        public bool AuxCurve
        {
            get { return _auxCurve; }
            set { _auxCurve = value; }
        }

		/// <summary>
		/// Open data file, possibly null. With a file, InitAxis lists only the quantities the file
		/// reports, and the Y trees get the file's own aux channels and signals. With null, every
		/// quantity is listed and only empty placeholder groups are added.
		/// </summary>
		Common.Nda.IBTSFile _file;
        /// <summary>
        /// Builds the controls and replaces the designer captions with resource text. No tree or
        /// grid is filled here; that waits for the Load event.
        /// </summary>
        public CurverConfigWnd(Common.Nda.IBTSFile file)
        {
            InitializeComponent();
            this.Icon = Common.ProgramImage.Icon;
            _file = file;
            RefreshLanguage();

        }


        /// <summary>
        /// Overwrites every caption the designer set with resource strings. The five axis panel
        /// titles share one format string filled with X, Y1, Y2, Y3 or Y4 plus a trailing colon,
        /// e.g. the Y3 panel gets the formatted text followed by ":". The colFill header keeps its
        /// blank designer text.
        /// </summary>
        private void RefreshLanguage()
        {
            this.Text = Common.Resource.Resource.CurveSet;
            expandablePanelX.TitleText = string.Format(Common.Resource.Resource1.axis, "X") + ":";
            expandablePanelY1.TitleText = string.Format(Common.Resource.Resource1.axis, "Y1") + ":";
            expandablePanelY2.TitleText = string.Format(Common.Resource.Resource1.axis, "Y2") + ":";
            expandablePanelY3.TitleText = string.Format(Common.Resource.Resource1.axis, "Y3") + ":";
            expandablePanelY4.TitleText = string.Format(Common.Resource.Resource1.axis, "Y4") + ":";

            this.lblBackColor.Text = Common.Resource.Resource.balckColor;
            this.lblCurveName.Text = Common.Resource.Resource.curveName;
            btnAdd.Text = Common.Resource.Resource.addCurve;
            this.groupPanelCurveProperty.Text = Common.Resource.Resource.CurveProperty;
            colIndex.HeaderText = Common.Resource.Resource.index;
            colAxis.HeaderText = Common.Resource.Resource.axis;
            colChecked.HeaderText = Common.Resource.Resource.display;
            colColor.HeaderText = Common.Resource.Resource.color;
            colXAxis.HeaderText = Common.Resource.Resource.axisXValue;
            colYAxis.HeaderText = Common.Resource.Resource.axisYValue;

            this.btnxOk.Text = Common.Resource.Resource.ok;
            this.btnxCancel.Text = Common.Resource.Resource.cancel;

            MenuItemDelete.Text = Common.Resource.Resource.delete;
            MenuItemRename.Text = Common.Resource.Resource.Rename;

            // dq/dv
            lblDV.Text = Common.Resource.Resource.dqdvVoltInterval;
        }

        /// <summary>
        /// Lists the curves and adds one blank curve. The blank CurveParam is appended before the
        /// loop, so it is always last: two curves passed in give three nodes. A blank curve has no
        /// Y lines, so btnxOk_Click drops it if the user never gives it any.
        /// </summary>
        void InitCurverListBox()
        {
            //初始情况下，增加一条新的曲线
            Common.CurveParam curv = new Common.CurveParam();
            _listCurve.Add(curv);
            foreach (Common.CurveParam c in _listCurve)
            {
                AddCurveToTree(c);
            }
            // Selects the last node, which is the blank curve just added, so the user starts by
            // editing a new curve rather than an existing one.
            advTreeCurveList.SelectedIndex = advTreeCurveList.Nodes.Count - 1;

        }

        /// <summary>
        /// Tree node for one selectable quantity in the X or Y trees. In the Y trees, top-level
        /// nodes are radio-button groups: plain quantities, one group per aux unit type, and one
        /// header per signal family. Their children are check-box entries for single channels or
        /// signals. Grid rows store the NodeAxis object itself in the colYAxis cell, and
        /// RemoveAuxYLine and AddYLine compare those cells to nodes by reference, so a row belongs
        /// to the node instance that created it.
        /// </summary>
        private class NodeAxis : Node
        {
            /// <summary>
            /// 参数类型
            /// </summary>
            Common.Nda.Curve.AxisType _AxisType;
            public Common.Nda.Curve.AxisType AxisType
            {
                get { return _AxisType; }
            }

            /// <summary>
            /// 参数类型 Aux/DBC/SMBuss
            /// </summary>
            Common.AuxDataType.type _auxDataType;
            /// <summary>
            /// 参数类型 Aux/DBC/SMBuss
            /// </summary>
            public Common.AuxDataType.type AuxDataType
            {
                get { return _auxDataType; }
            }
            /// <summary>
            /// AUXKey
            /// </summary>
            long _auxKey;
            /// <summary>
            /// AUXKey
            /// </summary>
            public long AuxKey
            {
                get { return _auxKey; }
            }

            /// <summary>
            /// AuxID
            /// </summary>
            public int AuxID
            {
                // AuxID, AuxType, TypeID and CustomType are all decoded from _auxKey by
                // Common.Ndc.AuxKey each time they are read. Group headers are built with key 0,
                // and AddYLine treats AuxID and TypeID both 0 with no ndf name as a placeholder
                // group row.
                get { return Common.Ndc.AuxKey.GetAuxID(_auxKey); }
            }
            /// <summary>
            /// 辅助通道类型
            /// </summary>
            public int AuxType
            {
                get { return Common.Ndc.AuxKey.GetAuxType(_auxKey); }
            }
            /// <summary>
            /// 辅助通道类型子类型 例如温度通道1，温度通道2
            /// </summary>
            public int TypeID
            {
                get { return Common.Ndc.AuxKey.GetAuxTypeID(_auxKey); }
            }
            /// <summary>
            /// 自定义数据类型
            /// </summary>
            public Common.Ndc.NdcDefine.NDC_DATA_TYPE CustomType
            {
                get { return Common.Ndc.AuxKey.GetNdcDataType(_auxKey); }
            }
            /// <summary>
            /// 信号的单位             
            /// </summary>
            string _signalUnit = string.Empty;
            /// <summary>
            /// 信号的单位  
            /// </summary>
            public string SignalUnit
            {
                get { return _signalUnit; }
            }
            /// <summary>
            /// 信号名
            /// </summary>
            string _signalName = string.Empty;
            /// <summary>
            /// 信号名  
            /// </summary>
            public string SignalName
            {
                get { return _signalName; }
            }
            /// <summary>
            /// 虚拟的Aux通道  例如单体电压，MAP>MAXID>
            /// </summary>
            int _mapAuxID = 0;
            /// <summary>
            /// 虚拟的Aux通道  例如单体电压，MAP>MAXID>
            /// </summary>
            public int MapAuxID
            {
                // Non-zero only for channels mapped through another aux ID. The curve replay in
                // advTreeCurveList_AfterNodeSelect matches such a channel by this value and its
                // aux type alone, and matches unmapped channels by AuxID, TypeID and CustomType
                // instead.
                get { return _mapAuxID; }
                set { _mapAuxID = value; }
            }

            /// <summary>
            /// AUX通道名称
            /// </summary>
            string _ndfAuxKey = string.Empty;
            /// <summary>
            ///AUX通道名称
            /// </summary>
            public string NdfAuxKey
            {
                // Changing this after construction does not relabel the node, because Text is
                // fixed once by the constructor.
                get { return _ndfAuxKey; }
                set { _ndfAuxKey = value; }
            }
            /// <summary>
            /// ndf 文件辅助通道单位
            /// </summary>
            Common.Unit.UnitIndex _ndfAuxUnitIndex;
            /// <summary>
            /// ndf 文件辅助通道单位
            /// </summary>
            public Common.Unit.UnitIndex NdfAuxUnitIndex
            {
                get { return _ndfAuxUnitIndex; }
                set { _ndfAuxUnitIndex = value; }
            }

            /// <summary>
            /// Builds a node for an ndf aux channel, which is named by a string instead of a
            /// numeric key. An empty name makes a group header labelled with the aux-channel text
            /// and the unit type of ndfAuxUnitIndex. A non-empty name makes a child labelled with
            /// that name. AuxKey stays 0, so the numeric aux fields all decode from 0.
            /// </summary>
            public NodeAxis(string strAuxKey, Common.Unit.UnitIndex ndfAuxUnitIndex)
            {
                _AxisType = Common.Nda.Curve.AxisType.AuxType;
                _auxDataType = Common.AuxDataType.type.ndf辅助通道;
                _ndfAuxKey = strAuxKey;
                _ndfAuxUnitIndex = ndfAuxUnitIndex;
                // The label is taken once from ToString. Later changes through the MapAuxID or
                // NdfAuxKey setters do not update the visible text.
                this.Text = ToString();
            }

            /// <summary>
            /// General constructor for plain quantities, numeric aux channels and signal-family
            /// entries. strName and strUnit only change the label in the signal ranges, where a
            /// non-blank name replaces the generated one.
            /// </summary>
            public NodeAxis(Common.Nda.Curve.AxisType axisType, Common.AuxDataType.type auxDataType, long nAuxKey, int nMaxAuxID, string strName = "", string strUnit = "")
            {
                _AxisType = axisType;
                _auxDataType = auxDataType;
                _auxKey = nAuxKey;
                _mapAuxID = nMaxAuxID;
                _signalName = strName;
                _signalUnit = strUnit;
                this.Text = ToString();
            }

            /// <summary>
            /// Chooses the label from the range AxisType falls in, tested in this order: AuxType;
            /// DbcType up to 199999; SmbusType up to 299999; CustomVarIn up to 399999; VarParamIn
            /// up to 499998; AdapterRead up to 1199999; otherwise Common.Nda.Curve.Text. Each upper
            /// bound is exclusive. In each range the start value itself is the family header and
            /// any other value is one signal, labelled by its name or by a prefix plus its offset
            /// from the start. For example, DbcType + 7 with a blank name gives "DBC7", and
            /// AdapterRead + 3 gives "Adapter3".
            /// </summary>
            public override string ToString()
            {
                // Numeric aux nodes are split into a group header and a channel by the key. ndf
                // aux nodes are split by whether they carry a channel name.
                if (_AxisType == Common.Nda.Curve.AxisType.AuxType)//AUX
                {
                    if (_auxDataType == Common.AuxDataType.type.ndf辅助通道)
                    {
                        if (string.IsNullOrWhiteSpace(_ndfAuxKey))
                        {
                            return Common.Resource.Resource.auxChl + "[" + Common.Unit.Text(Common.Unit.GetUnitType(_ndfAuxUnitIndex)) + "]";
                        }
                        return _ndfAuxKey;
                    }
                    else
                    {
                        // Key 0 marks a group header, built by AddAuxAxis with no channel. It is
                        // labelled with the aux-channel resource text plus the unit of its data
                        // type in brackets.
                        if (_auxKey == 0)
                        {
                            return Common.Resource.Resource.auxChl + "[" + Common.Unit.Text(Common.AuxDataType.UnitType(_auxDataType)) + "]";
                        }
						
						// A channel label comes from Common.AuxDataType.TextAux, which receives
						// the data type, the full key and the mapped aux ID.
						return Common.AuxDataType.TextAux(_auxDataType, _auxKey, _mapAuxID, true);
                    }
                }
                else if (_AxisType >= Common.Nda.Curve.AxisType.DbcType && (int)_AxisType < 199999)//Dbc Start
                {
                    if (_AxisType == Common.Nda.Curve.AxisType.DbcType)
                    {
                        // The DBC header uses the enum name itself, while the custom-variable,
                        // parameter and adapter headers below use resource text.
                        return _AxisType.ToString();
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(_signalName))
                            return "DBC" + (_AxisType - Common.Nda.Curve.AxisType.DbcType).ToString();
                        return _signalName;
                    }
                }
                else if (_AxisType >= Common.Nda.Curve.AxisType.SmbusType && (int)_AxisType < 299999)//SMBUS Start
                {
                    if (_AxisType == Common.Nda.Curve.AxisType.SmbusType)
                    {
                        return _AxisType.ToString();
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(_signalName))
							return "SMBUS" + (_AxisType - Common.Nda.Curve.AxisType.SmbusType).ToString();
                        return _signalName;
                    }
                }
                else if (_AxisType >= Common.Nda.Curve.AxisType.CustomVarIn && (int)_AxisType < 399999) // Custom Var(VarIn) Start
                {
                    if (_AxisType == Common.Nda.Curve.AxisType.CustomVarIn)
                    {
                        return Common.Resource.Resource.CustomVar;
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(_signalName))
							return "Var" + (_AxisType - Common.Nda.Curve.AxisType.CustomVarIn).ToString();
                        return _signalName;
                    }
                }
                else if (_AxisType >= Common.Nda.Curve.AxisType.VarParamIn && (int)_AxisType < 499998) // DfParam(VarParamIn) Start
                {
                    if (_AxisType == Common.Nda.Curve.AxisType.VarParamIn)
                    {
                        return Common.Resource.Resource.VarParam;
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(_signalName))
							return "VarParam" + (_AxisType - Common.Nda.Curve.AxisType.VarParamIn).ToString();
                        return _signalName;
                    }
                }
                else if (_AxisType >= Common.Nda.Curve.AxisType.AdapterRead && (int)_AxisType < 1199999) // Adapter Start
                {
                    if (_AxisType == Common.Nda.Curve.AxisType.AdapterRead)
                    {
                        return Common.Resource.Resource.AdapterParam;
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(_signalName))
							return "Adapter" + (_AxisType - Common.Nda.Curve.AxisType.AdapterRead).ToString();
                        return _signalName;
                    }
                }
                else
                {
                    return Common.Nda.Curve.Text(_AxisType);
                }
            }
        }
        /// <summary>
        /// Curve-list node that owns one CurveParam. Assigning Curve also refreshes the label,
        /// which is why RefreshCurrTreeNode swaps in a whole new object. Code that only changes
        /// LabelName on the existing object, as btnAdd_Click and MenuItemRename_Click do, must set
        /// Text itself.
        /// </summary>
        public class NodeCurve : Node
        {
            Common.CurveParam _curve = new Common.CurveParam();
            public Common.CurveParam Curve
            {
                get { return _curve; }
                set
                {
                    _curve = value;
                    this.Text = _curve.ToString();
                }
            }

            public override string ToString()
            {
                // Same text the Curve setter writes into Text, so the label and ToString agree
                // after each assignment.
                return _curve.ToString();
            }
        }

        /// <summary>
        /// Appends a curve node whose check box starts from the curve's IsShow flag. The check
        /// state goes back into IsShow only when btnxOk_Click runs.
        /// </summary>
        NodeCurve AddCurveToTree(Common.CurveParam cur)
        {
            NodeCurve c = new NodeCurve();
            c.Curve = cur;
            c.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.CheckBox;
            c.CheckBoxVisible = true;
            c.Checked = cur.IsShow;
            advTreeCurveList.Nodes.Add(c);
            return c;
        }

        /// <summary>
        /// 初始化X轴
        /// </summary>
        void InitXAxis()
        {
            // X entries are radio buttons. The first one is selected and checked so that an X is
            // always chosen. Checking it runs advTreeX_AfterCheck, which builds the Y trees for
            // that X. An empty X list leaves nothing checked, and the Y trees stay empty.
            InitAxis(advTreeX,_XAxis);
            if (advTreeX.Nodes.Count > 0)
            {
                advTreeX.SelectedNode = advTreeX.Nodes[0];
                advTreeX.SelectedNode.Checked = true;
            }
        }

        /// <summary>
        /// Clears the tree and adds one radio-button node per quantity, with no children. Aux and
        /// signal groups are added afterwards by SetYAxis, so this call also removes them, which
        /// matters when the X quantity changes.
        /// </summary>
        void InitAxis(AdvTree advTree , Common.Nda.Curve.AxisType[] axisTypes)
        {
            advTree.Nodes.Clear();
            foreach (Common.Nda.Curve.AxisType e in axisTypes)
            {
                // A null file disables the filter, so every listed quantity appears. With a file,
                // a quantity the file reports no data for is left out.
                if (_file == null || _file.DetailExistsType(e))
                {
                    // Plain quantity node: data type Normal, key 0 and map ID 0, so its label
                    // comes from the non-aux branches of ToString.
                    NodeAxis c = new NodeAxis(e, Common.AuxDataType.type.Normal, 0, 0);
                    c.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                    c.CheckBoxVisible = true;
                    advTree.Nodes.Add(c); 
                }
            }
        }

        /// <summary>
        /// Finds or creates the group node for the unit type of auxDataType, then adds a channel
        /// under it when nAuxKey is non-zero. Groups are matched by unit type, not data type, so
        /// two aux data types with the same unit share one group. The group keeps the data type of
        /// whichever call created it. A call with key 0 only makes sure the group exists, as the
        /// no-file branch of SetYAxis does.
        /// </summary>
        void AddAuxAxis(AdvTree advTree, Common.AuxDataType.type auxDataType, long nAuxKey, int nMaxAuxID)
        {
            NodeAxis c = null;
            Common.Unit.type unitType = Common.AuxDataType.UnitType(auxDataType);
            foreach (NodeAxis a in advTree.Nodes)
            {
                if (a == null) continue;
                if (a.AxisType == Common.Nda.Curve.AxisType.AuxType && Common.AuxDataType.UnitType(a.AuxDataType) == unitType)
                {
                    c = a;
                    break;
                }
            }

            // A new group is a radio button like the plain quantities, so it competes with them
            // for the single top-level choice on that axis.
            if (c == null)
            {
                c = new NodeAxis(Common.Nda.Curve.AxisType.AuxType, auxDataType, 0, 0);
                c.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                c.CheckBoxVisible = true;
                advTree.Nodes.Add(c);
            }
            // Channels are check boxes, so several channels under one group can be drawn on the
            // same axis at once.
            if (nAuxKey != 0)
            {
                NodeAxis ca = new NodeAxis(Common.Nda.Curve.AxisType.AuxType, auxDataType, nAuxKey, nMaxAuxID);
                ca.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.CheckBox;
                ca.CheckBoxVisible = true;
                c.Nodes.Add(ca);
            }           
        }

        /// <summary>
        /// ndf version of AddAuxAxis. It groups by the exact UnitIndex rather than by unit type, so
        /// two ndf channels with different unit indexes of the same kind land in separate groups. A
        /// blank name only makes sure the group exists.
        /// </summary>
        void AddAuxAxis(AdvTree advTree, string  strAuxKey, Common.Unit.UnitIndex u)
        {
            NodeAxis c = null;

            foreach (NodeAxis a in advTree.Nodes)
            {
                if (a == null) continue;
                if (a.AxisType == Common.Nda.Curve.AxisType.AuxType
                    && a.AuxDataType == Common.AuxDataType.type.ndf辅助通道
                    && a.NdfAuxUnitIndex == u)
                {
                    c = a;
                    break;
                }
            }

            if (c == null)
            {
                c = new NodeAxis(string.Empty, u);
                c.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                c.CheckBoxVisible = true;
                advTree.Nodes.Add(c);
            }

            if (!string.IsNullOrWhiteSpace(strAuxKey))
            {
                NodeAxis ca = new NodeAxis(strAuxKey, u);
                ca.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.CheckBox;
                ca.CheckBoxVisible = true;
                c.Nodes.Add(ca);
            }
        }

        /// <summary>
        /// This wrapper and the four after it each pass their family's header value to AddNodeAxis,
        /// so a signal value and its family header always travel together. Calling one with the
        /// header value itself only adds the header.
        /// </summary>
        void AddDbcAxis(AdvTree advTree,Common.Nda.Curve.AxisType axisType,string strName = "", string strUnit = "")
        {            
            AddNodeAxis(advTree,axisType, Common.Nda.Curve.AxisType.DbcType, strName, strUnit);
        }

        void AddSmbusAxis(AdvTree advTree, Common.Nda.Curve.AxisType axisType, string strName = "", string strUnit = "")
        {
            AddNodeAxis(advTree, axisType, Common.Nda.Curve.AxisType.SmbusType, strName, strUnit);
        }

        void AddCustomVarAxis(AdvTree advTree, Common.Nda.Curve.AxisType axisType, string strName = "", string strUnit = "")
        {
            AddNodeAxis(advTree, axisType, Common.Nda.Curve.AxisType.CustomVarIn, strName, strUnit);
        }

        void AddDfParam9Axis(AdvTree advTree, Common.Nda.Curve.AxisType axisType, string strName = "", string strUnit = "")
        {
            AddNodeAxis(advTree, axisType,Common.Nda.Curve.AxisType.VarParamIn, strName, strUnit);
        }

        void AddAdapterAxis(AdvTree advTree, Common.Nda.Curve.AxisType axisType, string strName = "", string strUnit = "")
        {
            AddNodeAxis(advTree, axisType, Common.Nda.Curve.AxisType.AdapterRead, strName, strUnit);
        }

        /// <summary>
        /// Finds the top-level node whose AxisType equals AddType, the family header, and creates
        /// it as a radio button if missing. It then adds axisType as a check-box child unless
        /// axisType is the header itself. The header is built with the name and unit of the first
        /// signal that caused it, but ToString ignores the name for the exact header value, so the
        /// header label does not change. Exceptions are logged and swallowed, so one bad entry does
        /// not stop the caller's loop over the remaining signals.
        /// </summary>
        void AddNodeAxis(AdvTree advTree, Common.Nda.Curve.AxisType axisType,
            Common.Nda.Curve.AxisType AddType,string strName = "", string strUnit = "")
        {
            try
            {
                NodeAxis c = null;

                foreach (NodeAxis a in advTree.Nodes)
                {
                    if (a == null) continue;
                    if (a.AxisType == AddType)
                    {
                        c = a;
                        break;
                    }
                }

                if (c == null)
                {
                    c = new NodeAxis(AddType, Common.AuxDataType.type.Normal, 0, 0, strName, strUnit);
                    c.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                    c.CheckBoxVisible = true;
                    advTree.Nodes.Add(c);
                }
                if (axisType != AddType)
                {
                    NodeAxis ca = new NodeAxis(axisType, Common.AuxDataType.type.Normal, 0, 0, strName, strUnit);
                    ca.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.CheckBox;
                    ca.CheckBoxVisible = true;
                    c.Nodes.Add(ca);
                }
            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(exc.ToString());
            }
        }

        /// <summary>
        /// The order matters. The line-type list must exist before any X check sets SelectedIndex,
        /// and the X tree and, through its handler, the Y trees must exist before InitCurverListBox
        /// selects a curve, because loading a curve indexes Nodes[0] of each Y tree. Any exception
        /// is logged, and the dialog stays open with whatever was built so far.
        /// </summary>
        private void CurverConfigWnd_Load(object sender, EventArgs e)
        {
            try
            {
                // Adds Common.LineType values 1, 2 and 3 in order, so combo index i always stands
                // for type i + 1. RefreshCurrTreeNode adds 1 to SelectedIndex and
                // advTreeCurveList_AfterNodeSelect subtracts 1 from the stored type, so both
                // depend on this order.
                for (int i = 1; i < 4; i++)
                {
                    comboBoxLineType.Items.Add(Common.LineType.Text((Common.LineType.type)i));
                }
                // In a DropDownList combo, assigning Text selects the item with that text, so the
                // 实线 entry starts selected.
                comboBoxLineType.Text = Common.LineType.Text(Common.LineType.type.实线);

                InitXAxis();

                InitCurverListBox();

            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(exc.ToString());
            }


        }

        /// <summary>
        /// Runs whenever an X node's check changes, whether from the user or from code. A top-level
        /// node the user tries to uncheck is checked again, and the method returns. That re-check
        /// raises this handler again, and the nested call does the rebuild. Otherwise the Y trees
        /// are rebuilt for the new X, the grid is emptied, the line-type choice is reset, and the
        /// selected curve is rebuilt from the empty grid. Changing X therefore drops every Y line
        /// of the current curve, unless the guard flag blocks the refresh during a curve load.
        /// </summary>
        private void advTreeX_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            try
            {
                if (advTreeX.SelectedNode != null)
                {
                    if (advTreeX.SelectedNode.Level == 0)
                    {
                        if (!advTreeX.SelectedNode.Checked)
                        {
                            advTreeX.SelectedNode.Checked = true;
                            return;
                        }
                    }

                    NodeAxis n = advTreeX.SelectedNode as NodeAxis;
                    if (n != null)
                    {
                        // SetYAxis checks the first node of each Y tree, which can add rows
                        // through the Y handlers. The grid is cleared only afterwards, so those
                        // rows are dropped as well and the new X starts with no lines.
                        SetYAxis(n.AxisType);
                        dataGridViewLine.Rows.Clear();
                    }

                }

                {
                    // Runs even when no X node is selected. In that case type stays None, and the
                    // line-type panel is hidden.
                    Common.Nda.Curve.AxisType type = Common.Nda.Curve.AxisType.None;

                    NodeAxis nodeAxisX = advTreeX.SelectedNode as NodeAxis;
                    if (nodeAxisX != null)
                    {
                        type = nodeAxisX.AxisType;
                    }

                    // The line-type selector is shown only for ChargeMinusDischargeVoltage and
                    // Temperature, and it defaults to index 1. Any other X forces index 0 and
                    // hides the panel. Setting SelectedIndex raises
                    // comboBoxLineType_SelectedIndexChanged, which also refreshes the curve.
                    if (type == Common.Nda.Curve.AxisType.ChargeMinusDischargeVoltage)
                    {
                        comboBoxLineType.SelectedIndex = 1;
                        panelLineType.Visible = true;
                    }
                    else if (type == Common.Nda.Curve.AxisType.Temperature)
                    {
                        comboBoxLineType.SelectedIndex = 1;
                        panelLineType.Visible = true;
                    }
                    else
                    {
                        comboBoxLineType.SelectedIndex = 0;
                        panelLineType.Visible = false;
                    }

                    // Writes the new X type, the colour and the now-empty line list into the
                    // selected curve. During a curve load the guard flag makes this a no-op.
                    NodeCurve node = advTreeCurveList.SelectedNode as NodeCurve;
                    RefreshCurrTreeNode(node);

                }
            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(string.Format("advTreeX_AfterCheck {0}", exc.ToString()));
            }
        }

        /// <summary>
        /// Rebuilds all four Y trees for the given X. Each tree first gets the quantities mapped to
        /// xAxis, filtered by the file. When AuxCurve is set and X is Time or ResetTime, aux groups
        /// and signal families are added. Finally each tree selects and checks its first node. An X
        /// with no entry in _YAxis returns before any tree is touched.
        /// </summary>
        void SetYAxis(Common.Nda.Curve.AxisType xAxis)
        {
            if (!_YAxis.ContainsKey(xAxis))
            {
                return;
            }
            Common.Nda.Curve.AxisType[] axisTypes =
                _YAxis[xAxis];

            // The four Y trees always receive identical contents. Only the handler attached to
            // each tree differs, through its axis and default colour.
            List<AdvTree> listAdvTree = new List<AdvTree>() { advTreeY1, advTreeY2, advTreeY3, advTreeY4 };

            foreach ( AdvTree advTree in listAdvTree )
             {
                 // Each BeginUpdate is matched by the EndUpdate in the last loop. The early return
                 // above happens before any BeginUpdate, so no tree is left suspended.
                 advTree.BeginUpdate();
                InitAxis(advTree, axisTypes);
             }

            if (AuxCurve)
            {
                if (xAxis == Common.Nda.Curve.AxisType.Time || xAxis == Common.Nda.Curve.AxisType.ResetTime)
                {
                    if (_file != null)
                    {
                        // Every aux channel the file lists is added to every Y tree. ndf channels
                        // go by name and unit index; the others go by data type, key and map ID.
                        foreach (Common.AuxDataTypeItem auxItem in Common.AuxDataType.GetAllAuxDataType(_file))
                        {
                            foreach (AdvTree advTree in listAdvTree)
                            {
								if(auxItem.AuxDataTypee == Common.AuxDataType.type.ndf辅助通道)
								{
                                    AddAuxAxis(advTree, auxItem.NdfAuxKey, auxItem.NdfAuxUnitIndex);
								}
								else
								{
									AddAuxAxis(advTree, auxItem.AuxDataTypee, auxItem.AuxKey, auxItem.MapAuxID);
								}
                            }
                        }

                        //添加特殊通道
                        if (_file is Common.Ndc.NdcFile)
                        {
                            Common.Ndc.NdcFile ndcFile = (Common.Ndc.NdcFile)_file;
                            if (ndcFile.GetAuxDBCCount() > 0)
                            {
                                foreach (Tuple<Common.Nda.Curve.AxisType, string[], Common.DBCSignal> dbcParamInfo in ndcFile.GetAllDbc())
                                {
                                    foreach (AdvTree advTree in listAdvTree)
                                    {
                                        AddDbcAxis(advTree, dbcParamInfo.Item1, dbcParamInfo.Item3.strName, dbcParamInfo.Item3.Unit);
                                    }
                                }
                                foreach (Tuple<Common.Nda.Curve.AxisType, string[], Common.BitRegister> smbusParamInfo in ndcFile.GetAllSmbus())
                                {
                                    foreach (AdvTree advTree in listAdvTree)
                                    {
                                        AddSmbusAxis(advTree, smbusParamInfo.Item1, smbusParamInfo.Item3.Name, smbusParamInfo.Item3.Unit);
                                    }
                                }
                                foreach (Tuple<Common.Nda.Curve.AxisType, string[], Common.CustomVar> customVarParamInfo in ndcFile.GetAllCustomVar())
                                {
                                    foreach (AdvTree advTree in listAdvTree)
                                    {
                                        AddCustomVarAxis(advTree, customVarParamInfo.Item1, customVarParamInfo.Item3.Name, customVarParamInfo.Item3.Unit);
                                    }
                                }
                                foreach (Tuple<Common.Nda.Curve.AxisType, string[], Common.AdapterRtDfItem> adapterParamInfo in ndcFile.GetAllAdapter())
                                {
                                    foreach (AdvTree advTree in listAdvTree)
                                    {
                                        AddAdapterAxis(advTree, adapterParamInfo.Item1, adapterParamInfo.Item3.Name, adapterParamInfo.Item3.Unit);
                                    }
                                }
                            }
                        }
                        foreach (Tuple<Common.Nda.Curve.AxisType, string[], Common.DfParam> dfParam9 in _file.GetDfParam9s())
                        {
                            foreach (AdvTree advTree in listAdvTree)
                            {
                                AddDfParam9Axis(advTree, dfParam9.Item1, dfParam9.Item3.TypeName, dfParam9.Item3.UnitText);
                            }
                        }
                    }
                    else
                    {
                        // Without a file, each tree gets empty placeholder groups and family
                        // headers only, with no channels or signals under them. Lines on these
                        // axes can then only be the group placeholders.
                        foreach (AdvTree advTree in listAdvTree)
                        { 
                            AddAuxAxis(advTree, Common.AuxDataType.type.ad量化值, 0, 0);
							AddAuxAxis(advTree, Common.AuxDataType.type.mos温度, 0, 0);
							AddAuxAxis(advTree, Common.AuxDataType.type.芯片温度, 0, 0);
							AddAuxAxis(advTree, Common.AuxDataType.type.外壳温度, 0, 0);
							AddAuxAxis(advTree, Common.AuxDataType.type.三合一电流, 0, 0);
							AddAuxAxis(advTree, Common.AuxDataType.type.磁环电流, 0, 0); 
                            AddDbcAxis(advTree, Common.Nda.Curve.AxisType.DbcType);
                            AddSmbusAxis(advTree, Common.Nda.Curve.AxisType.SmbusType);
                            AddCustomVarAxis(advTree, Common.Nda.Curve.AxisType.CustomVarIn);
                            AddDfParam9Axis(advTree, Common.Nda.Curve.AxisType.VarParamIn);
                            AddAdapterAxis(advTree, Common.Nda.Curve.AxisType.AdapterRead);
                        }
                    }
                }   
            }
            // Assumes each tree has at least one node. That holds when the mapped Y list keeps an
            // entry after file filtering, or when aux groups or signal headers were added.
            // Checking the first node runs that tree's AfterCheck handler.
            foreach (AdvTree advTree in listAdvTree)
            {
                {
                    advTree.SelectedNode = advTree.Nodes[0];
                    advTree.SelectedNode.Checked = true;
                }
                advTree.EndUpdate();
            }

        }      

        /// <summary>
        /// Acts only on real mouse clicks, meaning only when the event args are MouseEventArgs.
        /// Clicking a top-level node's text then checks it, so picking a group or quantity by its
        /// label works like clicking its radio button. The check raises the tree's AfterCheck
        /// handler as usual.
        /// </summary>
        private void advTree_Click(object sender, EventArgs e)
        {
            AdvTree advTree = sender as AdvTree;
           MouseEventArgs m = e as MouseEventArgs;

            if (advTree != null && advTree.SelectedNode != null && m != null)
            {
                if (advTree.SelectedNode.Level == 0)
                {
                    advTree.SelectedNode.Checked = true;
                }
            }
        }

        /// <summary>
        /// Each Y tree is bound to a fixed grid axis and default colour: Y1 is YLeft in red, Y2 is
        /// YRight in blue, Y3 is YRight1of1 in SkyBlue, and Y4 is YRight2of1 in green. Lines always
        /// start visible. The colour is applied only when AddYLine creates a new row, so a reused
        /// row keeps the colour the user chose.
        /// </summary>
        private void advTreeY1_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            advTreeY_AfterCheck(advTreeY1, Common.Nda.Curve.YAxisType.YLeft,Color.Red,true);
        }

        private void advTreeY2_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            advTreeY_AfterCheck(advTreeY2, Common.Nda.Curve.YAxisType.YRight, Color.Blue,true);
        }

        private void advTreeY3_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            advTreeY_AfterCheck(advTreeY3, Common.Nda.Curve.YAxisType.YRight1of1, Color.SkyBlue,true);
        }

        private void advTreeY4_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            advTreeY_AfterCheck(advTreeY4, Common.Nda.Curve.YAxisType.YRight2of1, Color.Green,true);
        }

        /// <summary>
        /// Turns the Y tree's check state into grid rows for one axis. A top-level node with no
        /// children is a single quantity and replaces the axis line. For a group, every checked
        /// child gets a row. If no child is checked, the group itself gives a placeholder row. The
        /// selected curve is refreshed at the end even when no X or Y node is selected.
        /// </summary>
        void advTreeY_AfterCheck(AdvTree advTreeY, Common.Nda.Curve.YAxisType yAxisType, Color defaultColor, bool bShow)
        {
            if (!_isEnableRefreshSgcCurverTable)
            {
                return;
            }          

            NodeAxis axisX = advTreeX.SelectedNode as NodeAxis;
            NodeAxis axisY = advTreeY.SelectedNode as NodeAxis;
            if (axisX != null && axisY != null)
            {
                // Top-level nodes act as radio buttons that cannot be cleared. An uncheck is
                // reversed, and the re-check raises this handler again to do the real work.
                if (axisY.Level == 0)
                {
                    if (!axisY.Checked)//首级节点不允许改变状态
                    {
                        axisY.Checked = true;
                        return;
                    }
                }


                if (axisY.Level == 0 && axisY.Nodes.Count == 0)
                {
                    AddYLine(yAxisType, axisX.AxisType, axisY, defaultColor, bShow);
                }
                else
                {
                    NodeAxis nodeAxis = axisY;
                    // When a child is checked while its group is not, the group is checked first,
                    // and the children of every other group are unchecked. Checking the group
                    // raises this handler again with the child still selected. That nested call,
                    // now finding the group checked, adds the lines, so the outer call returns
                    // without adding anything.
                    if (nodeAxis.Level == 1)
                    {
                        nodeAxis = axisY.Parent as NodeAxis;
                        if (!nodeAxis.Checked)//首层节点勾选后，才能选择子节点
                        {
                            nodeAxis.Checked = true;

                            //取消别的一级节点选中的状态   
                            foreach (NodeAxis axis in advTreeY.Nodes)
                            {
                                if (axis != nodeAxis)
                                {
                                    foreach (NodeAxis nodeAxis2 in axis.Nodes)
                                    {
                                        nodeAxis2.Checked = false;
                                    }
                                }
                            }

                            return;
                        }
                    }
                    // An unchecked child has its row on this axis removed first, so the loop below
                    // re-adds only the children that are still checked.
                    if (!axisY.Checked)//子节点选择勾选后，开始添加，或删除节点
                    {
                        RemoveAuxYLine(yAxisType, axisY);
                    }

                    bool bHaveChecked = false;

                    // Example: in a group with channels A and B, checking A gives row A, and
                    // checking B then adds row B beside it. Unchecking A removes A and keeps B,
                    // and unchecking B as well leaves only the group's placeholder row. Rows that
                    // already exist are reused by AddYLine, so their colours survive.
                    foreach (NodeAxis node in nodeAxis.Nodes)
                    {
                        if (node != null && node.Checked)
                        {
                            bHaveChecked = true;
                            AddYLine(yAxisType, axisX.AxisType, node, defaultColor, bShow);
                        }
                    }

                    if (!bHaveChecked)
                    {
                        AddYLine(yAxisType, axisX.AxisType, nodeAxis, defaultColor, bShow);
                    }


                }
            }
            NodeCurve node2 = advTreeCurveList.SelectedNode as NodeCurve;
            RefreshCurrTreeNode(node2);
        }

        /// <summary>
        /// 删掉其他通道
        /// </summary>
        /// <param name="yLine"></param>
        void RemoveAuxYLine(Common.Nda.Curve.YAxisType yAxisType, NodeAxis yLine)
        {
            List<DataGridViewRow> removeList = new List<DataGridViewRow>();
            foreach (DataGridViewRow d in dataGridViewLine.Rows)
            {
                // Casts assume every row carries a YAxisType in colAxis and a NodeAxis in
                // colYAxis. Both are set by AddYLine, the only code that adds rows.
                if ((Common.Nda.Curve.YAxisType)d.Cells[colAxis.Name].Value == yAxisType)
                {
                    if ((NodeAxis)d.Cells[colYAxis.Name].Value == yLine)
                    {
                        removeList.Add(d);
                    }
                }
            }

            foreach (DataGridViewRow d in removeList)
            {
                dataGridViewLine.Rows.Remove(d);
            }
        }

        /// <summary>
        /// Makes sure the grid has a row on yAxisType showing yLine. What else stays on that axis
        /// depends on yLine's family. None clears the axis. Aux channels of one unit type may share
        /// the axis. Signals of one family may share it, and the family header row is reused. Any
        /// other quantity gets the axis to itself. A new row gets the default colour, the show flag
        /// and the X text. A reused row keeps its colour and show flag and only takes the new Y
        /// node. Rows are renumbered at the end.
        /// </summary>
        void AddYLine(Common.Nda.Curve.YAxisType yAxisType, Common.Nda.Curve.AxisType xAxisValue, NodeAxis yLine, Color defaultColor, bool bShow)
        {                    
            // None means "no line on this axis": every row on the axis is removed, and no row is
            // added.
            if (yLine.AxisType == Common.Nda.Curve.AxisType.None)
            {
                List<DataGridViewRow> removeList = new List<DataGridViewRow>();
                foreach (DataGridViewRow d in dataGridViewLine.Rows)
                {
                   if ((Common.Nda.Curve.YAxisType)d.Cells[colAxis.Name].Value == yAxisType)
                   {
                        removeList.Add(d);
                   }
                }

                foreach (DataGridViewRow d in removeList)
                {
                    dataGridViewLine.Rows.Remove(d);
                }                
            }
            else if (yLine.AxisType == Common.Nda.Curve.AxisType.AuxType)
            {
                // Aux rule: rows on this axis that are not aux, or that have a different unit
                // type, are removed. Aux rows of the same unit stay, so several channels can share
                // one axis. The row already holding this node, or a group placeholder row, is
                // reused. For example, a placeholder row for a unit group becomes the first
                // channel row when a channel of that unit is checked.
                DataGridViewRow c = null;
                List<DataGridViewRow> removeList = new List<DataGridViewRow>();
                foreach (DataGridViewRow d in dataGridViewLine.Rows)
                {
                    if ((Common.Nda.Curve.YAxisType)d.Cells[colAxis.Name].Value == yAxisType)
                    {
                        NodeAxis na = (NodeAxis)d.Cells[colYAxis.Name].Value;
                        if (na == yLine)
                        {
                            c = d;
                        }
                        else if (na.AuxID == 0 && na.TypeID == 0 && string.IsNullOrWhiteSpace(na.NdfAuxKey))
                        {
                            c = d;
                        }
                        else if (na.AxisType != yLine.AxisType)
                        {
                            removeList.Add(d);
                        }
                        else if (Common.AuxDataType.UnitType(na.AuxDataType) != Common.AuxDataType.UnitType(yLine.AuxDataType))
                        {
                            removeList.Add(d);
                        }
                    }
                }

                foreach (DataGridViewRow d in removeList)
                {
                    dataGridViewLine.Rows.Remove(d);
                }

                if (c == null)
                {
                    this.dataGridViewLine.Rows.Add();
                    c = dataGridViewLine.Rows[dataGridViewLine.RowCount - 1];

                    c.Cells[colAxis.Name].Value = yAxisType;
                    c.Cells[colChecked.Name].Value = bShow;
                    c.Cells[colColor.Name].Style.BackColor = defaultColor;
                    c.Cells[colColor.Name].Style.SelectionBackColor = defaultColor;
                    c.Cells[colXAxis.Name].Value = Common.Nda.Curve.Text(xAxisValue);
                }
                // Set on reused rows too. That is how a placeholder row turns into the checked
                // channel, or a family header row into its first signal.
                c.Cells[colYAxis.Name].Value = yLine;
            }
            else if (yLine.AxisType >= Common.Nda.Curve.AxisType.DbcType && (int)yLine.AxisType < 199999)
            {
                // DBC rule: rows on this axis outside DbcType up to 199999 are removed. Other DBC
                // signals on the axis stay, so several signals can share it. The row already
                // holding this node, or a header row, is reused.
                DataGridViewRow c = null;
                List<DataGridViewRow> removeList = new List<DataGridViewRow>();
                foreach (DataGridViewRow d in dataGridViewLine.Rows)
                {
                    if ((Common.Nda.Curve.YAxisType)d.Cells[colAxis.Name].Value == yAxisType)
                    {
                        NodeAxis na = (NodeAxis)d.Cells[colYAxis.Name].Value;
                        if (na == yLine)
                        {
                            c = d;
                        }
                        else if (na.AxisType == Common.Nda.Curve.AxisType.DbcType)
                        {
                            c = d;
                        }
                        else if (na.AxisType < Common.Nda.Curve.AxisType.DbcType || (int)na.AxisType >= 199999)
                        {
                            removeList.Add(d);
                        }
                    }
                }

                foreach (DataGridViewRow d in removeList)
                {
                    dataGridViewLine.Rows.Remove(d);
                }

                if (c == null)
                {
                    this.dataGridViewLine.Rows.Add();
                    c = dataGridViewLine.Rows[dataGridViewLine.RowCount - 1];

                    c.Cells[colAxis.Name].Value = yAxisType;
                    c.Cells[colChecked.Name].Value = bShow;
                    c.Cells[colColor.Name].Style.BackColor = defaultColor;
                    c.Cells[colColor.Name].Style.SelectionBackColor = defaultColor;
                    c.Cells[colXAxis.Name].Value = Common.Nda.Curve.Text(xAxisValue);
                }
                c.Cells[colYAxis.Name].Value = yLine;
            }
            else if (yLine.AxisType >= Common.Nda.Curve.AxisType.SmbusType && (int)yLine.AxisType < 299999)
            {
                // SMBUS rule, the same as the DBC one, with the range SmbusType up to 299999 and
                // the SMBUS header row reused.
                DataGridViewRow c = null;
                List<DataGridViewRow> removeList = new List<DataGridViewRow>();
                foreach (DataGridViewRow d in dataGridViewLine.Rows)
                {
                    if ((Common.Nda.Curve.YAxisType)d.Cells[colAxis.Name].Value == yAxisType)
                    {
                        NodeAxis na = (NodeAxis)d.Cells[colYAxis.Name].Value;
                        if (na == yLine)
                        {
                            c = d;
                        }
                        else if (na.AxisType == Common.Nda.Curve.AxisType.SmbusType)
                        {
                            c = d;
                        }
                        else if (na.AxisType < Common.Nda.Curve.AxisType.SmbusType || (int)na.AxisType >= 299999)
                        {
                            removeList.Add(d);
                        }
                    }
                }

                foreach (DataGridViewRow d in removeList)
                {
                    dataGridViewLine.Rows.Remove(d);
                }

                if (c == null)
                {
                    this.dataGridViewLine.Rows.Add();
                    c = dataGridViewLine.Rows[dataGridViewLine.RowCount - 1];

                    c.Cells[colAxis.Name].Value = yAxisType;
                    c.Cells[colChecked.Name].Value = bShow;
                    c.Cells[colColor.Name].Style.BackColor = defaultColor;
                    c.Cells[colColor.Name].Style.SelectionBackColor = defaultColor;
                    c.Cells[colXAxis.Name].Value = Common.Nda.Curve.Text(xAxisValue);
                }
                c.Cells[colYAxis.Name].Value = yLine;
            }
            else if (yLine.AxisType >= Common.Nda.Curve.AxisType.CustomVarIn && (int)yLine.AxisType < 399999)
            {
                // Custom-variable rule, the same as the DBC one, with the range CustomVarIn up to
                // 399999 and the CustomVarIn header row reused.
                DataGridViewRow c = null;
                List<DataGridViewRow> removeList = new List<DataGridViewRow>();
                foreach (DataGridViewRow d in dataGridViewLine.Rows)
                {
                    if ((Common.Nda.Curve.YAxisType)d.Cells[colAxis.Name].Value == yAxisType)
                    {
                        NodeAxis na = (NodeAxis)d.Cells[colYAxis.Name].Value;
                        if (na == yLine)
                        {
                            c = d;
                        }
                        else if (na.AxisType == Common.Nda.Curve.AxisType.CustomVarIn)
                        {
                            c = d;
                        }
                        else if (na.AxisType < Common.Nda.Curve.AxisType.CustomVarIn || (int)na.AxisType >= 399999)
                        {
                            removeList.Add(d);
                        }
                    }
                }

                foreach (DataGridViewRow d in removeList)
                {
                    dataGridViewLine.Rows.Remove(d);
                }

                if (c == null)
                {
                    this.dataGridViewLine.Rows.Add();
                    c = dataGridViewLine.Rows[dataGridViewLine.RowCount - 1];

                    c.Cells[colAxis.Name].Value = yAxisType;
                    c.Cells[colChecked.Name].Value = bShow;
                    c.Cells[colColor.Name].Style.BackColor = defaultColor;
                    c.Cells[colColor.Name].Style.SelectionBackColor = defaultColor;
                    c.Cells[colXAxis.Name].Value = Common.Nda.Curve.Text(xAxisValue);
                }
                c.Cells[colYAxis.Name].Value = yLine;
            }
            else if (yLine.AxisType >= Common.Nda.Curve.AxisType.VarParamIn && (int)yLine.AxisType < 499998)
            {
                // Parameter rule, the same as the DBC one, with the range VarParamIn up to 499998
                // and the VarParamIn header row reused.
                DataGridViewRow c = null;
                List<DataGridViewRow> removeList = new List<DataGridViewRow>();
                foreach (DataGridViewRow d in dataGridViewLine.Rows)
                {
                    if ((Common.Nda.Curve.YAxisType)d.Cells[colAxis.Name].Value == yAxisType)
                    {
                        NodeAxis na = (NodeAxis)d.Cells[colYAxis.Name].Value;
                        if (na == yLine)
                        {
                            c = d;
                        }
                        else if (na.AxisType == Common.Nda.Curve.AxisType.VarParamIn)
                        {
                            c = d;
                        }
                        else if (na.AxisType < Common.Nda.Curve.AxisType.VarParamIn || (int)na.AxisType >= 499998)
                        {
                            removeList.Add(d);
                        }
                    }
                }

                foreach (DataGridViewRow d in removeList)
                {
                    dataGridViewLine.Rows.Remove(d);
                }

                if (c == null)
                {
                    this.dataGridViewLine.Rows.Add();
                    c = dataGridViewLine.Rows[dataGridViewLine.RowCount - 1];

                    c.Cells[colAxis.Name].Value = yAxisType;
                    c.Cells[colChecked.Name].Value = bShow;
                    c.Cells[colColor.Name].Style.BackColor = defaultColor;
                    c.Cells[colColor.Name].Style.SelectionBackColor = defaultColor;
                    c.Cells[colXAxis.Name].Value = Common.Nda.Curve.Text(xAxisValue);
                }
                c.Cells[colYAxis.Name].Value = yLine;
            }
            else if (yLine.AxisType >= Common.Nda.Curve.AxisType.AdapterRead && (int)yLine.AxisType < 1199999)
            {
                // Adapter rule, the same as the DBC one, with the range AdapterRead up to 1199999
                // and the AdapterRead header row reused.
                DataGridViewRow c = null;
                List<DataGridViewRow> removeList = new List<DataGridViewRow>();
                foreach (DataGridViewRow d in dataGridViewLine.Rows)
                {
                    if ((Common.Nda.Curve.YAxisType)d.Cells[colAxis.Name].Value == yAxisType)
                    {
                        NodeAxis na = (NodeAxis)d.Cells[colYAxis.Name].Value;
                        if (na == yLine)
                        {
                            c = d;
                        }
                        else if (na.AxisType == Common.Nda.Curve.AxisType.AdapterRead)
                        {
                            c = d;
                        }
                        else if (na.AxisType < Common.Nda.Curve.AxisType.AdapterRead || (int)na.AxisType >= 1199999)
                        {
                            removeList.Add(d);
                        }
                    }
                }

                foreach (DataGridViewRow d in removeList)
                {
                    dataGridViewLine.Rows.Remove(d);
                }

                if (c == null)
                {
                    this.dataGridViewLine.Rows.Add();
                    c = dataGridViewLine.Rows[dataGridViewLine.RowCount - 1];

                    c.Cells[colAxis.Name].Value = yAxisType;
                    c.Cells[colChecked.Name].Value = bShow;
                    c.Cells[colColor.Name].Style.BackColor = defaultColor;
                    c.Cells[colColor.Name].Style.SelectionBackColor = defaultColor;
                    c.Cells[colXAxis.Name].Value = Common.Nda.Curve.Text(xAxisValue);
                }
                c.Cells[colYAxis.Name].Value = yLine;
            }
			else
            {
                // A plain quantity allows one line per axis. Aux rows are removed, one other row
                // on the axis is overwritten in place and any further rows are removed.
                DataGridViewRow c = null;
                List<DataGridViewRow> removeList = new List<DataGridViewRow>();
                foreach (DataGridViewRow d in dataGridViewLine.Rows)
                {
                    if ((Common.Nda.Curve.YAxisType)d.Cells[colAxis.Name].Value == yAxisType)
                    {
                        // Uses "as", so a row whose Y cell does not hold a NodeAxis would throw
                        // here rather than be skipped.
                        if ((d.Cells[colYAxis.Name].Value as NodeAxis).AxisType == Common.Nda.Curve.AxisType.AuxType)
                        {
                            removeList.Add(d);
                        }
                        else if (c == null)
                        {
                            c = d;
                        }
                        else
                        {
                            removeList.Add(d);
                        }
                    }
                }

                foreach (DataGridViewRow d in removeList)
                {
                    dataGridViewLine.Rows.Remove(d);
                }

                if (c == null)
                {
                    this.dataGridViewLine.Rows.Add();
                    c = dataGridViewLine.Rows[dataGridViewLine.RowCount - 1];

                    c.Cells[colAxis.Name].Value = yAxisType;
                    c.Cells[colChecked.Name].Value = bShow;
                    c.Cells[colColor.Name].Style.BackColor = defaultColor;
                    c.Cells[colColor.Name].Style.SelectionBackColor = defaultColor;
                    c.Cells[colXAxis.Name].Value = Common.Nda.Curve.Text(xAxisValue);
                }
                c.Cells[colYAxis.Name].Value = yLine;
            }



            // Renumbers every row from 1 after any removal or append. For example, after the
            // middle row of three is removed, the remaining rows read 1 and 2.
            for (int i = 0; i < dataGridViewLine.RowCount; i++)
            {
                dataGridViewLine.Rows[i].Cells[colIndex.Name].Value = i + 1;
            }
        }

        /// <summary>
        /// Names the first curve that still has no Y lines instead of adding another, then selects
        /// it and clears the name box. A new curve is appended only when every existing curve has
        /// lines. In a fresh dialog, typing a name and pressing Add therefore just names the blank
        /// curve that Load created.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (var n in advTreeCurveList.Nodes)
                {
                    NodeCurve node = n as NodeCurve;

                    if (node != null && node.Curve.ListYLine.Count <= 0)
                    {
                        node.Curve.LabelName = txtCurverName.Text;
                        advTreeCurveList.SelectedNode = node;
                        // LabelName was changed on the existing CurveParam rather than through the
                        // Curve setter, so the label has to be refreshed by hand.
                        node.Text = node.Curve.ToString();
                        txtCurverName.Text = string.Empty;
                        return;
                    }
                }

                Common.CurveParam curv = new Common.CurveParam();
                curv.LabelName = txtCurverName.Text;
                NodeCurve nodeCurve = AddCurveToTree(curv);
                advTreeCurveList.SelectedNode = nodeCurve;

                txtCurverName.Text = string.Empty;


            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(string.Format("btnAdd_Click {0}", exc.ToString()));
            }
        }

        /// <summary>
        /// Builds a fresh CurveParam from the grid rows and the current X, colour and line-type
        /// controls, then swaps it into the node. Only LabelName, Q0 and the dQ/dV interval are
        /// carried over from the old curve. The grid is therefore the source of truth for the
        /// selected curve's lines, so any path that edits rows must end here.
        /// </summary>
        void RefreshCurrTreeNode(NodeCurve node)
        {
            if (node == null)
                return;
            // Blocked while advTreeCurveList_AfterNodeSelect loads a curve. Otherwise the
            // half-filled grid would be written over the curve that is still being read.
            if (!_isEnableRefreshSgcCurverTable)
            {
                return;
            }

            bool bQ0 = false;
            bool bDqdv = false;


            Common.CurveParam curv = new Common.CurveParam();
            foreach (DataGridViewRow d in dataGridViewLine.Rows)
            {

                Common.CurveLineParam LineParam = new Common.CurveLineParam();

                
                // Each row must hold a YAxisType, a bool show flag and a colour style, all of
                // which AddYLine sets on creation. The line colour is read from the cell style,
                // not from the cell value.
                LineParam.YAxisType = (Common.Nda.Curve.YAxisType)d.Cells[colAxis.Name].Value;
                LineParam.IsShow = (bool)d.Cells[colChecked.Name].Value;
                LineParam.Color = d.Cells[colColor.Name].Style.BackColor;

                NodeAxis axis = d.Cells[colYAxis.Name].Value as NodeAxis;
                // A row whose Y cell holds no NodeAxis adds no line. That is also the only way a
                // row is skipped.
                if (axis != null)
                {
                    // The Q0 and dQ/dV input panels follow the grid. Any Q0 line shows the Q0
                    // panel, and any IC or DV line shows the interval panel.
                    if (axis.AxisType == Common.Nda.Curve.AxisType.Q0)
                    {
                        bQ0 = true;
                    }
                    if (axis.AxisType == Common.Nda.Curve.AxisType.IC || axis.AxisType == Common.Nda.Curve.AxisType.DV)
                    {
                        bDqdv = true;
                    }
                    LineParam.AxisType = axis.AxisType;
                    LineParam.AuxDataType = axis.AuxDataType;
                    LineParam.AuxKey = axis.AuxKey;
                    LineParam.MapAuxID = axis.MapAuxID;
                    LineParam.SignalUnit = axis.SignalUnit;
                    LineParam.SignalName = axis.SignalName;
                    LineParam.NdfAuxKey = axis.NdfAuxKey;
                    LineParam.NdfAuxUnitIndex = axis.NdfAuxUnitIndex;
                    
                    curv.ListYLine.Add(LineParam);
                }
            }
            // The background colour lives only in the curverColor label's BackColor, so it is read
            // from there on every rebuild.
            curv.BackColor = this.curverColor.BackColor;
            curv.LabelName = node.Curve.LabelName;
            curv.Q0 = node.Curve.Q0;
            curv.DqdvVoltInterval = node.Curve.DqdvVoltInterval;
            // The combo index is offset by one from the type. For example, index 0 stores type 1,
            // and no selection (index -1) stores type 0.
            curv.LineTypee = (Common.LineType.type)(this.comboBoxLineType.SelectedIndex + 1);
            NodeAxis nx = advTreeX.SelectedNode as NodeAxis;
            if (nx != null)
            {
                // With no X node selected, XType keeps the default of a new CurveParam rather than
                // the old curve's value.
                curv.XType = nx.AxisType;
            }
            node.Curve = curv;
            node.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.CheckBox;
            node.CheckBoxVisible = true;
            // Every rebuild checks the node, so editing a curve turns its visibility check box
            // back on even if the user had cleared it.
            node.Checked = true;

            this.panelQ0.Visible = bQ0;
            this.panelDQDV.Visible = bDqdv;
          
        }


        /// <summary>
        /// Opens a colour dialog for the curve background. On OK the colour is stored on the
        /// curverColor label, which RefreshCurrTreeNode reads when it rebuilds the selected curve.
        /// Cancel changes nothing.
        /// </summary>
        private void curverColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.curverColor.BackColor = colorDialog.Color;
                NodeCurve node = advTreeCurveList.SelectedNode as NodeCurve;
                RefreshCurrTreeNode(node);
            }

        }

        /// <summary>
        /// Closes without the rebuild of _listCurve that btnxOk_Click performs.
        /// </summary>
        private void btnxCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Rebuilds _listCurve in tree order from the curve nodes and copies each node's check box
        /// into IsShow. Curves with no Y lines are dropped. For example, three nodes whose middle
        /// curve has no lines give a list of two. The cast result is not null-checked, which relies
        /// on every curve node being added through AddCurveToTree.
        /// </summary>
        private void btnxOk_Click(object sender, EventArgs e)
        {
            _listCurve.Clear();

            foreach (var n in advTreeCurveList.Nodes)
            {
                NodeCurve node = n as NodeCurve;

                Common.CurveParam cur = node.Curve;
                if (cur.ListYLine.Count > 0)
                {
                    cur.IsShow = node.Checked;
                    _listCurve.Add(cur);
                }
            }
            this.Close();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Delete is offered only when more than one curve is listed, so the menu can never remove
        /// the last curve.
        /// </summary>
        private void contextMenuStripCurveList_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if (advTreeCurveList.Nodes.Count <= 1)
                {
                    MenuItemDelete.Enabled = false;
                }
                else
                {
                    MenuItemDelete.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(string.Format("contextMenuStripCurveList_Opening {0}", exc.ToString()));
            }
        }

        /// <summary>
        /// Removes the selected node from the tree. The curve is gone from the result because
        /// btnxOk_Click rebuilds the list from the tree nodes.
        /// </summary>
        private void MenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Node node = advTreeCurveList.SelectedNode;
                advTreeCurveList.Nodes.Remove(node);
            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(string.Format("MenuItemDelete_Click {0}", exc.ToString()));
            }
        }

        /// <summary>
        /// Only LabelName changes, and in place, so the node text is refreshed here, the same as in
        /// btnAdd_Click.
        /// </summary>
        private void MenuItemRename_Click(object sender, EventArgs e)
        {
            try
            {
                NodeCurve node = advTreeCurveList.SelectedNode as NodeCurve;

                if (node != null)
                {
                    WndRename f =  new WndRename();
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        node.Curve.LabelName = f.CurveName;
                        node.Text = node.Curve.ToString();
                    }
                }
            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(string.Format("MenuItemDelete_Click {0}", exc.ToString()));
            }
        }

        /// <summary>
        /// Loads the selected curve into the editors. The X node matching its XType is checked,
        /// which rebuilds the Y trees and clears the grid. Each Y tree is then reset to its first
        /// node with every channel unchecked. The colour, line type, Q0 and dQ/dV interval are
        /// restored. Finally each saved line is replayed by checking its node and calling AddYLine
        /// with its stored colour and show flag. The guard flag is cleared throughout, so the node
        /// checks here neither fire Y-line edits nor overwrite the curve through
        /// RefreshCurrTreeNode.
        /// </summary>
        private void advTreeCurveList_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            try
            {
                NodeCurve node = advTreeCurveList.SelectedNode as NodeCurve;
                if (node == null)
                {
                    return;
                }

                //更新节点时候不响应 advTreeY_AfterCheck
                _isEnableRefreshSgcCurverTable = false;


                bool bQ0 = false;
                bool bDqdv = false;

                // If no X node has the curve's XType, the previous X stays checked and the Y trees
                // are not rebuilt for this curve.
                foreach (NodeAxis nodeX in advTreeX.Nodes)
                {
                    if (nodeX.AxisType == node.Curve.XType)
                    {
                        advTreeX.SelectedIndex = nodeX.Index;
                        nodeX.Checked = true;
                    }
                }

                // Each Y tree must already be filled, because Nodes[0] is read directly. An
                // exception here skips the rest of the load, and the finally block still
                // re-enables refreshes.
                advTreeY1.SelectedNode = advTreeY1.Nodes[0];
                advTreeY1.SelectedNode.Checked = true;
                advTreeY2.SelectedNode = advTreeY2.Nodes[0];
                advTreeY2.SelectedNode.Checked = true;
                advTreeY3.SelectedNode = advTreeY3.Nodes[0];
                advTreeY3.SelectedNode.Checked = true;
                advTreeY4.SelectedNode = advTreeY4.Nodes[0];
                advTreeY4.SelectedNode.Checked = true;

                // Channel check boxes are cleared in every group of every tree, so the checks left
                // from the previous curve do not leak into this one.
                foreach (NodeAxis nodeAxis1 in advTreeY1.Nodes)
                {
                    foreach (NodeAxis node2 in nodeAxis1.Nodes)
                    {
                        node2.Checked = false;
                    }
                }

                foreach (NodeAxis nodeAxis1 in advTreeY2.Nodes)
                {
                    foreach (NodeAxis node2 in nodeAxis1.Nodes)
                    {
                        node2.Checked = false;
                    }
                }
                foreach (NodeAxis nodeAxis1 in advTreeY3.Nodes)
                {
                    foreach (NodeAxis node2 in nodeAxis1.Nodes)
                    {
                        node2.Checked = false;
                    }
                }
                foreach (NodeAxis nodeAxis1 in advTreeY4.Nodes)
                {
                    foreach (NodeAxis node2 in nodeAxis1.Nodes)
                    {
                        node2.Checked = false;
                    }
                }


                this.curverColor.BackColor = node.Curve.BackColor;
                // Converts the stored type back into a combo index with the same offset of one
                // used in Load. A curve whose type is 无 leaves the combo as it is.
                if (node.Curve.LineTypee != Common.LineType.type.无)
                {
                    this.comboBoxLineType.SelectedIndex = (int)node.Curve.LineTypee - 1;
                }

                // Rows are rebuilt only from the saved lines. A line whose node no longer exists
                // in the trees produces no row, so it is lost from the curve at the next refresh.
                dataGridViewLine.Rows.Clear();

                // Setting these texts raises their TextChanged handlers, which parse the text and
                // write it back into the same curve. The interval is stored in base units and
                // shown in mV.
                this.txtQ0.Text = node.Curve.Q0.ToString();
                this.txtDV.Text = Common.SystemUnit.ToDisplayValueStr(node.Curve.DqdvVoltInterval, Common.Unit.UnitIndex.mV, 1000, true);
                foreach (Common.CurveLineParam line in node.Curve.ListYLine)
                {
                    if (line.AxisType == Common.Nda.Curve.AxisType.Q0)
                    {
                        bQ0 = true;
                    }
                    if (line.AxisType == Common.Nda.Curve.AxisType.IC || line.AxisType == Common.Nda.Curve.AxisType.DV)
                    {
                        bDqdv = true;
                    }
                    // Lines on any axis other than the four Y axes are skipped entirely.
                    AdvTree tree = null;
                    if (line.YAxisType == Common.Nda.Curve.YAxisType.YLeft)
                    {
                        tree = advTreeY1;
                    }
                    else if (line.YAxisType == Common.Nda.Curve.YAxisType.YRight)
                    {
                        tree = advTreeY2;
                    }
                    else if (line.YAxisType == Common.Nda.Curve.YAxisType.YRight1of1)
                    {
                        tree = advTreeY3;
                    }
                    else if (line.YAxisType == Common.Nda.Curve.YAxisType.YRight2of1)
                    {
                        tree = advTreeY4;
                    }
                    else continue;

                    // Every top-level node is tested against the line. Signal lines are matched
                    // inside their family header by an exact AxisType. Header lines are matched by
                    // the header node itself. Plain and aux lines fall through to the AxisType
                    // test below.
                    foreach (NodeAxis nodeAxis in tree.Nodes)
                    {
                        if ((nodeAxis.AxisType == Common.Nda.Curve.AxisType.DbcType) && line.AxisType >= Common.Nda.Curve.AxisType.DbcType && (int)line.AxisType < 199999)
                        {
                            if (line.AxisType == Common.Nda.Curve.AxisType.DbcType)
                            {
                                tree.SelectedNode = nodeAxis;
                                nodeAxis.Checked = true;
                                AddYLine(line.YAxisType, node.Curve.XType, nodeAxis, line.Color, line.IsShow);
                            }
                            else
                            {
                                foreach (NodeAxis nodeAxis2 in nodeAxis.Nodes)
                                {
                                    if (nodeAxis2.AxisType == line.AxisType)
                                    {
                                        tree.SelectedNode = nodeAxis2;
                                        nodeAxis.Checked = true;
                                        nodeAxis2.Checked = true;
                                        AddYLine(line.YAxisType, node.Curve.XType, nodeAxis2, line.Color, line.IsShow);
                                    }
                                }
                            }
                        }
                        if ((nodeAxis.AxisType == Common.Nda.Curve.AxisType.SmbusType) && line.AxisType >= Common.Nda.Curve.AxisType.SmbusType && (int)line.AxisType < 299999)
                        {
                            if (line.AxisType == Common.Nda.Curve.AxisType.SmbusType)
                            {
                                tree.SelectedNode = nodeAxis;
                                nodeAxis.Checked = true;
                                AddYLine(line.YAxisType, node.Curve.XType, nodeAxis, line.Color, line.IsShow);
                            }
                            else
                            {
                                foreach (NodeAxis nodeAxis2 in nodeAxis.Nodes)
                                {
                                    if (nodeAxis2.AxisType == line.AxisType)
                                    {
                                        tree.SelectedNode = nodeAxis2;
                                        nodeAxis.Checked = true;
                                        nodeAxis2.Checked = true;
                                        AddYLine(line.YAxisType, node.Curve.XType, nodeAxis2, line.Color, line.IsShow);
                                    }
                                }
                            }
                        }
                        if ((nodeAxis.AxisType == Common.Nda.Curve.AxisType.CustomVarIn) && line.AxisType >= Common.Nda.Curve.AxisType.CustomVarIn && (int)line.AxisType < 399999)
                        {
                            if (line.AxisType == Common.Nda.Curve.AxisType.CustomVarIn)
                            {
                                tree.SelectedNode = nodeAxis;
                                nodeAxis.Checked = true;
                                AddYLine(line.YAxisType, node.Curve.XType, nodeAxis, line.Color, line.IsShow);
                            }
                            else
                            {
                                foreach (NodeAxis nodeAxis2 in nodeAxis.Nodes)
                                {
                                    if (nodeAxis2.AxisType == line.AxisType)
                                    {
                                        tree.SelectedNode = nodeAxis2;
                                        nodeAxis.Checked = true;
                                        nodeAxis2.Checked = true;
                                        AddYLine(line.YAxisType, node.Curve.XType, nodeAxis2, line.Color, line.IsShow);
                                    }
                                }
                            }
                        }
                        if ((nodeAxis.AxisType == Common.Nda.Curve.AxisType.VarParamIn) && line.AxisType >= Common.Nda.Curve.AxisType.VarParamIn && (int)line.AxisType < 499998)
                        {
                            if (line.AxisType == Common.Nda.Curve.AxisType.VarParamIn)
                            {
                                tree.SelectedNode = nodeAxis;
                                nodeAxis.Checked = true;
                                AddYLine(line.YAxisType, node.Curve.XType, nodeAxis, line.Color, line.IsShow);
                            }
                            else
                            {
                                foreach (NodeAxis nodeAxis2 in nodeAxis.Nodes)
                                {
                                    if (nodeAxis2.AxisType == line.AxisType)
                                    {
                                        tree.SelectedNode = nodeAxis2;
                                        nodeAxis.Checked = true;
                                        nodeAxis2.Checked = true;
                                        AddYLine(line.YAxisType, node.Curve.XType, nodeAxis2, line.Color, line.IsShow);
                                    }
                                }
                            }
                        }
                        //Adapter
                        if (nodeAxis.AxisType == Common.Nda.Curve.AxisType.AdapterRead)
                        {
                            if (line.AxisType >= Common.Nda.Curve.AxisType.AdapterRead && (int)line.AxisType < 1199999)
                            {
                                if (line.AxisType == Common.Nda.Curve.AxisType.AdapterRead)
                                {
                                    tree.SelectedNode = nodeAxis;
                                    nodeAxis.Checked = true;
                                    AddYLine(line.YAxisType, node.Curve.XType, nodeAxis, line.Color, line.IsShow);
                                }
                                else
                                {
                                    foreach (NodeAxis nodeAxis2 in nodeAxis.Nodes)
                                    {
                                        if (nodeAxis2.AxisType == line.AxisType)
                                        {
                                            tree.SelectedNode = nodeAxis2;
                                            nodeAxis.Checked = true;
                                            nodeAxis2.Checked = true;
                                            AddYLine(line.YAxisType, node.Curve.XType, nodeAxis2, line.Color, line.IsShow);
                                        }
                                    }
                                }
                            }

                        }
                        else if (nodeAxis.AxisType == line.AxisType)
                        {
                            // Plain quantities match their node by AxisType alone and check it,
                            // which makes it the axis's radio choice.
                            if (line.AxisType != Common.Nda.Curve.AxisType.AuxType)
                            {
                                tree.SelectedNode = nodeAxis;
                                nodeAxis.Checked = true;
                                AddYLine(line.YAxisType, node.Curve.XType, nodeAxis, line.Color, line.IsShow);
                            }
                            else
                            {

                                // Numeric aux channels: an unmapped channel is matched by data
                                // type, aux type, aux ID, type ID and custom type. A mapped
                                // channel is matched by aux type and a non-zero MapAuxID. Each aux
                                // group is visited, but only children that meet these tests are
                                // checked.
                                if (line.AuxKey != 0)
                                {
                                    foreach (NodeAxis nodeAxis2 in nodeAxis.Nodes)
                                    {
                                        if (nodeAxis2.AuxDataType == line.AuxDataType && nodeAxis2.AuxType == line.AuxType && nodeAxis2.AuxID == line.AuxID && nodeAxis2.TypeID == line.TypeID && nodeAxis2.CustomType == line.CustomType && nodeAxis2.MapAuxID == 0)
                                        {
                                            tree.SelectedNode = nodeAxis2;
                                            nodeAxis.Checked = true;
                                            nodeAxis2.Checked = true;
                                            AddYLine(line.YAxisType, node.Curve.XType, nodeAxis2, line.Color, line.IsShow);
                                        }
                                        else if (nodeAxis2.AuxDataType == line.AuxDataType && nodeAxis2.AuxType == line.AuxType && nodeAxis2.MapAuxID == line.MapAuxID && nodeAxis2.MapAuxID != 0)
                                        {
                                            tree.SelectedNode = nodeAxis2;
                                            nodeAxis.Checked = true;
                                            nodeAxis2.Checked = true;
                                            AddYLine(line.YAxisType, node.Curve.XType, nodeAxis2, line.Color, line.IsShow);
                                        }
                                    }
                                }
                                else if (line.AuxDataType == Common.AuxDataType.type.ndf辅助通道)
                                {
                                    if (string.IsNullOrWhiteSpace(line.NdfAuxKey))
                                    {
                                        if (Common.Unit.GetUnitType(line.NdfAuxUnitIndex) == Common.Unit.GetUnitType(nodeAxis.NdfAuxUnitIndex))
                                        {
                                            tree.SelectedNode = nodeAxis;
                                            nodeAxis.Checked = true;
                                            AddYLine(line.YAxisType, node.Curve.XType, nodeAxis, line.Color, line.IsShow);
                                        }
                                    }
                                    else
                                    {
                                        foreach (NodeAxis nodeAxis2 in nodeAxis.Nodes)
                                        {
                                            if (nodeAxis2.AuxDataType == line.AuxDataType && nodeAxis2.AuxDataType == Common.AuxDataType.type.ndf辅助通道 && nodeAxis2.NdfAuxKey == line.NdfAuxKey)
                                            {
                                                tree.SelectedNode = nodeAxis2;
                                                nodeAxis.Checked = true;
                                                nodeAxis2.Checked = true;
                                                AddYLine(line.YAxisType, node.Curve.XType, nodeAxis2, line.Color, line.IsShow);
                                            }
                                        }
                                    }
                                }
                                else if (Common.AuxDataType.UnitType(line.AuxDataType) == Common.AuxDataType.UnitType(nodeAxis.AuxDataType))
                                {
                                    tree.SelectedNode = nodeAxis;
                                    nodeAxis.Checked = true;
                                    AddYLine(line.YAxisType, node.Curve.XType, nodeAxis, line.Color, line.IsShow);

                                }
                            }

                        }

                    }


                }

                if (bQ0)
                {
                    this.panelQ0.Visible = true;
                }
                else
                {
                    this.panelQ0.Visible = false;
                }
                if (bDqdv)
                {
                    this.panelDQDV.Visible = true;
                }
                else
                {
                    this.panelDQDV.Visible = false;
                }
                // When both panels show, the dQ/dV panel is placed to the right of the Q0 panel.
                // When only one shows, it takes the Q0 panel's position.
                if (this.panelQ0.Visible && this.panelDQDV.Visible)
                {
                    this.panelDQDV.Location = new Point(this.panelQ0.Right, this.panelQ0.Top);
                }
                else
                {
                    this.panelDQDV.Location = this.panelQ0.Location;
                }
            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(string.Format("advTreeCurveList_SelectedIndexChanged {0}", exc.ToString()));
            }
            finally
            {
                // Always restored, even when loading throws, so later user edits reach the grid
                // and the curve again.
                _isEnableRefreshSgcCurverTable = true;
            }
        }

        private void advTreeCurveList_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Paints colour-column cells as a flat swatch in the cell style's back colour, which is
        /// the line colour. It draws the grid lines itself: top unless first row, bottom, and
        /// right. A white inner frame is added when the cell is selected. Handled is set so the
        /// default painting, which would use the selection colour, does not run.
        /// </summary>
        private void dataGridViewLine_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                if (e.ColumnIndex != colColor.Index)
                {
                    return;
                }

                DataGridView dataGridView = sender as DataGridView;
                if (dataGridView == null)
                {
                    return;
                }

                // The rectangle is one pixel smaller than the cell so that content and the
                // selection frame stay inside the bottom and right grid lines.
                Rectangle borderRect = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
                Brush BKBrush = new SolidBrush(e.CellStyle.BackColor);

                e.Graphics.FillRectangle(BKBrush, e.CellBounds);
                Pen pen = new Pen(dataGridView.GridColor, 1);

                if (e.RowIndex != 0)
                {
                    e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Top - 1, e.CellBounds.Right - 1, e.CellBounds.Top - 1);
                }
                e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(pen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);

                if (dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected)
                {
                    pen = new Pen(Color.White, 1);
                    borderRect = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 2, e.CellBounds.Height - 2);
                    e.Graphics.DrawRectangle(pen, borderRect);
                }


                if (e.Value != null)
                {
                    e.PaintContent(borderRect);
                }
                e.Handled = true;

            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(string.Format("dataGridViewLine_CellPainting {0}", exc.ToString()));
            }
        }

        /// <summary>
        /// A click on a colour cell opens a colour dialog that starts at the current colour. On OK
        /// both the back colour and the selection colour are set, so the swatch looks the same
        /// whether or not it is selected. The curve is then rebuilt, which reads the new line
        /// colour from the style.
        /// </summary>
        private void dataGridViewLine_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                if (e.ColumnIndex != colColor.Index)
                {
                    return;
                }

                DataGridViewCell cell = dataGridViewLine.Rows[e.RowIndex].Cells[e.ColumnIndex];

                ColorDialog colorDialog = new ColorDialog();
                colorDialog.Color = cell.Style.BackColor;
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    cell.Style.BackColor = colorDialog.Color;
                    cell.Style.SelectionBackColor = colorDialog.Color;
                    NodeCurve node = advTreeCurveList.SelectedNode as NodeCurve;
                    RefreshCurrTreeNode(node);
                }
            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(string.Format("dataGridViewLine_CellClick {0}", exc.ToString()));
            }
        }

        /// <summary>
        /// Only show-flag changes rebuild the curve. Code writing the other cells during AddYLine
        /// does not trigger a refresh on each cell.
        /// </summary>
        private void dataGridViewLine_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                if (e.ColumnIndex != colChecked.Index)
                {
                    return;
                }

                NodeCurve node = advTreeCurveList.SelectedNode as NodeCurve;
                RefreshCurrTreeNode(node);
            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(string.Format("dataGridViewLine_CellClick {0}", exc.ToString()));
            }
        }

        private void dataGridViewLine_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewLine.IsCurrentCellDirty)
                {
                    //将未处理的更改提交给数据缓存
                    //否则，用户对控件任何的更改，还停留在单元格的“编辑缓冲区”中
                    //在这里，我们需要将其提交，让CellValueChanged事件正常的触发。
                    dataGridViewLine.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }

            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(string.Format("CurverConfigWnd.dataGridViewLine_CurrentCellDirtyStateChanged:{0}", exc.ToString()));
            }
        }

        /// <summary>
        /// Writes Q0 straight into the selected curve rather than through the grid.
        /// RefreshCurrTreeNode copies Q0 from the old curve, so the value survives rebuilds. Text
        /// that does not parse as a double leaves the previous value unchanged.
        /// </summary>
        private void txtQ0_TextChanged(object sender, EventArgs e)
        {
            try
            {
                NodeCurve node = advTreeCurveList.SelectedNode as NodeCurve;
                if (node != null)
                {
                    if (node.Curve != null)
                    {
                        double q;
                        if (double.TryParse(this.txtQ0.Text, out q))
                        {
                            node.Curve.Q0 = q;
                        }

                    }
                }
            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(exc.ToString());
            }
        }

        /// <summary>
        /// Converts the text, entered in mV, to a base value and stores it in the selected curve.
        /// Blank text is ignored, and the previous interval is kept. Like Q0, the value is carried
        /// over by RefreshCurrTreeNode.
        /// </summary>
        private void txtDV_TextChanged(object sender, EventArgs e)
        {
            try
            {
                NodeCurve node = advTreeCurveList.SelectedNode as NodeCurve;
                if (node != null)
                {
                    if (node.Curve != null)
                    {                        
                        if (!string.IsNullOrWhiteSpace(this.txtDV.Text))
                        {
                            node.Curve.DqdvVoltInterval = Common.SystemUnit.ToBaseValue(this.txtDV.Text, Common.Unit.UnitIndex.mV);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(exc.ToString());
            }
        }

        /// <summary>
        /// The curve is refreshed first, so LineTypee reflects the new combo index before it
        /// chooses the demo image: 虚线 uses "dot", 点划线 uses "lineDot" and 实线 uses "line". While the
        /// guard flag is cleared, the refresh does nothing, and the image follows the curve's
        /// stored type instead.
        /// </summary>
        private void comboBoxLineType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                NodeCurve node = advTreeCurveList.SelectedNode as NodeCurve;
                if (node == null)
                {
                    return;
                }
                RefreshCurrTreeNode(node);
                switch (node.Curve.LineTypee)
                {
                    case Common.LineType.type.虚线:
                        this.panelLineTypeDemo.BackgroundImage = this.imageList1.Images["dot"];
                        break;
                    case Common.LineType.type.点划线:
                        this.panelLineTypeDemo.BackgroundImage = this.imageList1.Images["lineDot"];
                        break;
                    case Common.LineType.type.实线:
                        this.panelLineTypeDemo.BackgroundImage = this.imageList1.Images["line"];
                        break;
                }
            }
            catch (Exception exc)
            {
                Common.LogFile.LogErr(exc.ToString());
            }
        }


    }


}
