/*
 * A Windows Forms dialog that lays out protection and recording thresholds as label and text box
 * pairs, grouped in panels. The constructor only builds the controls. RefreshLanguage then fills
 * in captions and tooltips: each caption is a localized Resource string, often followed by a
 * TestSimuIni.GetMap suffix and a comparison sign. The _startMode field decides whether the
 * voltage and current groups show deviation wording or absolute high and low limits. PrtType is a
 * plain stored value with no link to the controls.
 */
using Common;
using Common.Resource;
using CommonCtrl;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using static Common.SystemSet;

namespace Steps.TelletiaProtect
{
	public partial class TelletiaPrtWhole : Form
	{
		/// <summary>
		/// Plain get/set over _prtType with no validation or change notification. Setting it does
		/// not relabel or reload any control here.
		/// </summary>
		public AdvancedType PrtType
		{
			get
			{
				return this._prtType;
			}
			set
			{
				this._prtType = value;
			}
		}

		/// <summary>
		/// Only builds the designer controls, so every caption keeps its designer text until
		/// RefreshLanguage runs.
		/// </summary>
		public TelletiaPrtWhole()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Rebuilds every caption from Resource strings so the form can follow a language change.
		/// Upper-limit labels end in "&gt;=" and lower-limit labels in "&lt;=", so each reads as
		/// the condition that trips. Section header labels carry only the Resource text, while most
		/// field labels also append TestSimuIni.GetMap(row, column) for a fixed pair of numbers.
		/// The branch on _startMode runs before the shared current, aux, power-voltage and tooltip
		/// captions are set.
		/// </summary>
		private void RefreshLanguage()
		{
			// The delay caption gets the GetMap suffix for pair (1, 22), and the step delay
			// caption gets it for (4, 26). Each caption pairs with its own fixed numbers.
			this.lblWholeDelayTime.Text = Resource.prtDelayTime + TestSimuIni.GetMap(1, 22);
			this.lblStepDelay.Text = Resource.delayStep + TestSimuIni.GetMap(4, 26);
			this.checkBoxTempRange.Text = Resource.useTempRange + TestSimuIni.GetMap(9, 22);
			this.lblVoltInspect.Text = Resource.voltInspect;
			// The bias threshold is an upper bound, so " >=" is appended after the suffix. The
			// inspect header on the line above takes no suffix.
			this.lblWholeVoltInspect.Text = Resource.voltInspectBias + TestSimuIni.GetMap(3, 27) + " >=";
			this.lblCapPrt.Text = Resource.CapGradingPrt;
			this.lblWholeCapMultH.Text = Resource.capRatio + TestSimuIni.GetMap(3, 26) + " >=";
			this.lblCapMultEnd.Text = Resource.endFormationCap;
			this.lblCapMultEndL.Text = Resource.capRatioL + TestSimuIni.GetMap(3, 29) + " <=";
			this.lblCapMultEndH.Text = Resource.capRatioH + TestSimuIni.GetMap(3, 28) + " >=";
			this.lblDfRecord.Text = Resource.freeRecord;
			this.lblWholeRecordWhenStop.Text = Resource.recordWhenStop + TestSimuIni.GetMap(7, 3);
			this.lblWholeRecordWhenPrt.Text = Resource.recordWhenPrt + TestSimuIni.GetMap(7, 4);
			this.lblWholeRecordWhenPause.Text = Resource.recordWhenPause + TestSimuIni.GetMap(10, 20);
			this.lblWholeRecordWhenFinish.Text = Resource.recordWhenFinish + TestSimuIni.GetMap(10, 21);
			// All four interval labels share Resource.recordInterval. They differ only by their
			// GetMap pair, (10, 22) to (10, 25), which matches the order of the four record-when
			// labels above.
			this.lblRecordIntervalWhenStop.Text = Resource.recordInterval + TestSimuIni.GetMap(10, 22);
			this.lblRecordIntervalWhenPrt.Text = Resource.recordInterval + TestSimuIni.GetMap(10, 23);
			this.lblRecordIntervalWhenPause.Text = Resource.recordInterval + TestSimuIni.GetMap(10, 24);
			this.lblRecordIntervalWhenFinish.Text = Resource.recordInterval + TestSimuIni.GetMap(10, 25);
			// A CheckBoxX gets its caption through Text, the same way as the labels.
			this.cbWholePrt.Text = Resource.wholeStopAndPrt + TestSimuIni.GetMap(10, 26);
			this.lblTempUpPrt.Text = Resource.tempH;
			this.lblVoltPrt.Text = Resource.voltPrt;
			// In charge, discharge and loop test modes, the voltage and current groups become
			// deviation limits. Their captions drop the GetMap suffix and keep only the deviation
			// wording and the comparison sign.
			if (this._startMode == StartMode.ChgTest || this._startMode == StartMode.DschgTest || this._startMode == StartMode.LoopTest)
			{
				this.lblWholeVoltH.Text = Resource.deviationH + " >=";
				this.lblWholeVoltL.Text = Resource.deviationL + " <=";
				// In these modes both low-limit boxes are switched to Double input. The else
				// branch does not touch TextInputType, so after one call in these modes the boxes
				// stay Double on later calls in other modes.
				this.txtWholeVoltL.TextInputType = LimitTextBox.InputType.Double;
				this.txtWholeCurrL.TextInputType = LimitTextBox.InputType.Double;
				this.lblWholeCurrH.Text = Resource.deviationH + " >=";
				this.lblWholeCurrL.Text = Resource.deviationL + " <=";
			}
			else
			{
				// In every other mode the same four labels show absolute voltage and current
				// limits with GetMap pairs (1, 16) to (1, 19).
				this.lblWholeVoltH.Text = Resource.VoltH + TestSimuIni.GetMap(1, 16) + " >=";
				this.lblWholeVoltL.Text = Resource.VoltL + TestSimuIni.GetMap(1, 17) + " <=";
				this.lblWholeCurrH.Text = Resource.currH + TestSimuIni.GetMap(1, 18) + " >=";
				this.lblWholeCurrL.Text = Resource.currL + TestSimuIni.GetMap(1, 19) + " <=";
			}
			this.lblCurrPrt.Text = Resource.currPrt;
			this.lblAuxPrt.Text = Resource.auxPrt;
			// Aux voltage uses pairs (2, 11) and (2, 12), while aux temperature uses (2, 9) and
			// (2, 10). The GetMap pair does not follow on-screen order.
			this.lblWholeAuxVoltH.Text = Resource.VoltH + TestSimuIni.GetMap(2, 11) + " >=";
			this.lblWholeAuxVoltL.Text = Resource.VoltL + TestSimuIni.GetMap(2, 12) + " <=";
			this.lblWholeAuxTempH.Text = Resource.tempH + TestSimuIni.GetMap(2, 9) + " >=";
			this.lblWholeAuxTempL.Text = Resource.tempL + TestSimuIni.GetMap(2, 10) + " <=";
			this.lblTempRise.Text = Resource.tempRise + TestSimuIni.GetMap(7, 23) + " >=";
			this.lblPoVolt.Text = Resource.powerVolt;
			this.lblPoVoltH.Text = Resource.powerVoltH + TestSimuIni.GetMap(3, 24) + " >=";
			this.lblPoVoltL.Text = Resource.powerVoltL + TestSimuIni.GetMap(3, 25) + "〈=";
			this.lblSaveBefore.Text = Resource.stepRunningJudge;
			this.checkBoxVoltH.Text = Resource.VoltH + TestSimuIni.GetMap(6, 14);
			this.checkBoxVoltL.Text = Resource.VoltL + TestSimuIni.GetMap(6, 15);
			this.checkBoxVoltCutoff.Text = Resource.voltCutoff + TestSimuIni.GetMap(6, 16);
			this.lblTail.Text = Resource.TailBattery + TestSimuIni.GetMap(10, 16);
			// The count and timeout captions carry no GetMap suffix. Only the group captions on
			// the lines around them do, and the tail and tail-retest captions both use pair (10,
			// 16).
			this.lblTailBatteryCount.Text = Resource.finishChlCount + " >=";
			this.lblTailBatteryTimeOut.Text = Resource.waitTimeOutt + " >=";
			this.lblTailRetest.Text = Resource.TailBatteryRetest + TestSimuIni.GetMap(10, 16);
			this.lblTailBatteryCountRetest.Text = Resource.finishChlCount + " >=";
			this.lblTailBatteryTimeOutRetest.Text = Resource.waitTimeOutt + " >=";
			this.lblStepGloTempPrt.Text = Resource.TempUpperLimit + TestSimuIni.GetMap(1, 10);
			// These threshold labels have no space before the sign and no suffix. Their group
			// caption, lblStepGloTempPrt, carries the GetMap text instead.
			this.lblTempH.Text = Resource.tempH + ">=";
			this.lblTempL.Text = Resource.tempL + "<=";
			this.lblScramVolt.Text = Resource.ScramVolt + TestSimuIni.GetMap(1, 11);
			this.lblVoltH.Text = Resource.VoltH + ">=";
			this.lblVoltL.Text = Resource.VoltL + "<=";
			this.lblFreeTimeCurr.Text = Resource.FreeCurr + TestSimuIni.GetMap(2, 31);
			// Clears every tooltip association before they are re-registered. Repeated calls
			// therefore leave only the current language's hints, even for a control not listed
			// below.
			this.toolTip1.RemoveAll();
			this.toolTip1.SetToolTip(this.lblStepDelay, Resource.stepDelayTip);
			this.toolTip1.SetToolTip(this.lblWholeDelayTime, Resource.WholeDelayTimeTip);
			this.toolTip1.SetToolTip(this.lblVoltInspect, Resource.VoltInspectTip);
			// A group header and its threshold label share one tooltip string. The same holds for
			// the capacitance, temperature, scram-voltage and free-current groups further down.
			this.toolTip1.SetToolTip(this.lblWholeVoltInspect, Resource.VoltInspectTip);
			this.toolTip1.SetToolTip(this.lblCapPrt, Resource.CapPrtTip);
			this.toolTip1.SetToolTip(this.lblWholeCapMultH, Resource.CapPrtTip);
			this.toolTip1.SetToolTip(this.lblCapMultEnd, Resource.CapMultEndTip);
			this.toolTip1.SetToolTip(this.lblCapMultEndL, Resource.CapMultEndLTip);
			this.toolTip1.SetToolTip(this.lblCapMultEndH, Resource.CapMultEndHTip);
			this.toolTip1.SetToolTip(this.lblDfRecord, Resource.freeRecordTip);
			this.toolTip1.SetToolTip(this.lblWholeRecordWhenStop, Resource.WholeRecordWhenStopTip);
			this.toolTip1.SetToolTip(this.lblWholeRecordWhenPrt, Resource.WholeRecordWhenPrtTip);
			this.toolTip1.SetToolTip(this.lblWholeRecordWhenPause, Resource.recordWhenPauseTip);
			this.toolTip1.SetToolTip(this.lblWholeRecordWhenFinish, Resource.recordWhenFinishTip);
			this.toolTip1.SetToolTip(this.cbWholePrt, Resource.wholeStopAndPrtTip);
			this.toolTip1.SetToolTip(this.lblVoltPrt, Resource.VoltPrtTip);
			this.toolTip1.SetToolTip(this.lblWholeVoltH, Resource.WholeVoltHTip);
			this.toolTip1.SetToolTip(this.lblWholeVoltL, Resource.WholeVoltLTip);
			this.toolTip1.SetToolTip(this.lblCurrPrt, Resource.CurrPrtTip);
			this.toolTip1.SetToolTip(this.lblWholeCurrH, Resource.WholeCurrHTip);
			this.toolTip1.SetToolTip(this.lblWholeCurrL, Resource.WholeCurrLTip);
			this.toolTip1.SetToolTip(this.lblAuxPrt, Resource.AuxPrtTip);
			this.toolTip1.SetToolTip(this.lblWholeAuxVoltH, Resource.WholeAuxVoltHTip);
			this.toolTip1.SetToolTip(this.lblWholeAuxVoltL, Resource.WholeAuxVoltLTip);
			this.toolTip1.SetToolTip(this.lblWholeAuxTempH, Resource.WholeAuxTempHTip);
			this.toolTip1.SetToolTip(this.lblWholeAuxTempL, Resource.WholeAuxTempLTip);
			this.toolTip1.SetToolTip(this.lblPoVolt, Resource.PoVoltTip);
			this.toolTip1.SetToolTip(this.lblPoVoltH, Resource.PoVoltHTip);
			this.toolTip1.SetToolTip(this.lblPoVoltL, Resource.PoVoltLTip);
			this.toolTip1.SetToolTip(this.checkBoxVoltH, Resource.SafeVoltHTip);
			this.toolTip1.SetToolTip(this.checkBoxVoltL, Resource.SafeVoltLTip);
			this.toolTip1.SetToolTip(this.checkBoxVoltCutoff, Resource.SafeVoltCutoffTip);
			this.toolTip1.SetToolTip(this.lblTempRise, Resource.tempRiseTip);
			this.toolTip1.SetToolTip(this.lblStepGloTempPrt, Resource.GloTempPrtTip);
			this.toolTip1.SetToolTip(this.lblTempH, Resource.GloTempPrtTip);
			this.toolTip1.SetToolTip(this.lblTempL, Resource.GloTempPrtTip);
			this.toolTip1.SetToolTip(this.lblScramVolt, Resource.ScramVoltTip);
			this.toolTip1.SetToolTip(this.lblVoltH, Resource.ScramVoltTip);
			this.toolTip1.SetToolTip(this.lblVoltL, Resource.ScramVoltTip);
			this.toolTip1.SetToolTip(this.lblFreeTimeCurr, Resource.FreeTimeCurrTip);
			// lblFreeCurrH and lblFreeCurrL get tooltips, but their Text is never set in this
			// method, so they keep their designer captions.
			this.toolTip1.SetToolTip(this.lblFreeCurrH, Resource.FreeTimeCurrTip);
			this.toolTip1.SetToolTip(this.lblFreeCurrL, Resource.FreeTimeCurrTip);
		}

