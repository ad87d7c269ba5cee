/*
 * Declares setters for the toolbar and status bar colours, each taking an int resource id.
 */
namespace CydeRo.UI.Droid
{
	public interface IToolbarChangingColorActivity
	{
		void SetToolBarColor(int resourceId);

		void SetStatusBarColor(int resourceId);
	}
}
