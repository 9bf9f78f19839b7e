/*
 * Wraps delegates as WPF ICommand objects, with and without a typed parameter. CanExecuteChanged
 * is tied to CommandManager.RequerySuggested, so bound controls re-query CanExecute whenever WPF
 * suggests it; these classes have no method to raise the event themselves.
 */
using System;
using System.Windows.Input;

namespace Infrastructure.Core
{
    /// <summary>
    /// 把委托包装成命令
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            // execute is required; a null canExecute means the command can always execute.
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            // The command parameter is ignored.
            _execute();
        }
    }

    /// <summary>
    /// 带参数的命令; 参数不是T类型时按default(T)执行
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        private static T Cast(object parameter)
        {
            // A null or wrongly typed parameter becomes default(T): RelayCommand<int> given the
            // string "5" runs with 0.
            return parameter is T t ? t : default(T);
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(Cast(parameter));
        }

        public void Execute(object parameter)
        {
            _execute(Cast(parameter));
        }
    }
}
