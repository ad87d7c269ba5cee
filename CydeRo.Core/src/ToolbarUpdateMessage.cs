/*
 * Messenger message asking for a toolbar update, carrying a title plus flags for showing the back
 * button and the options menu.
 */
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
	public class ToolbarUpdateMessage : MvxMessage
	{
		public readonly string Title;
        public readonly bool ShouldShowBack;
        public readonly bool ShoulShowOptionsMenu;

		public ToolbarUpdateMessage (object sender, string title, bool showHomeAsUp, bool showOptionsMenu) : base(sender)
		{
            Title = title;
            ShouldShowBack = showHomeAsUp;
            ShoulShowOptionsMenu = showOptionsMenu;
        }
	}
}
