/*
 * Presentation hint naming the tab a view presenter should switch to.
 */
namespace CydeRo.Core
{
    using MvvmCross.Core.ViewModels;

    public class SwitchTabPresentationHint : MvxPresentationHint
    {
        public SwitchTabPresentationHint(Tab targetTab)
        {
            this.TargetTab = targetTab;
        }

        public Tab TargetTab { get; private set; }
        /// <summary>
        /// The index is the enum ordinal (Today 0, Search 1, Cookbook 2, Profile 3), so reordering
        /// the members changes it.
        /// </summary>
        public int TargetTabIndex => (int) this.TargetTab;

        public enum Tab
        {
            Today,
            Search,
            Cookbook,
            Profile
        }
    }
}
