/*
 * Shows a recipe details list of mixed view items, each drawn with its own layout. Each item's
 * exact runtime type is looked up in a table of layout resource ids, and that id serves as both
 * the item view type and the layout to inflate. Unmapped types fall back to the base inflation.
 * After the base binding, OnBindViewHolder does extra setup by item type: it resets the
 * small-container pager, formats cooking hints with a bullet, and adjusts the top margin of
 * prefixed text buttons. It also remembers the notes EditText and the password TextInputLayout of
 * the last bound matching items. The notes field's focus changes are forwarded to
 * NotesEditTextFocusChanged. A touch outside the focused notes field, reported through OnTouch,
 * clears its focus, closes the keyboard and raises SaveNotes. As a text watcher, the adapter shows
 * the password visibility toggle only while the password field has text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.TextField;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;
using QuasaDex.Core.Droid;
using QuasaDex.Resources.Core;
using Java.Lang;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace CydeRo.UI.Droid
{
    public class RecipeDetailsRecyclerViewAdapter : MvxRecyclerAdapter, View.IOnTouchListener, ITextWatcher
    {
        // ItemViewType is not meaningful by itself, but is required to be unique so that the
        // application's list knows what item view it holds and can inflate the correct layout.
        // This is why the item view types are wrappers for the used resource Ids that can then be used as unique values.
        // Refer to GetItemViewType() and InflateViewForHolder() for the used implementation.
        private const int EmptyViewResourceId = -1;

        private readonly Context _context;
        /// <summary>
        /// Lookup uses the exact runtime type, so a subclass of a listed type is not found and gets
        /// EmptyViewResourceId. The generic container matches only with
        /// RecipeSmallQuadContainerViewItem as its argument.
        /// </summary>
        private readonly IDictionary<Type, int> _viewItemTypeToResourceId;

        /// <summary>
        /// Holds the input layout of the most recently bound username/password item; OnTextChanged
        /// updates this instance.
        /// </summary>
        private TextInputLayout _textInputLayout;

        public RecipeDetailsRecyclerViewAdapter(Context context)
        {
            _viewItemTypeToResourceId = new Dictionary<Type, int>
            {
                {typeof(Core.RecipeDetailsHeaderViewItem), Resource.Layout.recipe_details_item_header},
                {typeof(Core.RecipeDetailsTitleViewItem), Resource.Layout.recipe_details_item_title},
                {typeof(Core.RecipeDetailsSubRecipeTitleViewItem), Resource.Layout.recipe_details_item_sub_recipe_title},
                {typeof(Core.RecipeDetailsPersonAmountConfigurationViewItem), Resource.Layout.recipe_details_item_person_amount_configuration},
                {typeof(Core.RecipeDetailsIngredientsViewItem), Resource.Layout.recipe_details_item_ingredients},
                {typeof(Core.RecipeDetailsNotesViewItem), Resource.Layout.recipe_details_item_notes},
                {typeof(Core.RecipeDetailsIngredientsSpacerViewItem), Resource.Layout.recipe_details_item_ingredients_spacer},
                {typeof(Core.RecipeDetailsSharingViewItem), Resource.Layout.recipe_details_item_sharing},
                {typeof(Core.RecipeDetailsCookingHintViewItem), Resource.Layout.recipe_details_item_cooking_hint},
                {typeof(Core.RecipeDetailsCookingStepViewItem), Resource.Layout.recipe_details_item_cooking_step},
                {typeof(Core.RecipeDetailsDividerViewItem), Resource.Layout.recipe_details_item_divider},
                {typeof(Core.RecipeDetailsNutritionalValueViewItem), Resource.Layout.recipe_details_item_nutritional_value},
                {typeof(Core.RecipeSmallContainerViewItem<Core.RecipeSmallQuadContainerViewItem>), Resource.Layout.recipe_details_item_small_container},
                {typeof(Core.RecipeDetailsCookingStepSmallTextViewItem), Resource.Layout.recipe_details_item_cooking_step_small_text},
                {typeof(Core.RecipeDetailsCookingStepTextAndImageViewItem), Resource.Layout.recipe_details_item_cooking_step_text_and_image},
                {typeof(Core.RecipeDetailsCookingStepOnlyTextViewItem), Resource.Layout.recipe_details_item_cooking_step_only_text},
                {typeof(Core.RecipeDetailsCookingStepTitleAndTextViewItem), Resource.Layout.recipe_details_item_cooking_step_title_and_text},
                {typeof(Core.RecipeDetailsLockedHeaderViewItem), Resource.Layout.recipe_details_item_locked_header},
                {typeof(Core.RecipeDetailsButtonViewItem), Resource.Layout.recipe_details_item_button},
                {typeof(Core.ResetPasswordTextFieldViewItem), Resource.Layout.recipe_details_item_reset_password_textfield},
                {typeof(Core.TextButtonWithPrefixViewItem), Resource.Layout.recipe_details_item_text_button_with_prefix},
                {typeof(Core.UsernamePasswordTextFieldViewItem), Resource.Layout.recipe_details_item_username_password_textfield},
                {typeof(Core.RecipeDetailsThermomixSubscriptionUserProfileViewItem), Resource.Layout.recipe_details_item_thermomix_subscription_user_profile},
                {typeof(Core.RecipeDetailsCookingModeButtonViewItem), Resource.Layout.recipe_details_item_cooking_mode_button},
                {typeof(Core.RecipeDetailsSubscriptionViewItem), Resource.Layout.recipe_details_item_subscription}
            };

            _context = context;
        }

        public string HostingView { get; set; }

        /// <summary>
        /// The notes field of the most recently bound notes item; the focus, keyboard and touch
        /// helpers act on it, and they do nothing while it is null.
        /// </summary>
        private EditText NotesEditText { get; set; }

        public EventHandler<bool> NotesEditTextFocusChanged { get; set; }

        public EventHandler<string> SaveNotes { get; set; }
        
        public override int GetItemViewType(int position)
        {
            var viewItem = GetItem(position);
            // For example, a RecipeDetailsNotesViewItem yields the id of
            // recipe_details_item_notes, and that id comes back as viewType in
            // InflateViewForHolder.
            return _viewItemTypeToResourceId.TryGetValue(viewItem.GetType(), out var resourceId) 
                ? resourceId 
                : EmptyViewResourceId;
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            return viewType == EmptyViewResourceId
                ? base.InflateViewForHolder(parent, viewType, bindingContext)
                : bindingContext.BindingInflate(viewType, parent, false);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            var item = GetItem(position);

            if (item is Core.RecipeSmallContainerViewItem<Core.RecipeSmallQuadContainerViewItem>)
            {
                var viewPager = holder.ItemView.FindViewById<BindableViewPager>(Resource.Id.dot_view_pager);
                // Holders are recycled, so each bind resets the pager to its first page without
                // animation and installs a new transformer. Two off-screen pages are kept on each
                // side.
                viewPager.SetCurrentItem(0, false);
                viewPager.SetPageTransformer(false, new ViewPagerViewTransformer(viewPager));
                viewPager.OffscreenPageLimit = 2;
            }

            if (item is Core.RecipeDetailsNotesViewItem)
            {
                if (NotesEditText != null)
                {
                    // Detaching from the previously held field before taking the new one keeps
                    // focus events coming from one field only. Rebinding the same field leaves a
                    // single subscription.
                    NotesEditText.FocusChange -= OnNotesEditTextFocusChange;
                }
                NotesEditText = holder.ItemView.FindViewById<EditText>(Resource.Id.recipe_details_item_notes_edittext);
                NotesEditText.FocusChange += OnNotesEditTextFocusChange;

                // Focus alone does not raise the keyboard; ShowSoftKeyboardIfNotesEditTextHasFocus
                // opens it on request.
                NotesEditText.ShowSoftInputOnFocus = false;
            }

            if (item is Core.RecipeDetailsCookingHintViewItem cookingHint)
            {
                var leftPadding = _context.Resources.GetDimensionPixelSize(Resource.Dimension.recipe_details_item_cooking_hint_text_left_padding);
                var gapWidth = _context.Resources.GetDimensionPixelSize(Resource.Dimension.recipe_details_item_cooking_hint_text_gap_width);

                // With a null or empty description, the formatted text is not replaced and the
                // TextView keeps whatever binding set.
                if (!string.IsNullOrEmpty(cookingHint.DescriptionDisplayStringWithoutPointChar))
                {
                    SpannableString descriptionText = new SpannableString(cookingHint.DescriptionDisplayStringWithoutPointChar);
                    // The bullet span starts at 0 and its exclusive end is Length - 1. For a
                    // 10-character description it covers characters 0 to 8. Both dimensions are
                    // converted to whole pixels before use.
                    descriptionText.SetSpan(
                        new BulletSpan(leftPadding, Color.Black.ToArgb(), gapWidth),
                            0,
                            cookingHint.DescriptionDisplayStringWithoutPointChar.Length - 1,
                            Android.Text.SpanTypes.ExclusiveExclusive
                    );

                    holder.ItemView.FindViewById<TextView>(Resource.Id.recipe_details_item_cooking_hint_description_text).TextFormatted = descriptionText;
                }
            }

            if (item is Core.UsernamePasswordTextFieldViewItem)
            {
                _textInputLayout = holder.ItemView.FindViewById<TextInputLayout>(Resource.Id.recipe_details_item_username_password_textfield_textInputLayout_Password);
                // The adapter watches the password field so that OnTextChanged can switch the
                // visibility toggle.
                _textInputLayout.FindViewById<TextInputEditText>(Resource.Id.recipe_details_item_username_password_textfield_password_edittext).AddTextChangedListener(this);
            }

            if (item is Core.TextButtonWithPrefixViewItem textButtonWithPrefixViewItem)
            {
                if (!(holder.ItemView.LayoutParameters is RecyclerView.LayoutParams layoutParams))
                {
                    // Without RecyclerView layout parameters the margin cannot be set, and the
                    // method ends here.
                    return;
                }

                // The extra top margin applies only when the prefix equals the localized string
                // for this key. Other prefixes reset it to 0, because a recycled holder may still
                // carry the margin from an earlier item.
                if (textButtonWithPrefixViewItem.Prefix == NMResources.GetString("RecipeDetailsLoginSubViewNoBBAcountPrefix"))
                {
                    layoutParams.TopMargin = (int)_context.Resources.GetDimension(Resource.Dimension.recipedetails_loginsubview_acountview_marginTop);
                }
                else
                {
                    layoutParams.TopMargin = 0;
                }
            }
        }

        public void ClearNotesEditTextFocuse()
        {
            // Safe to call before any notes item is bound; nothing happens unless the field exists
            // and has focus.
            if (NotesEditText != null && NotesEditText.HasFocus)
            {
                NotesEditText.ClearFocus();
            }
        }

        public void ShowSoftKeyboardIfNotesEditTextHasFocus()
        {
            if (NotesEditText != null && NotesEditText.HasFocus)
            {
                // Acts only while the field has focus; it pairs with ShowSoftInputOnFocus being
                // off.
                NotesEditText.OpenSoftKeyboard();
            }
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // Only do this if the gesture is not related to the editText
            if (NotesEditText != null && v != NotesEditText && NotesEditText.IsFocused)
            {
                var hitRect = new Rect();
                // The global visible rectangle and RawX/RawY are both in screen coordinates, so
                // the touch point is compared against the field's on-screen area.
                NotesEditText.GetGlobalVisibleRect(hitRect);
                if (!hitRect.Contains((int) e.RawX, (int) e.RawY))
                {
                    NotesEditText.ClearFocus();
                    NotesEditText.CloseSoftKeyboard();
                    // The notes text is passed to SaveNotes after the field loses focus and the
                    // keyboard closes.
                    SaveNotes?.Invoke(this, NotesEditText.Text);
                }
            }

            // Returning false leaves the touch unconsumed, so the touched view still handles it
            // normally.
            return false;
        }

        void OnNotesEditTextFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Forwards the focus state unchanged, with the adapter as sender.
            NotesEditTextFocusChanged?.Invoke(this, e.HasFocus);
        }

        #region TextWatcher implementation

        /// <summary>
        /// Required by ITextWatcher; only OnTextChanged acts on changes.
        /// </summary>
        public void AfterTextChanged(IEditable s)
        {
        }

        public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
            // Reads the full current text. Typing the first character shows the toggle, and
            // deleting the last one hides it again.
            _textInputLayout.PasswordVisibilityToggleEnabled = s.Length() > 0;
        }

        #endregion
    }
}
