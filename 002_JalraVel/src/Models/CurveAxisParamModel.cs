/*
 * A row model for one curve's axis settings: the X-axis type and its display name, the color,
 * visibility, position in the list, and the CurveAxisModel linked to the Y axis. Setters skip
 * unchanged values and raise PropertyChanged, and they also announce dependent properties:
 * XAxisType refreshes XName, while StartType and Color refresh SelectColorCmd. SelectColorCmd
 * opens a color picker seeded with the current Color and writes the chosen color back, converting
 * between System.Drawing and WPF media colors.
 */
using Common.Nda;
using Infrastructure.Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Input;
using JalraVel.Views;
using WpfCommon;

namespace JalraVel.Models
{
    public class CurveAxisParamModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 调用此控件的启动类型
        /// </summary>
        public WinStartType StartType
        {
            get { return _startType; }
            set
            {
                if (_startType == value) return;
                _startType = value;
                // Raising SelectColorCmd makes bindings re-read its getter, which returns a new
                // RelayCommand instance.
                OnPropertyChanged(nameof(SelectColorCmd));
                OnPropertyChanged(nameof(StartType));
            }
        }
        /// <summary>
        /// 调用此控件的启动类型
        /// </summary>
        private WinStartType _startType;

        /// <summary>
        /// 此曲线在列中的位置
        /// </summary>
        public int Index
        {
            get { return _index; }
            set
            {
                if (_index == value) return;
                _index = value;
                OnPropertyChanged(nameof(Index));
            }
        }
        /// <summary>
        /// 此曲线在列中的位置
        /// </summary>
        private int _index;

        /// <summary>
        /// X轴的类型
        /// </summary>
        public Curve.AxisType XAxisType
        {
            get { return _xAxisType; }
            set
            {
                if (_xAxisType == value) return;
                _xAxisType = value;
                // XName is derived from XAxisType through Curve.Text, so it is announced whenever
                // the type changes, ahead of XAxisType itself.
                OnPropertyChanged(nameof(XName));
                OnPropertyChanged(nameof(XAxisType));
            }
        }
        /// <summary>
        /// X轴的类型
        /// </summary>
        private Curve.AxisType _xAxisType;

        /// <summary>
        /// X轴的名称
        /// </summary>
        public string XName { get { return Curve.Text(XAxisType); } }

        /// <summary>
        /// 曲线颜色
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                // System.Drawing.Color equality also compares name and known-color state, so
                // Color.Red and FromArgb(255, 255, 0, 0) count as different and raise events.
                if (_color == value) return;
                _color = value;
                OnPropertyChanged(nameof(SelectColorCmd));
                OnPropertyChanged(nameof(Color));
            }
        }

        /// <summary>
        /// 曲线颜色
        /// </summary>
        private Color _color;

        /// <summary>
        /// 曲线是否显示
        /// </summary>
        public bool IsShow
        {
            get { return _isShow; }
            set
            {
                if (_isShow == value) return;
                _isShow = value;
                OnPropertyChanged(nameof(IsShow));
            }
        }
        /// <summary>
        /// 曲线是否显示
        /// </summary>
        private bool _isShow;

        /// <summary>
        /// 该曲线用于关联Y轴的数据类型
        /// </summary>
        public CurveAxisModel YCurveAxis
        {
            get { return _yCurveAxis; }
            set
            {
                if (Equals(_yCurveAxis, value)) return;
                _yCurveAxis = value;
                OnPropertyChanged(nameof(YCurveAxis));
            }
        }
        /// <summary>
        /// 该曲线用于关联Y轴的数据类型
        /// </summary>
        private CurveAxisModel _yCurveAxis;

        /// <summary>
        /// 颜色选择器命令
        /// </summary>
        public ICommand SelectColorCmd
        {
            get
            {
                // Each read builds a new command. The lambda reads StartType and Color when it
                // runs, not when the command is created.
                return new RelayCommand(() =>
                {
                    WinColorSelecter colorSelecter = new WinColorSelecter();
                    colorSelecter.StartType = StartType;
                    // The dialog is seeded channel by channel, so for example ARGB (255, 0, 128,
                    // 255) becomes the same WPF media color.
                    colorSelecter.SelectColorBrush = new System.Windows.Media.SolidColorBrush(
                        System.Windows.Media.Color.FromArgb(Color.A, Color.R, Color.G, Color.B));
                    // ShowDialog blocks until the window closes and returns a nullable bool. Only
                    // an explicit true applies the pick, so cancelling or closing leaves Color
                    // unchanged.
                    var isOK = colorSelecter.ShowDialog();
                    if (isOK != null && isOK.Value)
                    {
                        // This goes through the Color setter, so a different color raises
                        // PropertyChanged for SelectColorCmd and Color; an equal result raises
                        // nothing.
                        Color = System.Drawing.Color.FromArgb(colorSelecter.SelectColorBrush.Color.A,
                            colorSelecter.SelectColorBrush.Color.R, colorSelecter.SelectColorBrush.Color.G, colorSelecter.SelectColorBrush.Color.B);
                    }
                });
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
