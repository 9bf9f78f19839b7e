/*
 * Holds one shared skin setting. GetInstance always returns the same object, and every write to
 * useSkin raises SkinChanged so windows can redraw.
 */
using System;
using Common.Cail;

namespace NWControl
{
    /// <summary>
    /// 校准窗口的皮肤: 自定义颜色和当前皮肤, 切换皮肤时通知窗口重绘
    /// </summary>
    public class SkinControl
    {
        private static readonly SkinControl _instance = new SkinControl();
        private eSkin _useSkin = eSkin.eDefaultSkin;

        public static SkinControl GetInstance()
        {
            return _instance;
        }

        public CustomizeSkin customizeSkin { get; } = new CustomizeSkin();

        public event EventHandler SkinChanged;

        public eSkin useSkin
        {
            get { return _useSkin; }
            set
            {
                // SkinChanged is raised on every write, even when the value is unchanged.
                _useSkin = value;
                SkinChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
