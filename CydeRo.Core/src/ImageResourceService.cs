/*
 * Maps each profile menu entry to an ImageResource built from a fixed resource name.
 */
namespace CydeRo.Core
{
	public class ImageResourceService : IImageResourcesService
	{
		public ImageResourceService()
		{
		}

		/// <summary>
		/// Expression-bodied getters, so every read constructs a new ImageResource. Callers get
		/// equal content but never the same instance.
		/// </summary>
		public ImageResource ProfileLoginItem =>
		    new ImageResource("ic_login");

		public ImageResource ProfileMyCyvavioCookbooksItem =>
		    new ImageResource("ic_cookingbooks");

		public ImageResource ProfileNotificationsItem =>
		    new ImageResource("ic_notifications");

		public ImageResource ProfileLanguagesItem =>
		    new ImageResource("ic_language");

		public ImageResource ProfileRecipeTypesItem =>
		    new ImageResource("ic_recipes");

		public ImageResource ProfilePrivacyItem =>
		    new ImageResource("ic_privacy");

		public ImageResource ProfileHelpItem =>
		    new ImageResource("ic_help1");

		public ImageResource ProfileLegalItem =>
		    new ImageResource("ic_legal");

		public ImageResource ProfileImprintItem =>
		    new ImageResource("ic_imprint");
	}
}