		/// <summary>
		/// Backing store for PrtType. Nothing in this class reads it, apart from the property
		/// getter.
		/// </summary>
		private AdvancedType _prtType;

		/// <summary>
		/// Read by RefreshLanguage to choose between deviation wording and absolute-limit wording
		/// for the voltage and current groups. ChgTest, DschgTest and LoopTest select deviation
		/// wording.
		/// </summary>
		private StartMode _startMode;

		private bool _enableEdit = true;

		private IContainer components;

		private PanelEx panelWhole;

		private GroupPanel groupWholeDfRecord;

		private LabelX lblWholeUnitRecordWhenPrt;

		private LimitTextBox txtWholeRecordWhenPrt;

		private LabelX lblWholeRecordWhenPrt;

		private LabelX lblWholeUnitRecordWhenStop;

		private LimitTextBox txtWholeRecordWhenStop;

		private LabelX lblWholeRecordWhenStop;

		private GroupPanel groupWholeAuxPrt;

		private LabelX lblWholeUnitAuxTempL;

		private LimitTextBox txtWholeAuxTempL;

		private LabelX lblWholeAuxTempL;

		private LabelX lblWholeUnitAuxTempH;

		private LimitTextBox txtWholeAuxTempH;

		private LabelX lblWholeAuxTempH;

