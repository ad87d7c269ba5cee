/*
 * Exposes nine read-only ImageResource properties, one for each profile menu item, so every item's
 * image comes from one place.
 */
namespace CydeRo.Core
{
    public interface IImageResourcesService
    {
        ImageResource ProfileLoginItem { get; }
        ImageResource ProfileMyCyvavioCookbooksItem { get; }
        ImageResource ProfileNotificationsItem { get; }
        ImageResource ProfileLanguagesItem { get; }
        ImageResource ProfileRecipeTypesItem { get; }
        ImageResource ProfilePrivacyItem { get; }
        ImageResource ProfileHelpItem { get; }
        ImageResource ProfileLegalItem { get; }
        ImageResource ProfileImprintItem { get; }
    }
}
