/*
 * A shop product list item read from JSON. Setting its image link also builds the one-element
 * image list that views read through ProductImages.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class Product : ListItem
    {
        private string _imageLink;
        private IList<RecipeImage> _productImages;

        #region Helper methods

        /// <summary>
        /// Placeholder with Id -1, which ProductViewItem treats as interim. The empty ImageLink
        /// still produces one image with an empty file name.
        /// </summary>
        public static Product CreateInterimProduct()
        {
            return new Product
                {
                    Id = -1,
                    Title = string.Empty,
                    ShopUrl = string.Empty,
                    ImageLink = string.Empty
                };
        }

        #endregion

        #region Properties

        [JsonProperty(PropertyName = "id")]
        public virtual int Id { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "shopUrl")]
        public string ShopUrl { get; set; }

        [JsonProperty(PropertyName = "imageLink")]
        public string ImageLink
        {
            // The getter is private, so other code reads the image only through ProductImages.
            private get
            {
                return _imageLink;
            }
            set
            {
                _imageLink = value;
                
                var image = new SingleSizeImage
                    {
                        FileName = _imageLink
                    };
                
                // Each assignment replaces the list, so ProductImages stays null until ImageLink
                // is first set, for example by the serializer.
                _productImages = new List<RecipeImage> { image };
            }
        }

        [JsonIgnore]
        public virtual IList<RecipeImage> ProductImages
        {
            get { return _productImages; }
        }

        #endregion
    }
}
