/*
 * Base for settings models that load from a SysConfigParam and write back to it; SaveApply returns
 * true unless overridden.
 */
namespace JalraVel.ViewModels
{
    using Common;

    public abstract class ConfigModelBase
    {
        public abstract void Init(SysConfigParam sysConfig);

        public abstract void SaveToSystemSetting(SysConfigParam sysConfig);

        public virtual bool SaveApply()
        {
            return true;
        }
    }
}
