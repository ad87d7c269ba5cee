/*
 * Methods here only reference view, collection and command members that data bindings reach by
 * reflection, which gives each member a static reference. Most assignments simply write back the
 * current value.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;

namespace CydeRo.UI.Droid
{
    public class LinkerPleaseInclude
    {
        public void Include(Button button)
        {
            button.Click += delegate { button.Text = $"{button.Text}"; };
        }

        public void Include(ImageButton button)
        {
            button.Click += delegate { button.ContentDescription = $"{button.ContentDescription}"; };
        }

        public void Include(CheckBox checkBox)
        {
            checkBox.CheckedChange += (sender, args) => { checkBox.Checked = !checkBox.Checked; };
        }

        public void Include(View view)
        {
            view.Click += delegate { view.ContentDescription = $"{view.ContentDescription}"; };
            // Adding 1 touches both the getter and the setter of the enum-typed Visibility
            // property.
            view.Visibility = view.Visibility + 1;
        }

        public void Include(TextView text)
        {
            text.AfterTextChanged += (sender, args) => { text.Text = $"{text.Text}"; };
            text.Hint = $"{text.Hint}";
        }

        public void Include(TextInputLayout textInputLayout)
        {
            textInputLayout.Hint = $"{textInputLayout.Hint}";
        }

        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) => { cb.Checked = !cb.Checked; };
        }

        public void Include(SeekBar sb)
        {
            sb.ProgressChanged += (sender, args) => { sb.Progress = sb.Progress + 1; };
        }

        public void Include(INotifyCollectionChanged changed)
        {
            // Reads every NotifyCollectionChangedEventArgs property into a string so each one is
            // referenced; the string is then discarded.
            changed.CollectionChanged += (s, e) => { var test = $"{e.Action}{e.NewItems}{e.NewStartingIndex}{e.OldItems}{e.OldStartingIndex}"; };
        }

        public void Include(ICommand command)
        {
            // Touches CanExecuteChanged, CanExecute and Execute, which are the three ICommand
            // members a command binding uses.
            command.CanExecuteChanged += (s, e) =>
            {
                if (command.CanExecute(null))
                {
                    command.Execute(null);
                }
            };
        }
    }
}
