/*
 * Wraps a single bindable string. The Text setter raises PropertyChanged only when the new value
 * differs by ordinal comparison, so setting the same text again does not refresh bound views.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WpfCommon.Models
{
    public class TextModel : INotifyPropertyChanged
    {
        private string _text;
        /// <summary>
        /// 文本
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                if (string.Equals(_text, value))
                {
                    return;
                }
                _text = value;
                OnPropertyChanged(PropertyNames.Text);
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The local copy keeps a handler removed on another thread from turning the delegate
            // null after the check.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
