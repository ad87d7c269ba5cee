/*
 * Exposes a Product's title, shop link and images for display, and adds a click command that the
 * owner assigns.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public class ProductViewItem : ViewItem
    {
        #region Fields

        protected readonly Product _product;

        #endregion

        #region Constructors

        public ProductViewItem(Product product)
        {
            _product = product;
        }

        #endregion


        #region Properties

        public string DisplayName
        {
            // A null title is shown as an empty string.
            get { return _product.Title ?? string.Empty; }
        }

        public string ShopUrl
        {
            get { return _product.ShopUrl; }
        }

        public IList<RecipeImage> Images
        {
            get { return _product.ProductImages; }
        }

        public bool IsInterim
        {
            // True when no product is held or when its Id is the -1 placeholder value from
            // Product.CreateInterimProduct.
            get { return _product == null || _product.Id == -1; }
        }

        public IMvxCommand ItemClickCommand { get; set; }

        #endregion
    }
}