		private LabelX lblWholeUnitAuxVoltL;

		private LimitTextBox txtWholeAuxVoltL;

		private LabelX lblWholeAuxVoltL;

		private LabelX lblWholeUnitAuxVoltH;

		private LimitTextBox txtWholeAuxVoltH;

		private LabelX lblWholeAuxVoltH;

		private GroupPanel groupWholeCapMultEnd;

		private LabelX lblWholeUnitCapMultEndH;

		private LimitTextBox txtWholeCapMultEndH;

		private LabelX lblWholeUnitCapMultCapL;

		private LimitTextBox txtWholeCapMultEndL;

		private GroupPanel groupWholeCapPrt;

		private LabelX lblWholeUnitCapMultH;

		private LimitTextBox txtWholeCapMultH;

		private LabelX lblWholeCapMultH;

		private GroupPanel groupWholeCurrPrt;

		private LabelX lblWholeUnitCurrL;

		private LimitTextBox txtWholeCurrL;

		private LabelX lblWholeCurrL;

		private LabelX lblWholeUnitCurrH;

		private LimitTextBox txtWholeCurrH;

		private LabelX lblWholeCurrH;

		private GroupPanel groupWholeVoltInspect;

		private LabelX lblWholeUnitVoltInspect;

		private LimitTextBox txtWholeVoltInspect;

