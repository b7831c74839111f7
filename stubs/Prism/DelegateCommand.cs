/*
 * Stand-in for Prism's DelegateCommand and DelegateCommand<T> (Prism.Commands), which the package
 * registry here does not serve: a command that runs its delegate, asks its can-execute delegate and
 * raises CanExecuteChanged on request.
 */
using System;
using System.Windows.Input;

namespace Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand
    {
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Handlers run at once on the calling thread; Prism posts them to the synchronization
        /// context captured at construction.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecuteCore(parameter);
        }

        /// <summary>
        /// The can-execute delegate is asked before running here; Prism's command runs the delegate
        /// without that check.
        /// </summary>
        void ICommand.Execute(object parameter)
        {
            if (CanExecuteCore(parameter))
            {
                ExecuteCore(parameter);
            }
        }

        protected abstract bool CanExecuteCore(object parameter);

        protected abstract void ExecuteCore(object parameter);
    }

    public class DelegateCommand : DelegateCommandBase
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public DelegateCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute()
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute()
        {
            _execute();
        }

        protected override bool CanExecuteCore(object parameter)
        {
            return CanExecute();
        }

        protected override void ExecuteCore(object parameter)
        {
            Execute();
        }
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(T parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(T parameter)
        {
            _execute(parameter);
        }

        protected override bool CanExecuteCore(object parameter)
        {
            return CanExecute(Convert(parameter));
        }

        protected override void ExecuteCore(object parameter)
        {
            Execute(Convert(parameter));
        }

        /// <summary>
        /// Mismatched parameters are converted with ChangeType, where Prism casts directly and
        /// throws InvalidCastException.
        /// </summary>
        private static T Convert(object parameter)
        {
            if (parameter == null || parameter is T)
            {
                return (T)parameter;
            }

            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)System.Convert.ChangeType(parameter, target, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
