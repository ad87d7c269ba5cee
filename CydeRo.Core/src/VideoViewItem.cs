/*
 * Adapts a Video for display, passing its title, URL and images through and flagging placeholder
 * videos.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core {
	/// <summary>
	/// This class defines the details of a video view item.
	/// </summary>
	public class VideoViewItem : ViewItem {

		/* -- Members -- */

		protected readonly Video _video;

		public VideoViewItem(Video video) {
			_video = video;
		}

		/* -- Properties -- */

		public string DisplayName {
			get {
				// A null Title is shown as an empty string.
				return _video.Title ?? string.Empty;
			}
		}

		public string Url {
            get {
                return _video.Url;
            }
        }

		public IList<RecipeImage> Images {
            get {
                return _video.VideoImages;
            }
        }

		public bool IsInterim {
			get {
                // True for a missing video or for the Id -1 placeholder from
                // Video.CreateInterimVideo.
                return _video == null || _video.Id == -1;
            }
        }

        public IMvxCommand ItemClickCommand {
            get;
            set;
        }
    }
}
