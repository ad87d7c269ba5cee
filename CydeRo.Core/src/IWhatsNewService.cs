/*
 * Decides whether the What's New popup should appear and records whether it was shown.
 */
namespace CydeRo.Core
{
	public interface IWhatsNewService
	{
		bool ShouldShowWhatsNewPopup();
		void SetWhatsNewPopupShown(bool hasShown);
	}
}
