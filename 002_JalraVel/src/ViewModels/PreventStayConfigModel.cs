/*
 * Edits the start and continue tip settings and a set of password, channel-copy and exit flags,
 * loading them from sysSet and writing them back. The constructor fills the properties from the
 * shared RuntimeData.SysConfig, and SaveToSystemSetting writes the edited values into a given
 * SysConfigParam. Tip settings are converted between TipOperationType and SystemSet.TipType in
 * both directions, and several flags are stored negated. The three start-mode flags are derived
 * from StartModee on every load and save and are never written back; IsWXStartMode decides whether
 * the M2 flag is read or written at all.
 */
namespace JalraVel.ViewModels
{
    using WpfCommon;
    using Common;

    public class PreventStayConfigModel : ConfigModelBase
    {
        /// <summary>
        /// These are backing fields for the properties below. The setters only assign, so each
        /// field simply holds the edited value between Init and SaveToSystemSetting.
        /// </summary>
        private TipOperationType _startTestOperation;
        private TipOperationType _startTestWhenNoPtrOperation;

        private TipOperationType _continueTestOperation;

        private TipOperationType _continueTestWhenNoPtrOperation;

        private string _startTestTip;

        private string _continueTestTip;

        private AdvancedPrtType _advancedPrtType;

        private bool _isNeedPwdWhenChangePrt;

        private bool _tipWhenChannelPrt;

        private bool _saveBarCodeAuto;

        private bool _saveSingleRemarkAuto;

        private bool _chlCopyAllowPrt;

        private bool _chlCopyAllowStop;

        private bool _chlCopyAllowPause;

        private bool _continueAfterReset;

        private bool _continueAfterMove;

        private bool _allowStopWhenPause;

        private bool _stopBySchedulerNoTip;

        private bool _noNeedPwdWhenChangeTestLine;

        private bool _isTipUploadData;

        private bool _needPwdWhenExit;

        private bool _noNeedPwdWhenRedo;

        private bool _checkedStatusWhenExit;

        private bool _isRunningM2;

        /// <summary>
        /// Loads immediately from RuntimeData.SysConfig, which must be set beforehand. SaveApply is
        /// not overridden, so it returns the base result of true.
        /// </summary>
        public PreventStayConfigModel()
        {
            this.Init(RuntimeData.SysConfig);
        }

        /// <summary>
        /// Stored as ss.StartTip. Tip, Forbit and KeepInfusion pair with UserTip, SystemTip and
        /// SystemTipNoStop.
        /// </summary>
        public TipOperationType StartTestOperation
        {
            get { return this._startTestOperation; }
            set { this._startTestOperation = value; }
        }

        /// <summary>
        /// Stored as ss.StartIfProtected, using the same four-way pairing as StartTestOperation.
        /// </summary>
        public TipOperationType StartTestWhenNoPtrOperation
        {
            get { return this._startTestWhenNoPtrOperation; }
            set { this._startTestWhenNoPtrOperation = value; }
        }

        /// <summary>
        /// Stored as ss.ContinueTip. Init turns any unmapped stored value into NoTip.
        /// </summary>
        public TipOperationType ContinueTestOperation
        {
            get { return this._continueTestOperation; }
            set { this._continueTestOperation = value; }
        }

        /// <summary>
        /// Stored as ss.ContinueIfProtected. An unmapped stored value leaves this property
        /// unchanged on load.
        /// </summary>
        public TipOperationType ContinueTestWhenNoPtrOperation
        {
            get { return this._continueTestWhenNoPtrOperation; }
            set { this._continueTestWhenNoPtrOperation = value; }
        }

        /// <summary>
        /// Copied verbatim to and from ss.StartTipMsg, so a null or empty text passes through
        /// unchanged.
        /// </summary>
        public string StartTestTip
        {
            get { return this._startTestTip; }
            set { this._startTestTip = value; }
        }

        /// <summary>
        /// Copied verbatim to and from ss.ContinueTipMsg.
        /// </summary>
        public string ContinueTestTip
        {
            get { return this._continueTestTip; }
            set { this._continueTestTip = value; }
        }