		private LabelX lblWholeVoltInspect;

		private GroupPanel groupWholeVoltPrt;

		private LabelX lblWholeUnitVoltL;

		private LimitTextBox txtWholeVoltL;

		private LabelX lblWholeVoltL;

		private LabelX lblWholeUnitVoltH;

		private LimitTextBox txtWholeVoltH;

		private LabelX lblWholeVoltH;

		/// <summary>
		/// The overall delay is entered as three boxes, for hours, minutes and seconds. Each box
		/// has its own unit label and shares one caption, lblWholeDelayTime.
		/// </summary>
		private LimitTextBox txtWholeDelayTimeS;

		private LimitTextBox txtWholeDelayTimeMin;

		private LimitTextBox txtWholeDelayTimeH;

		private LabelX lblWholeUnitDelayTimeS;

		private LabelX lblWholeUnitDelayTimeMin;

		private LabelX lblWholeUnitDelayTimeH;

		private LabelX lblWholeDelayTime;

		private GroupPanel groupPanelPoVolt;

		private LabelX lblPoVoltLUnit;

		private LimitTextBox txtPoVoltL;

		private LabelX lblPoVoltHUnit;

		private LimitTextBox txtPoVoltH;

		private LabelX lblCapMultEndH;

		private LabelX lblCapMultEndL;

