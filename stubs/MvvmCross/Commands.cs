// Stand-in for MvvmCross 5 (not served here): commands, plain and async.
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.Platform;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxCommand : ICommand
    {
        void Execute();
        bool CanExecute();
        void RaiseCanExecuteChanged();
    }

    public interface IMvxAsyncCommand : IMvxCommand
    {
        // Runs the command (if it can execute) and completes when it has; exceptions reach the caller.
        Task ExecuteAsync(object parameter = null);
    }

    public abstract class MvxCommandBase
    {
        /// <summary>
        /// This plain event holds its handlers strongly, so a subscriber stays alive as long as the
        /// command does; MvvmCross by default passes CanExecuteChanged handlers through a weak
        /// command helper instead.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
                MvxMainThreadDispatcher.Run(() => CanExecuteChanged?.Invoke(this, EventArgs.Empty));
        }

        // A parameter of another type is converted: a string through the simple-type parser,
        // anything else with Convert.ChangeType.
        protected static T ConvertParameter<T>(object parameter)
        {
            if (parameter is T value)
                return value;
            if (parameter == null)
                return default(T);
            if (parameter is string text && MvxSimpleTypes.IsSimple(typeof(T)))
                return (T)MvxSimpleTypes.Parse(text, typeof(T));
            return (T)Convert.ChangeType(parameter, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute() => _canExecute == null || _canExecute();
        public bool CanExecute(object parameter) => CanExecute();

        public void Execute()
        {
            if (CanExecute())
                _execute();
        }

        public void Execute(object parameter) => Execute();
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute() => CanExecute(null);
        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(ConvertParameter<T>(parameter));

        public void Execute() => Execute(null);

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute(ConvertParameter<T>(parameter));
        }
    }

    // Unless concurrent executions are allowed, the command cannot execute while it runs.
    // Execute(...) does not wait; a failure of such a run is traced as an error.
    public abstract class MvxAsyncCommandBase : MvxCommandBase, IMvxAsyncCommand
    {
        private readonly bool _allowConcurrentExecutions;
        private int _running;

        protected MvxAsyncCommandBase(bool allowConcurrentExecutions)
        {
            _allowConcurrentExecutions = allowConcurrentExecutions;
        }

        protected abstract bool CanExecuteImpl(object parameter);
        protected abstract Task ExecuteImpl(object parameter);

        public bool CanExecute() => CanExecute(null);

        public bool CanExecute(object parameter)
        {
            return (_allowConcurrentExecutions || _running == 0) && CanExecuteImpl(parameter);
        }

        public void Execute() => Execute(null);

        public void Execute(object parameter)
        {
            ExecuteAsync(parameter).ContinueWith(t => Mvx.TaggedError("MvxAsyncCommand", "Command failed: " + t.Exception?.GetBaseException()),
                TaskContinuationOptions.OnlyOnFaulted);
        }

        public async Task ExecuteAsync(object parameter = null)
        {
            if (!CanExecuteImpl(parameter))
                return;
            if (_allowConcurrentExecutions)
                System.Threading.Interlocked.Increment(ref _running);
            else if (System.Threading.Interlocked.CompareExchange(ref _running, 1, 0) != 0)
                return;
            if (!_allowConcurrentExecutions)
                RaiseCanExecuteChanged();
            try
            {
                await ExecuteImpl(parameter);
            }
            finally
            {
                System.Threading.Interlocked.Decrement(ref _running);
                if (!_allowConcurrentExecutions)
                    RaiseCanExecuteChanged();
            }
        }
    }

    public class MvxAsyncCommand : MvxAsyncCommandBase
    {
        private readonly Func<Task> _execute;
        private readonly Func<bool> _canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        protected override bool CanExecuteImpl(object parameter) => _canExecute == null || _canExecute();
        protected override Task ExecuteImpl(object parameter) => _execute();
    }

    public class MvxAsyncCommand<T> : MvxAsyncCommandBase
    {
        private readonly Func<T, Task> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        protected override bool CanExecuteImpl(object parameter) => _canExecute == null || _canExecute(ConvertParameter<T>(parameter));
        protected override Task ExecuteImpl(object parameter) => _execute(ConvertParameter<T>(parameter));
    }
}
