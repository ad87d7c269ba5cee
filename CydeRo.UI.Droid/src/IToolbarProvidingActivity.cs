/*
 * Declares how callers set the toolbar title and show or hide the home-as-up button.
 */
namespace CydeRo.UI.Droid
{
	public interface IToolbarProvidingActivity
	{
		void SetTitle(string title);

		void ShowHomeAsUp(bool show);
	}
}
