/*
 * Immutable description of one what's-new entry: its icon, icon background colour, title and
 * description, all fixed in the constructor.
 */
using MvvmCross.Platform.UI;

namespace CydeRo.Core {
    public class WhatsNewViewItem {

        public ImageResource Icon { get; }
        public MvxColor IconBackgroundColor { get; }
        public string Title { get; }
        public string Description { get; }

        public WhatsNewViewItem(ImageResource icon, MvxColor iconBackgroundColor, string title, string description) {
            Icon = icon;
            IconBackgroundColor = iconBackgroundColor;
            Title = title;
            Description = description;
        }
    }
}