        /// <summary>
        /// Stored as ss.PrtWhenSingleStartt. DontAdvancedPrt, AdvancedPrtPromption and ControlPrt
        /// pair with DontCheck, Prompt and Control.
        /// </summary>
        public AdvancedPrtType AdvancedPrtType
        {
            get { return this._advancedPrtType; }
            set { this._advancedPrtType = value; }
        }

        /// <summary>
        /// Copied directly to and from ss.IsNeedPwdCheckWhenSavePrt.
        /// </summary>
        public bool IsNeedPwdWhenChangePrt
        {
            get { return this._isNeedPwdWhenChangePrt; }
            set { this._isNeedPwdWhenChangePrt = value; }
        }

        /// <summary>
        /// Copied directly to and from ss.TipWhenPrt.
        /// </summary>
        public bool TipWhenChannelPrt
        {
            get { return this._tipWhenChannelPrt; }
            set { this._tipWhenChannelPrt = value; }
        }

        /// <summary>
        /// This is the negation of ss.SaveBarcodeUnAuto, so a stored false shows here as true.
        /// </summary>
        public bool SaveBarCodeAuto
        {
            get { return this._saveBarCodeAuto; }
            set { this._saveBarCodeAuto = value; }
        }

        /// <summary>
        /// This is the negation of ss.SaveSingleRemarkUnAuto.
        /// </summary>
        public bool SaveSingleRemarkAuto
        {
            get { return this._saveSingleRemarkAuto; }
            set { this._saveSingleRemarkAuto = value; }
        }

        /// <summary>
        /// This is the negation of ss.ChlCopyDisablePrt; the same inversion applies to the stop and
        /// pause flags below.
        /// </summary>
        public bool ChlCopyAllowPrt
        {
            get { return this._chlCopyAllowPrt; }
            set { this._chlCopyAllowPrt = value; }
        }

        public bool ChlCopyAllowStop
        {
            get { return this._chlCopyAllowStop; }
            set { this._chlCopyAllowStop = value; }
        }

        public bool ChlCopyAllowPause
        {
            get { return this._chlCopyAllowPause; }
            set { this._chlCopyAllowPause = value; }
        }

        /// <summary>
        /// Copied directly to and from ss.IsResetContinue.
        /// </summary>
        public bool ContinueAfterReset
        {
            get { return this._continueAfterReset; }
            set { this._continueAfterReset = value; }
        }

        /// <summary>
        /// Copied directly to and from ss.IsMoveContinue.
        /// </summary>
        public bool ContinueAfterMove
        {
            get { return this._continueAfterMove; }
            set { this._continueAfterMove = value; }
        }

        public bool AllowStopWhenPause
        {
            get { return this._allowStopWhenPause; }
            set { this._allowStopWhenPause = value; }
        }

        /// <summary>
        /// Copied directly to and from ss.StopAutoNoTip.
        /// </summary>
        public bool StopBySchedulerNoTip
        {
            get { return this._stopBySchedulerNoTip; }
            set { this._stopBySchedulerNoTip = value; }
        }

        /// <summary>
        /// Copied directly to and from ss.SwitchNoPasswd.
        /// </summary>
        public bool NoNeedPwdWhenChangeTestLine
        {
            get { return this._noNeedPwdWhenChangeTestLine; }
            set { this._noNeedPwdWhenChangeTestLine = value; }
        }

        /// <summary>
        /// Copied directly to and from ss.TipWhetherUploadApple.
        /// </summary>
        public bool IsTipUploadData
        {
            get { return this._isTipUploadData; }
            set { this._isTipUploadData = value; }
        }

        public bool NeedPwdWhenExit
        {
            get { return this._needPwdWhenExit; }
            set { this._needPwdWhenExit = value; }
        }

        /// <summary>
        /// Copied directly to and from ss.ImprotantCtrlNoNeedPwd.
        /// </summary>
        public bool NoNeedPwdWhenRedo
        {
            get { return this._noNeedPwdWhenRedo; }
            set { this._noNeedPwdWhenRedo = value; }
        }

        /// <summary>
        /// Copied directly to and from ss.ChkCustomStatusWhenExit.
        /// </summary>
        public bool CheckedStatusWhenExit
        {
            get { return this._checkedStatusWhenExit; }
            set { this._checkedStatusWhenExit = value; }
        }

