/*
 * View model for the what's-new popup. On Start it builds a one-entry list from resources. It also
 * exposes the heading, the confirm button title and a close command.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.UI;
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Core {
    public class WhatsNewViewModel : NMViewModel {

        private IList<WhatsNewViewItem> _viewItems;

        public override void Start() {
            base.Start();

            PopulateList();
        }

        public string WhatsNewHeadingText => NMResources.GetString("WhatsNewPopupHeading");

        public IList<WhatsNewViewItem> ViewItems {
            get { return _viewItems; }
            set {
                _viewItems = value;
                // Raising the change lets bindings pick up the list assigned in PopulateList.
                RaisePropertyChanged(nameof(ViewItems));
            }
        }

        public string ConfirmButtonTitle => NMResources.GetString("WhatsNewPopupConfirmButtonTitle");

        /// <summary>
        /// Each read creates a new command, and invoking any of them closes this view model.
        /// </summary>
        public IMvxCommand CloseCommand => new MvxCommand(() => Close(this));

        private void PopulateList() {
            var viewItemsList = new List<WhatsNewViewItem> {
                new WhatsNewViewItem(new ImageResource("ic_weneed_whats_new"), NMResources.GetColor("pink"), NMResources.GetString("WhatsNewPopupTitle"), NMResources.GetString("WhatsNewPopupDescription"))
            };
            ViewItems = viewItemsList;
        }
    }
}
