/*
 * Popup window for picking a color from a row of palette buttons or from four A, R, G and B
 * sliders. Both paths go through SetColor, which moves the sliders, replaces SelectColorBrush and
 * repaints the preview. The _updating flag stops the slider moves that SetColor makes from coming
 * back in through Slider_ValueChanged. The caller sets SelectColorBrush before showing the window
 * and reads it back after OK sets DialogResult.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WpfCommon;
using WpfControl.Controls;

namespace JalraVel.Views
{
    /// <summary>
    /// 选择颜色: 常用颜色或ARGB滑块, 确定后从SelectColorBrush取颜色
    /// </summary>
    public partial class WinColorSelecter : WindowPopup
    {
        /// <summary>
        /// Fixed palette; the constructor creates one 24x24 button for each entry, in this order.
        /// </summary>
        private static readonly Color[] _paletteColors =
        {
            Colors.Black, Colors.White, Colors.Gray, Colors.Red, Colors.Orange, Colors.Yellow, Colors.Green,
            Colors.Cyan, Colors.Blue, Colors.Purple, Colors.Magenta, Colors.Brown
        };

        /// <summary>
        /// True while SetColor writes the sliders. Slider_ValueChanged then ignores those changes
        /// instead of rebuilding a color from sliders that are only partly updated, for example A
        /// already set but R not yet.
        /// </summary>
        private bool _updating;

        public WinColorSelecter()
        {
            InitializeComponent();
            foreach (var color in _paletteColors)
            {
                var btn = new Button() { Width = 24, Height = 24, Margin = new Thickness(2), Background = new SolidColorBrush(color) };
                // C# 5 and later give each foreach iteration its own variable, so each button's
                // lambda keeps its own color.
                btn.Click += (s, e) => SetColor(color);
                palette.Children.Add(btn);
            }
            // This runs on Loaded, so the sliders and preview start from a brush the caller
            // assigned after construction.
            Loaded += (s, e) => SetColor(SelectColorBrush.Color);
        }

        public WinStartType StartType { get; set; }

        public SolidColorBrush SelectColorBrush { get; set; } = new SolidColorBrush(Colors.Black);

        private void SetColor(Color color)
        {
            _updating = true;
            sliderA.Value = color.A;
            sliderR.Value = color.R;
            sliderG.Value = color.G;
            sliderB.Value = color.B;
            _updating = false;
            // A new brush replaces the old one instead of changing the old brush's Color, so this
            // code never modifies a brush object passed in earlier.
            SelectColorBrush = new SolidColorBrush(color);
            preview.Background = SelectColorBrush;
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Slider changes before Loaded are ignored, because on Loaded SetColor seeds the
            // sliders from SelectColorBrush.
            if (_updating || !IsLoaded)
            {
                return;
            }
            // The byte cast drops fractional slider values, e.g. 128.6 becomes 128.
            SetColor(Color.FromArgb((byte)sliderA.Value, (byte)sliderR.Value, (byte)sliderG.Value, (byte)sliderB.Value));
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
