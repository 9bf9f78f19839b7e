/*
 * Edits the basic settings as a copy of SysConfigParam. The constructor loads it from
 * RuntimeData.SysConfig, SaveToSystemSetting writes it back, and SaveApply lets the BarCodeConfig,
 * BeepConfig and PreventStayConfig groups apply their own settings. Language and skin changes take
 * effect at once through SetLang and SetSkin, which update the running application and raise
 * RuntimeData events so open views refresh.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using Common;
using Common.Resource;
using PropertyChanged;
using WpfCommon;

namespace JalraVel.ViewModels
{
    /// <summary>
    /// 配置界面-基本配置: 语言、皮肤、启动模式，以及条码、报警、防呆三组设置
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class BaseConfigModel : ConfigModelBase
    {
        public SysConfigParam.Language_Tpye Language { get; set; }

        public AppSkinType AppSkinType { get; set; }

        public SystemSet.StartMode81 StartMode { get; set; }

        public BarCodeConfigModel BarCodeConfig { get; set; } = new BarCodeConfigModel();

        public BeepConfigModel BeepConfig { get; set; } = new BeepConfigModel();

        public PreventStayConfigModel PreventStayConfig { get; set; } = new PreventStayConfigModel();

        public BaseConfigModel()
        {
            // Starts from the live configuration, so the form opens showing the current values.
            Init(RuntimeData.SysConfig);
        }

        public override void Init(SysConfigParam sysConfig)
        {
            Language = sysConfig.Language;
            AppSkinType = sysConfig.AppSkinType;
            StartMode = sysConfig.sysSet.StartModee81;
            BarCodeConfig.Init(sysConfig);
            BeepConfig.Init(sysConfig);
            PreventStayConfig.Init(sysConfig);
        }

        public override void SaveToSystemSetting(SysConfigParam sysConfig)
        {
            BarCodeConfig.SaveToSystemSetting(sysConfig);
            BeepConfig.SaveToSystemSetting(sysConfig);
            PreventStayConfig.SaveToSystemSetting(sysConfig);
            sysConfig.sysSet.StartModee81 = StartMode;

            // 语言和皮肤改变时立即切换
            if (sysConfig.Language != Language)
            {
                // Compared before assigning, so an unchanged language triggers no culture switch
                // and no refresh event.
                sysConfig.Language = Language;
                SetLang(Language);
            }
            if (sysConfig.AppSkinType != AppSkinType)
            {
                // The skin works the same way: the resource dictionary is swapped only on a real
                // change.
                sysConfig.AppSkinType = AppSkinType;
                SetSkin(AppSkinType);
            }
        }

        public override bool SaveApply()
        {
            // && stops at the first group that returns false, so the groups after it are not
            // applied.
            return BarCodeConfig.SaveApply() && BeepConfig.SaveApply() && PreventStayConfig.SaveApply();
        }

        /// <summary>
        /// 切换界面语言: 设置当前线程和资源的区域，再通知各界面刷新
        /// </summary>
        public static void SetLang(SysConfigParam.Language_Tpye type)
        {
            string name;
            switch (type)
            {
                case SysConfigParam.Language_Tpye.English:
                    name = "en";
                    break;
                case SysConfigParam.Language_Tpye.ChineseTraditional:
                    name = "zh-TW";
                    break;
                case SysConfigParam.Language_Tpye.Korean:
                    name = "ko";
                    break;
                case SysConfigParam.Language_Tpye.Japanese:
                    name = "ja";
                    break;
                // Any other value falls back to zh-CN.
                default:
                    name = "zh-CN";
                    break;
            }
            var culture = CultureInfo.GetCultureInfo(name);
            // Only the calling thread's cultures change; other threads keep theirs.
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            // Setting Culture on both resource classes makes later string lookups return the new
            // language.
            Resource.Culture = culture;
            Resource1.Culture = culture;
            RuntimeData.LanguageChangedEvent?.Invoke();
        }

        /// <summary>
        /// 切换皮肤: 替换应用资源中的颜色字典，再通知各界面刷新
        /// </summary>
        public void SetSkin(AppSkinType type)
        {
            // Black is the fallback for any type other than White or Dim.
            string file = "Color.black.xaml";
            if (type == AppSkinType.White)
            {
                file = "Color.white.xaml";
            }
            else if (type == AppSkinType.Dim)
            {
                file = "Color.xaml";
            }
            // Loads the dictionary from the Resources folder of the WpfControl assembly.
            var skin = new ResourceDictionary() { Source = new Uri("pack://application:,,,/WpfControl;component/Resources/" + file, UriKind.RelativeOrAbsolute) };
            var dictionaries = Application.Current.Resources.MergedDictionaries;
            for (int i = 0; i < dictionaries.Count; i++)
            {
                // The first merged dictionary whose Source contains "/Resources/Color." is
                // replaced in place, which keeps its position and so its precedence among the
                // others. If none matches, nothing is swapped, but SkinChangedEvent still fires.
                if (dictionaries[i].Source != null && dictionaries[i].Source.ToString().Contains("/Resources/Color."))
                {
                    dictionaries[i] = skin;
                    break;
                }
            }
            RuntimeData.SkinChangedEvent?.Invoke();
        }
    }
}