		private LabelX lblPoVoltL;

		private LabelX lblPoVoltH;

		private LabelX lblPoVolt;

		private LabelX lblCurrPrt;

		private LabelX lblAuxPrt;

		private LabelX lblDfRecord;

		private LabelX lblVoltPrt;

		private LabelX lblCapPrt;

		private LabelX lblCapMultEnd;

		private LabelX lblVoltInspect;

		/// <summary>
		/// Holds every hint on the form. RefreshLanguage empties it and then registers each pair
		/// again.
		/// </summary>
		private ToolTip toolTip1;

		private LabelX lblTempRiseUnit;

		private LimitTextBox txtTempRise;

		private LabelX lblTempRise;

		private LabelX lblSaveBefore;

		private GroupPanel groupSaveBefore;

		/// <summary>
		/// These three check boxes and checkBoxTempRange take their captions from RefreshLanguage
		/// with GetMap pairs (6, 14) to (6, 16) and (9, 22).
		/// </summary>
		private CheckBoxX checkBoxVoltCutoff;

		private CheckBoxX checkBoxVoltL;

		private CheckBoxX checkBoxVoltH;

		private CheckBoxX checkBoxTempRange;

		private LabelX lblTail;

		private GroupPanel gbTail;

		private LabelX lblTailBatteryTimeOut;

		private LabelX lblTailBatteryCount;

		private LimitTextBox txtTailBatteryTimeOut;

		private LimitTextBox txtTailBatteryCount;

		private Label lblTailBatteryTimeOutUnit;

		private LabelX lblTailRetest;

		private GroupPanel gbTailRetest;

		private Label lblTailBatteryTimeOutUnitRetest;

		private LabelX lblTailBatteryTimeOutRetest;

		private LabelX lblTailBatteryCountRetest;

		private LimitTextBox txtTailBatteryTimeOutRetest;

		private LimitTextBox txtTailBatteryCountRetest;

		/// <summary>
		/// The step delay follows the same hour, minute and second split as the overall delay
		/// boxes.
		/// </summary>
		private LimitTextBox txtStepDelayS;

		private LimitTextBox txtStepDelayMin;

		private LimitTextBox txtStepDelayH;

		private LabelX lblStepDelaySUnit;

		private LabelX lblStepDelayMinUnit;

		private LabelX lblStepDelayHUnit;

		private LabelX lblStepDelay;

		private Panel panelPrtDelay;

