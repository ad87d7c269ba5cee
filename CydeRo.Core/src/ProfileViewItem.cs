/*
 * Holds one bindable row of a profile list: title, subtitle, image, an optional selection command
 * and an Android navigation style.
 */
using System.Windows.Input;

using CydeRo.Core;

using MvvmCross.Core.ViewModels;


namespace CydeRo.Core
{
    public class ProfileViewItem : MvxNotifyPropertyChanged
    {
        private string _subTitle;

        /// <summary>
        /// Omitted arguments leave the command null and the navigation at NavigationType.Default.
        /// </summary>
        public ProfileViewItem(string title, string subTitle, ImageResource imageResource, ICommand itemSelectedCommand = null, NavigationType androidNavigation = NavigationType.Default)
        {
            this.Title = title;
            this.SubTitle = subTitle;
            this.ImageResource = imageResource;
            this.ItemSelectedCommand = itemSelectedCommand;
            this.AndroidNavigation = androidNavigation;
        }

        public string Title { get; private set; }

        public string SubTitle
        {
            get => _subTitle;
            set
            {
                _subTitle = value;
                // Only SubTitle notifies bound views; Title and ImageResource are fixed after
                // construction, and the other two setters change silently.
                this.RaisePropertyChanged(() => SubTitle);
            }
        }

        public ImageResource ImageResource { get; private set; }

        public NavigationType AndroidNavigation { get; set; }

        public ICommand ItemSelectedCommand { get; set; }
    }
}
