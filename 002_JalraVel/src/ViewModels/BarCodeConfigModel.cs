/*
 * Copies the barcode options between the shared system settings object and bindable properties for
 * a settings form, then writes them back. The constructor fills the properties from
 * RuntimeData.SysConfig through Init, and SaveToSystemSetting reverses each mapping onto the same
 * kind of settings object. Enum values are translated case by case between the SystemSet enums and
 * the WpfCommon enums. A value with no matching case leaves the target as it was. The
 * repeat-barcode action is narrowed to Cancel or Force, so not every stored value survives a load
 * and save.
 */
using Common;
using Common.Resource;
using WpfCommon;

namespace JalraVel.ViewModels
{
    /// <summary>
    /// Each property has a plain backing field, so the form's values change only through the
    /// setters, Init or a binding.
    /// </summary>
    public class BarCodeConfigModel : ConfigModelBase
    {
        public BarCodeConfigModel()
        {
            // Loading in the constructor means a new instance already shows the saved settings,
            // with no separate Init call needed.
            this.Init(RuntimeData.SysConfig);
        }

        /// <summary>
        /// Excel is kept when Init's switch reaches its default branch, so an unrecognised stored
        /// file type still shows as Excel on a new instance.
        /// </summary>
        private BarcodeFileType _barcodeFileType = BarcodeFileType.Excel;
        public BarcodeFileType BarcodeFileType
        {
            get { return _barcodeFileType; }
            set
            {
                _barcodeFileType = value;
            }
        }


        private bool _allowSpecialInput;
        public bool AllowSpecialInput
        {
            get { return _allowSpecialInput; }
            set
            {
                _allowSpecialInput = value;
            }
        }

        private uint _barCodeLenght;
        public uint BarCodeLenght
        {
            get { return _barCodeLenght; }
            set
            {
                _barCodeLenght = value;
            }
        }

        /// <summary>
        /// This field backs BarcodeCountEachUnit even though its name differs, so search for both
        /// names when tracing that value.
        /// </summary>
        private uint _channelCount;
        public uint BarcodeCountEachUnit
        {
            get { return _channelCount; }
            set
            {
                _channelCount = value;
            }
        }

        private string _formationPath;
        public string FormationPath
        {
            get { return _formationPath; }
            set
            {
                _formationPath = value;
            }
        }

        private bool _isCheckRepeat;
        public bool IsCheckRepeat
        {
            get { return _isCheckRepeat; }
            set
            {
                _isCheckRepeat = value;
            }
        }

        private TipOperationType _repeatOperationType;
        public TipOperationType RepeatOperationType
        {
            get { return _repeatOperationType; }
            set
            {
                _repeatOperationType = value;
            }
        }

        private TipOperationType _noneBarCodeOperationType;
        public TipOperationType NoneBarCodeOperationType
        {
            get { return _noneBarCodeOperationType; }
            set
            {
                _noneBarCodeOperationType = value;
            }
        }

        public override void Init(SysConfigParam sysConfig)
        {
            SystemSet setting = sysConfig.sysSet;
            // The default branch sets nothing, so on a repeated Init an unknown file type keeps
            // whatever value the property already had.
            switch (setting.BarcodeFileTypee)
            {
                case SystemSet.BarcodeFileType.Excel:
                    this.BarcodeFileType = WpfCommon.BarcodeFileType.Excel;
                    break;
                case SystemSet.BarcodeFileType.CSV:
                    this.BarcodeFileType = WpfCommon.BarcodeFileType.CSV;
                    break;
                case SystemSet.BarcodeFileType.Text:
                    this.BarcodeFileType = WpfCommon.BarcodeFileType.Text;
                    break;
                default:
                    break;
            }
            this.AllowSpecialInput = setting.AllowSmallLetterBarcode;
            this.BarCodeLenght = setting.BarcodeLength;
            this.BarcodeCountEachUnit = setting.BarcodeCountEachUnit;
            this.FormationPath = setting.DefaultFormPath;

            this.IsCheckRepeat = setting.CheckHisBarcodeRepeate;

            // Only Cancel is kept as it is, and every other stored value shows as Force. For
            // example, a stored Ignore loads as Force, and SaveToSystemSetting then writes Force
            // back.
            if (setting.RepeatWhenHisBarcode == SystemSet.TipType.Cancel)
            {
                this.RepeatOperationType = TipOperationType.Cancel;
            }
            else//默认转强制执行
            {
                this.RepeatOperationType = TipOperationType.Force;
            }

            // Any value other than these three, such as Force, leaves NoneBarCodeOperationType
            // unchanged, which on a new instance is default(TipOperationType).
            switch (setting.NoBarcodeWhenStart)
            {
                case SystemSet.TipType.Ignore:
                    this.NoneBarCodeOperationType = TipOperationType.Ignore;
                    break;
                case SystemSet.TipType.Swith:
                    this.NoneBarCodeOperationType = TipOperationType.Swith;
                    break;
                case SystemSet.TipType.Cancel:
                    this.NoneBarCodeOperationType = TipOperationType.Cancel;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes each property onto sysConfig.sysSet field by field, mirroring Init's mappings.
        /// The object is changed in place and not persisted here.
        /// </summary>
        public override void SaveToSystemSetting(SysConfigParam sysConfig)
        {
            SystemSet setting = sysConfig.sysSet;
            // A file type outside the three cases leaves setting.BarcodeFileTypee at its previous
            // value.
            switch (this.BarcodeFileType)
            {
                case BarcodeFileType.Excel:
                    setting.BarcodeFileTypee = SystemSet.BarcodeFileType.Excel;
                    break;
                case BarcodeFileType.CSV:
                    setting.BarcodeFileTypee = SystemSet.BarcodeFileType.CSV;
                    break;
                case BarcodeFileType.Text:
                    setting.BarcodeFileTypee = SystemSet.BarcodeFileType.Text;
                    break;
                default:
                    break;
            }
            setting.AllowSmallLetterBarcode = this.AllowSpecialInput;
            setting.BarcodeLength = this.BarCodeLenght;
            setting.BarcodeCountEachUnit = this.BarcodeCountEachUnit;
            setting.DefaultFormPath = this.FormationPath;
            setting.CheckHisBarcodeRepeate = this.IsCheckRepeat;

            // Because Init already narrowed this value to Cancel or Force, the else branch
            // normally receives only Force. Any other value set by a binding would also be saved
            // as Force.
            if (this.RepeatOperationType == TipOperationType.Cancel)
            {
                setting.RepeatWhenHisBarcode = SystemSet.TipType.Cancel;
            }
            else//默认转强制执行
            {
                setting.RepeatWhenHisBarcode = SystemSet.TipType.Force;
            }

            // Values outside Ignore, Swith and Cancel skip every case and keep the setting's
            // previous NoBarcodeWhenStart.
            switch (this.NoneBarCodeOperationType)
            {
                case TipOperationType.Ignore:
                    setting.NoBarcodeWhenStart = SystemSet.TipType.Ignore;
                    break;
                case TipOperationType.Swith:
                    setting.NoBarcodeWhenStart = SystemSet.TipType.Swith;
                    break;
                case TipOperationType.Cancel:
                    setting.NoBarcodeWhenStart = SystemSet.TipType.Cancel;
                    break;
                default:
                    break;
            }
        }
    }

}
