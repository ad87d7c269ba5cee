/*
 * Sectioned adapter for profile rows that gives each bound ProfileViewItem row a click listener. A
 * tap on an item whose Android navigation is PopUp goes to PopUpItemClickCommand. Any other item
 * runs its own ItemSelectedCommand.
 */
using System.Windows.Input;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CydeRo.Core;
using QuasaDex.Core.Core;
using QuasaDex.Core.Droid;

namespace CydeRo.UI.Droid
{
    public class ProfilViewRecyclerViewAdapter : NMSectionedRecyclerViewAdapter<
        NMListSectionViewItem<ProfileViewItem>>
    {
        public ICommand PopUpItemClickCommand { get; set; }

        protected override void OnPostBindViewHolderForSectionAndRow(int section, int row, object item,
            RecyclerView.ViewHolder holder)
        {
            if (item is ProfileViewItem)
            {
                // The listener is replaced on every bind, so a recycled row acts on its current
                // item and the section and row captured here.
                holder.ItemView.SetOnClickListener(new ActionClickListener<ProfileViewItem>(profilItem =>
                {
                    if (profilItem is null)
                        return;

                    if (profilItem.AndroidNavigation == NavigationType.PopUp)
                    {
                        // When no popup command is set, taps on PopUp items do nothing.
                        if (PopUpItemClickCommand is not null)
                        {
                            // The flat adapter position is passed one lower, e.g. a position of 3
                            // is reported as 2.
                            var adaptorPos = GetAdapterPositionForSectionAndRow(section, row);
                            PopUpItemClickCommand.Execute(new PopUpItemClickCommandArgs(profilItem, adaptorPos - 1));
                        }
                    }
                    else
                    {
                        profilItem.ItemSelectedCommand.Execute(profilItem);
                    }
                }, (ProfileViewItem)item));
            }
        }
    }
}
