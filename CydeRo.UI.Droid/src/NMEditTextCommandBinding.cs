using System;
using System.Windows.Input;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Runs the bound command when the keyboard's action key (done, search, go...) is pressed in an
    /// edit text.
    /// </summary>
    public class NMEditTextCommandBinding : MvxAndroidTargetBinding
    {
        private ICommand _command;

        public NMEditTextCommandBinding(EditText editText) : base(editText)
        {
            editText.EditorAction += OnEditorAction;
        }

        public override Type TargetType => typeof(ICommand);

        protected override void SetValueImpl(object target, object value)
        {
            _command = value as ICommand;
        }

        private void OnEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // The action counts as handled only when a command runs; otherwise the edit text
            // handles it as usual.
            e.Handled = _command != null && _command.CanExecute(null);
            if (e.Handled)
            {
                _command.Execute(null);
            }
        }
    }
}