		private Panel panelTempRange;

		private Panel panelVoltInspect;

		private Panel panelCapPrt;

		private Panel panelCapMultEnd;

		private Panel panelDfRecord;

		private Panel panelVoltPrt;

		private Panel panelCurrPrt;

		private Panel panelAuxPrt;

		private Panel panelPoVolt;

		private Panel panelTail;

		private Panel panelSaveBefore;

		private Panel panelTailRetest;

		/// <summary>
		/// Each record-when caption pairs with a record-interval caption, and both are filled in by
		/// RefreshLanguage.
		/// </summary>
		private LabelX lblWholeUnitRecordWhenFinish;

		private LimitTextBox txtWholeRecordWhenFinish;

		private LabelX lblWholeRecordWhenFinish;

		private LabelX lblWholeUnitRecordWhenPause;

		private LimitTextBox txtWholeRecordWhenPause;

		private LabelX lblWholeRecordWhenPause;

		private LabelX lblRecordIntervalUnitWhenPrt;

		private LimitTextBox txtRecordIntervalWhenPrt;

		private LabelX lblRecordIntervalWhenPrt;

		private LabelX lblRecordIntervalUnitWhenStop;

		private LimitTextBox txtRecordIntervalWhenStop;

		private LabelX lblRecordIntervalWhenStop;

		private LabelX lblRecordIntervalUnitWhenPause;

		private LimitTextBox txtRecordIntervalWhenPause;

		private LabelX lblRecordIntervalWhenPause;

		private LabelX lblRecordIntervalUnitWhenFinish;

		private LimitTextBox txtRecordIntervalWhenFinish;

		private LabelX lblRecordIntervalWhenFinish;

		/// <summary>
		/// This check box gets both its caption and its tooltip in RefreshLanguage, with GetMap
		/// pair (10, 26).
		/// </summary>
		private CheckBoxX cbWholePrt;

		private Panel panel1;

		private Panel panelStepGlo;

		/// <summary>
		/// The scram-voltage group uses its own lblVoltH and lblVoltL labels, separate from the
		/// lblWholeVoltH and lblWholeVoltL pair in the whole-voltage group.
		/// </summary>
		private LabelX lblScramVolt;

		private GroupPanel grpScramVolt;

		private LabelX lblUnitVoltL;

		private LimitTextBox txtVoltL;

		private LabelX lblVoltL;

		private LabelX lblUnitVoltH;

		private LimitTextBox txtVoltH;

		private LabelX lblVoltH;

		private LabelX lblStepGloTempPrt;

		private GroupPanel groupPanel1;

		private LabelX lblUnitTempL;

		private LimitTextBox txtTempL;

		private LabelX lblTempL;

		private LabelX lblUnitTempH;

		private LimitTextBox txtTempH;

		private LabelX lblTempH;

		private Panel panelTempUpPrt;

		private LabelX lblTempUpPrt;

		private GroupPanel groupPanel2;

		/// <summary>
		/// lblTempWarning, lblTempEarlyWarning, labelX1 and labelX4 get no caption or tooltip from
		/// RefreshLanguage, so they show designer text in every language.
		/// </summary>
		private LabelX lblTempWarning;

		private LabelX lblTempEarlyWarning;

		private LimitTextBox txtaTempWarning;

		private LimitTextBox txtTempEarlyWarning;

		private LabelX labelX1;

		private LabelX labelX4;

		/// <summary>
		/// lblFreeTimeCurr gets its caption with GetMap pair (2, 31). The three free-current labels
		/// share Resource.FreeTimeCurrTip as their hint.
		/// </summary>
		private LabelX lblFreeTimeCurr;

		private GroupPanel groupPanel3;

		private LabelX lblUnitFreeCurrL;

		private LabelX lblUnitFreeCurrH;

		private LabelX lblFreeCurrL;

		private LabelX lblFreeCurrH;

		/// <summary>
		/// These two boxes go with lblFreeCurrL and lblFreeCurrH, whose captions come from the
		/// designer alone.
		/// </summary>
		private LimitTextBox txtFreeCurrL;

		private LimitTextBox txtFreeCurrH;
	}
}
