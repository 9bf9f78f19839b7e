/*
 * Main-board fingerprint record for display, holding only text values; the PropertyChanged
 * attribute makes each property notify bound views when it changes.
 */
using PropertyChanged;

namespace WpfBTSDALib.Models
{
    /// <summary>
    /// 主板指纹信息
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class ZwjInfoModel
    {
        public string ZwjGuid { get; set; }
        public string GuidTime { get; set; }
        public string ProductSN { get; set; }
        public string ProductionTime { get; set; }
        public string ZwjProductionSerialNum { get; set; }
        public string CnpTime { get; set; }
        public string CnpLanguage { get; set; }
        public string CnpCompatibility { get; set; }
        public string ZwjVer { get; set; }
    }
}