        /// <summary>
        /// Paired with ss.IsM2DPL, but only while IsWXStartMode is true. Otherwise it keeps its
        /// previous value, which is false on a fresh instance.
        /// </summary>
        public bool IsRunningM2
        {
            get { return this._isRunningM2; }
            set { this._isRunningM2 = value; }
        }

        /// <summary>
        /// These mode flags are derived from ss.StartModee through SystemSet helpers and are never
        /// written back.
        /// </summary>
        public bool IsQuavilorMode { get; set; }
        public bool IsAutoLineStartMode { get; set; }

        public bool IsWXStartMode { get; set; }

        public override void Init(SysConfigParam sysConfig)
        {
            // Everything this model reads or writes lives in sysConfig.sysSet; no other part of
            // SysConfigParam is touched.
            var ss = sysConfig.sysSet;

            // The mode flags are computed first because IsWXStartMode decides at the end of Init
            // whether IsRunningM2 is loaded.
            this.IsQuavilorMode = SystemSet.IsQuavilor(ss.StartModee);
            this.IsAutoLineStartMode = SystemSet.IsAutoLineStartMode(ss.StartModee);
            this.IsWXStartMode = SystemSet.IsWX(ss.StartModee);

            // NoTip, UserTip, SystemTip and SystemTipNoStop are mapped back as save writes them.
            // Any other saved value leaves the previous property value in place, which on a fresh
            // instance is the enum default.
            switch (ss.StartIfProtected)
            {
                case SystemSet.TipType.NoTip:
                    this.StartTestWhenNoPtrOperation = TipOperationType.NoTip;
                    break;
                case SystemSet.TipType.UserTip:
                    this.StartTestWhenNoPtrOperation = TipOperationType.Tip;
                    break;
                case SystemSet.TipType.SystemTip:
                    this.StartTestWhenNoPtrOperation = TipOperationType.Forbit;
                    break;
                case SystemSet.TipType.SystemTipNoStop:
                    this.StartTestWhenNoPtrOperation = TipOperationType.KeepInfusion;
                    break;
            }

            // ContinueIfProtected uses the same four-way mapping as StartIfProtected and has no
            // default either.
            switch (ss.ContinueIfProtected)
            {
                case SystemSet.TipType.NoTip:
                    this.ContinueTestWhenNoPtrOperation = TipOperationType.NoTip;
                    break;
                case SystemSet.TipType.UserTip:
                    this.ContinueTestWhenNoPtrOperation = TipOperationType.Tip;
                    break;
                case SystemSet.TipType.SystemTip:
                    this.ContinueTestWhenNoPtrOperation = TipOperationType.Forbit;
                    break;
                case SystemSet.TipType.SystemTipNoStop:
                    this.ContinueTestWhenNoPtrOperation = TipOperationType.KeepInfusion;
                    break;
            }

            // The start and continue prompts map UserTip, SystemTip and SystemTipNoStop back as
            // save writes them. Everything else becomes NoTip.
            switch (ss.ContinueTip)
            {
                case SystemSet.TipType.UserTip:
                    this.ContinueTestOperation = TipOperationType.Tip;
                    break;
                case SystemSet.TipType.SystemTip:
                    this.ContinueTestOperation = TipOperationType.Forbit;
                    break;
                case SystemSet.TipType.SystemTipNoStop:
                    this.ContinueTestOperation = TipOperationType.KeepInfusion;
                    break;
                default:
                    this.ContinueTestOperation = TipOperationType.NoTip;
                    break;
            }

            // StartTip follows the same defaulting as ContinueTip. An unmapped stored value
            // becomes NoTip here and is therefore saved back as NoTip.
            switch (ss.StartTip)
            {
                case SystemSet.TipType.UserTip:
                    this.StartTestOperation = TipOperationType.Tip;
                    break;
                case SystemSet.TipType.SystemTip:
                    this.StartTestOperation = TipOperationType.Forbit;
                    break;
                case SystemSet.TipType.SystemTipNoStop:
                    this.StartTestOperation = TipOperationType.KeepInfusion;
                    break;
                default:
                    this.StartTestOperation = TipOperationType.NoTip;
                    break;
            }

            // The messages are assigned as they are, with no trimming or null check.
            this.ContinueTestTip = ss.ContinueTipMsg;
            this.StartTestTip = ss.StartTipMsg;

            this.IsNeedPwdWhenChangePrt = ss.IsNeedPwdCheckWhenSavePrt;
            // Only three AdvancedType values are mapped. Any other value leaves AdvancedPrtType as
            // it was, and save then writes the mapping of that previous value.
            switch (ss.PrtWhenSingleStartt)
            {
                case SystemSet.AdvancedType.DontCheck:
                    this.AdvancedPrtType = AdvancedPrtType.DontAdvancedPrt;
                    break;
                case SystemSet.AdvancedType.Prompt:
                    this.AdvancedPrtType = AdvancedPrtType.AdvancedPrtPromption;
                    break;
                case SystemSet.AdvancedType.Control:
                    this.AdvancedPrtType = AdvancedPrtType.ControlPrt;
                    break;
            }

            this.TipWhenChannelPrt = ss.TipWhenPrt;
            // Negating here and again on save lets the value round-trip. For example,
            // SaveBarcodeUnAuto false gives SaveBarCodeAuto true, and save writes false back.
            this.SaveBarCodeAuto = !ss.SaveBarcodeUnAuto;
            this.SaveSingleRemarkAuto = !ss.SaveSingleRemarkUnAuto;
            this.ChlCopyAllowPrt = !ss.ChlCopyDisablePrt;
            this.ChlCopyAllowStop = !ss.ChlCopyDisableStop;
            this.ChlCopyAllowPause = !ss.ChlCopyDisablePause;

            // These nine flags copy straight across, and SaveToSystemSetting writes each one back
            // to the same field.
            this.ContinueAfterReset = ss.IsResetContinue;
            this.ContinueAfterMove = ss.IsMoveContinue;
            this.AllowStopWhenPause = ss.AllowStopWhenPause;
            this.StopBySchedulerNoTip = ss.StopAutoNoTip;
            this.NoNeedPwdWhenChangeTestLine = ss.SwitchNoPasswd;
            this.IsTipUploadData = ss.TipWhetherUploadApple;
            this.NeedPwdWhenExit = ss.PwdWhenExit;
            this.NoNeedPwdWhenRedo = ss.ImprotantCtrlNoNeedPwd;
            this.CheckedStatusWhenExit = ss.ChkCustomStatusWhenExit;
            // Outside WX start mode ss.IsM2DPL is not read at all.
            if (this.IsWXStartMode)
            {
                this.IsRunningM2 = ss.IsM2DPL;
            }
        }

