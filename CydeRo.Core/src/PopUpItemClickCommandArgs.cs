/*
 * Carries the tapped profile item and its index as one command argument.
 */
namespace CydeRo.Core
{
    public class PopUpItemClickCommandArgs
    {
        public PopUpItemClickCommandArgs(ProfileViewItem item, int index)
        {
            Item = item;
            Index = index;
        }

        public ProfileViewItem Item { get; private set; }

        public int Index { get; private set; }
    }
}
