/*
 * JSON-backed video list item whose image list is rebuilt from the single imageLink value each
 * time that value is set.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CydeRo.Core {
	/// <summary>
    /// This class defines the details of the video list item used in the video list view.
    /// </summary>
	public class Video : ListItem {

		/* -- Members -- */

		private string _imageLink;
		private IList<RecipeImage> _videoImages;

		/* -- Methods -- */

		public static Video CreateInterimVideo() {
            // Placeholder video with Id -1, which VideoViewItem.IsInterim recognises; setting
            // ImageLink here also gives VideoImages a one-element list.
            return new Video {
                Id = -1,
                Title = string.Empty,
                Url = string.Empty,
                ImageLink = string.Empty
            };
        }

		/* -- Properties -- */

		[JsonProperty(PropertyName = "id")]
		public virtual int Id { get; set; }

		[JsonProperty(PropertyName = "title")]
		public string Title { get; set; }

		[JsonProperty(PropertyName = "url")]
		public string Url { get; set; }

		[JsonProperty(PropertyName = "imageLink")]
		public string ImageLink {
            private get {
                return _imageLink;
            }
            // Each assignment replaces the list with one SingleSizeImage for the new link; before
            // any assignment, VideoImages is null.
            set {
                _imageLink = value;

                var singleSizeImage = new SingleSizeImage {
                    FileName = _imageLink
                };

                _videoImages = new List<RecipeImage> { singleSizeImage };
            }
        }

        /// <summary>
        /// Derived from imageLink, so it is excluded from JSON.
        /// </summary>
        [JsonIgnore]
        public virtual IList<RecipeImage> VideoImages {
            get {
                return _videoImages;
            }
        }
    }
}
