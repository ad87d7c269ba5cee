/*
 * Bindable content for the Thermomix subscription block in the user profile: texts, two button
 * commands and a header-image flag. The text properties look up string resources on every read.
 * The commands and the flag are set by the code that creates the item.
 */
using MvvmCross.Core.ViewModels;
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeDetailsThermomixSubscriptionUserProfileViewItem : ViewItem
    {
        /// <summary>
        /// This property and ThermomixParagraphText1 return empty strings, not resource texts, so
        /// labels bound to the first section show nothing.
        /// </summary>
        public string ThermomixSubscriptionSubtitleText1
        {
            get
            {
                return string.Empty;
            }
        }

        public string ThermomixParagraphText1
        {
            get
            {
                return string.Empty;
            }
        }

        public string ThermomixSubscriptionSubtitleText2
        {
            get
            {
                // From here on, each getter resolves its resource key on every read, so the item
                // caches no text.
                return NMResources.GetString("UserProfileThermomixSubscriptionSubtitle2");
            }
        }

        public string ThermomixSubscriptionSubtitleText3
        {
            get
            {
                return NMResources.GetString("UserProfileThermomixSubscriptionSubtitle3");
            }
        }

        public string ThermomixSubscriptionParagraphText2
        {
            get
            {
                return NMResources.GetString("UserProfileThermomixSubscriptionParagraph2");
            }
        }

        public string ThermomixSubscriptionParagraphText3
        {
            get
            {
                return NMResources.GetString("UserProfileThermomixSubscriptionParagraph3");
            }
        }

        public string ThermomixSubscriptionButton1Title
        {
            get
            {
                return NMResources.GetString("UserProfileThermomixSubscriptionButton1Title");
            }
        }

        public string ThermomixSubscriptionButton2Title
        {
            get
            {
                return NMResources.GetString("UserProfileThermomixSubscriptionButton2Title");
            }
        }

        public string ThermomixImage2OverlayText
        {
            get
            {
                return NMResources.GetString("UserProfileThermomixImage2OverlayTitle");
            }
        }

        /// <summary>
        /// Both commands are null until the item's creator assigns them.
        /// </summary>
        public IMvxCommand Button1PressedCommand { get; set; }

        public IMvxCommand Button2PressedCommand { get; set; }

        public bool IsHeaderImageHidden { get; set; }
    }
}
