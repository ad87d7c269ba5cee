/*
 * Image view that chooses, from a list of RecipeImage, the image URI that best fits its measured
 * size and hands it to the base lazy-loading view through ImageUrl. The choice is made by
 * IRecipeImageProcessService once the view is attached and has a nonzero measured size. Attaching,
 * a size change and setting ImageList each try the selection, and a flag keeps it to one choice
 * per list.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Runtime;
using Android.Util;

using AndroidX.AppCompat.Widget;

using CydeRo.Core;

using MvvmCross.Platform;

using QuasaDex.LazyLoading.Droid.Widgets;

namespace CydeRo.UI.Droid
{
    [Register("cydero.ui.droid.RecipeLazyLoadingImageView")]
    public class RecipeLazyLoadingImageView : NMLazyLoadingImageView
    {
        private IRecipeImageProcessService _recipeImageprocessService;

        private bool _isAttachedToWindow;
        /// <summary>
        /// Reset only when ImageList is set, so later size changes do not pick a new image for the
        /// same list.
        /// </summary>
        private bool _isBestMatchImageUriSelected;
        private IList<RecipeImage> _imageList;

        public RecipeLazyLoadingImageView(Context context) : base(context)
        {
            Initialize();
        }

        public RecipeLazyLoadingImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public RecipeLazyLoadingImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Initialize();
        }

        protected override void OnAttachedToWindow()
        {
            _isAttachedToWindow = true;
            // Runs before base.OnAttachedToWindow. If the view is not measured yet, the size check
            // fails and OnSizeChanged makes the choice later.
            LoadBestMatchImageUriIfPossible();

            base.OnAttachedToWindow();
        }

        protected override void OnDetachedFromWindow()
        {
            _isAttachedToWindow = false;

            base.OnDetachedFromWindow();
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            // Size changes come after measuring, so MeasuredWidth and MeasuredHeight are set by
            // the time the check runs.
            LoadBestMatchImageUriIfPossible();

            base.OnSizeChanged(w, h, oldw, oldh);
        }

        // example call if images are not defined from layout: imageView.ImageList = recipeListItem.Images;
        public IList<RecipeImage> ImageList
        {
            get
            {
                return _imageList;
            }

            set
            {
                _imageList = value;
                _isBestMatchImageUriSelected = false;
                LoadBestMatchImageUriIfPossible();
                
            }
        }

        private void Initialize()
        {
            _recipeImageprocessService = Mvx.Resolve<IRecipeImageProcessService>();
        }

        private void LoadBestMatchImageUriIfPossible()
        {
            // All four conditions must hold: a list not yet handled, attached to a window, and a
            // nonzero measured width and height.
            if (!_isBestMatchImageUriSelected && _isAttachedToWindow && MeasuredWidth > 0 && MeasuredHeight > 0)
            {
                var bestMatchImageUri = GetBestMatchImageUri(_imageList);
                if (bestMatchImageUri != null)
                {
                    ImageUrl = bestMatchImageUri;
                }

                // The flag is set even when no URI was found, so an empty or unmatched list is not
                // retried until ImageList is set again.
                _isBestMatchImageUriSelected = true;
            }
        }

        private Uri GetBestMatchImageUri(IList<RecipeImage> images)
        {
            if (_imageList == null || _imageList.Count == 0)
            {
                return null;
            }

            int width = MeasuredWidth;
            int height = MeasuredHeight;
            // Width and height are in pixels; the screen density is passed along with them to the
            // service.
            float density = Resources.DisplayMetrics.Density;

            var image = _recipeImageprocessService.GetBestMatch(width, height, density, images);

            if (image == null || string.IsNullOrWhiteSpace(image.Uri))
            {
                return null;
            }

            // System.Uri throws UriFormatException if the stored string is not a valid absolute
            // URI.
            return new Uri(image.Uri);
        }
    }
}