        public override void SaveToSystemSetting(SysConfigParam sysConfig)
        {
            var ss = sysConfig.sysSet;
            // The modes are recomputed from the current StartModee instead of reusing the values
            // from Init. If the start mode changed after loading, the current mode decides whether
            // IsM2DPL is written.
            this.IsQuavilorMode = SystemSet.IsQuavilor(ss.StartModee);
            this.IsAutoLineStartMode = SystemSet.IsAutoLineStartMode(ss.StartModee);
            this.IsWXStartMode = SystemSet.IsWX(ss.StartModee);

            // Save maps all four operation types, including KeepInfusion, which is written as
            // SystemTipNoStop and mapped back by Init.
            switch (this.StartTestWhenNoPtrOperation)
            {
                case TipOperationType.NoTip:
                    ss.StartIfProtected = SystemSet.TipType.NoTip;
                    break;
                case TipOperationType.Tip:
                    ss.StartIfProtected = SystemSet.TipType.UserTip;
                    break;
                case TipOperationType.Forbit:
                    ss.StartIfProtected = SystemSet.TipType.SystemTip;
                    break;
                case TipOperationType.KeepInfusion:
                    ss.StartIfProtected = SystemSet.TipType.SystemTipNoStop;
                    break;
            }

            // None of the save switches has a default case, so a TipOperationType outside the four
            // cases leaves the stored setting as it was.
            switch (this.ContinueTestWhenNoPtrOperation)
            {
                case TipOperationType.NoTip:
                    ss.ContinueIfProtected = SystemSet.TipType.NoTip;
                    break;
                case TipOperationType.Tip:
                    ss.ContinueIfProtected = SystemSet.TipType.UserTip;
                    break;
                case TipOperationType.Forbit:
                    ss.ContinueIfProtected = SystemSet.TipType.SystemTip;
                    break;
                case TipOperationType.KeepInfusion:
                    ss.ContinueIfProtected = SystemSet.TipType.SystemTipNoStop;
                    break;
            }

            // Here NoTip is written explicitly, which matches the NoTip that Init produces for any
            // unmapped ContinueTip.
            switch (this.ContinueTestOperation)
            {
                case TipOperationType.NoTip:
                    ss.ContinueTip = SystemSet.TipType.NoTip;
                    break;
                case TipOperationType.Tip:
                    ss.ContinueTip = SystemSet.TipType.UserTip;
                    break;
                case TipOperationType.Forbit:
                    ss.ContinueTip = SystemSet.TipType.SystemTip;
                    break;
                case TipOperationType.KeepInfusion:
                    ss.ContinueTip = SystemSet.TipType.SystemTipNoStop;
                    break;
            }

            switch (this.StartTestOperation)
            {
                case TipOperationType.NoTip:
                    ss.StartTip = SystemSet.TipType.NoTip;
                    break;
                case TipOperationType.Tip:
                    ss.StartTip = SystemSet.TipType.UserTip;
                    break;
                case TipOperationType.Forbit:
                    ss.StartTip = SystemSet.TipType.SystemTip;
                    break;
                case TipOperationType.KeepInfusion:
                    ss.StartTip = SystemSet.TipType.SystemTipNoStop;
                    break;
            }

            // The messages are written as they are, so an empty or null text replaces the stored
            // one.
            ss.ContinueTipMsg = this.ContinueTestTip;
            ss.StartTipMsg = this.StartTestTip;

            ss.IsNeedPwdCheckWhenSavePrt = this.IsNeedPwdWhenChangePrt;
            // As on load, only the three known values are mapped; any other AdvancedPrtType leaves
            // ss.PrtWhenSingleStartt unchanged.
            switch (this.AdvancedPrtType)
            {
                case AdvancedPrtType.DontAdvancedPrt:
                    ss.PrtWhenSingleStartt = SystemSet.AdvancedType.DontCheck;
                    break;
                case AdvancedPrtType.AdvancedPrtPromption:
                    ss.PrtWhenSingleStartt = SystemSet.AdvancedType.Prompt;
                    break;
                case AdvancedPrtType.ControlPrt:
                    ss.PrtWhenSingleStartt = SystemSet.AdvancedType.Control;
                    break;
            }

            ss.TipWhenPrt = this.TipWhenChannelPrt;
            // Each allow or auto flag is negated into its stored disable or un-auto field,
            // reversing the inversion done in Init.
            ss.SaveBarcodeUnAuto = !this.SaveBarCodeAuto;
            ss.SaveSingleRemarkUnAuto = !this.SaveSingleRemarkAuto;
            ss.ChlCopyDisablePrt = !this.ChlCopyAllowPrt;
            ss.ChlCopyDisableStop = !this.ChlCopyAllowStop;
            ss.ChlCopyDisablePause = !this.ChlCopyAllowPause;

            // The nine direct flags are written back in the same pairing that Init reads them.
            ss.IsResetContinue = this.ContinueAfterReset;
            ss.IsMoveContinue = this.ContinueAfterMove;
            ss.AllowStopWhenPause = this.AllowStopWhenPause;
            ss.StopAutoNoTip = this.StopBySchedulerNoTip;
            ss.SwitchNoPasswd = this.NoNeedPwdWhenChangeTestLine;
            ss.TipWhetherUploadApple = this.IsTipUploadData;
            ss.PwdWhenExit = this.NeedPwdWhenExit;
            ss.ImprotantCtrlNoNeedPwd = this.NoNeedPwdWhenRedo;
            ss.ChkCustomStatusWhenExit = this.CheckedStatusWhenExit;

            // When not in WX mode ss.IsM2DPL is left untouched, so a value stored there survives
            // saves made in other start modes.
            if (this.IsWXStartMode)
            {
                ss.IsM2DPL = this.IsRunningM2;
            }
        }
    }
}
