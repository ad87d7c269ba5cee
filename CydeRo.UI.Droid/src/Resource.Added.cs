#pragma warning disable 1591

namespace CydeRo.UI.Droid {
	/// <summary>
	/// The resource ids the code names that Resource.cs and Resource.Designer.cs do not hold. No
	/// Android build runs here, so these are written as aapt would: 0x7f, a type byte, then the entries
	/// of a type numbered in name order (Layout and Menu after their existing entries). The literal
	/// ids in the code stay outside these ranges: drawable 0x7f080059 and style 0x7f130044.
	/// </summary>
	public partial class Resource {
		
		public class Array {
			
			// aapt resource value: 0x7f030000
			public const int Salutation = 2130903040;
			
			private Array() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f060000
			public const int bbzRed = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int custom_white = 2131099649;
			
			private Color() {
			}
		}
		
		public class Dimension {
			
			// aapt resource value: 0x7f070000
			public const int largePlus = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int recipe_cooking_mode_view_pager_padding = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int recipe_cooking_mode_view_pager_page_margin = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int recipe_details_item_cooking_hint_text_gap_width = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int recipe_details_item_cooking_hint_text_left_padding = 2131165188;
			
			// aapt resource value: 0x7f070005
			public const int recipedetails_loginsubview_acountview_marginTop = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int shoppinglistcustom_ingredientwidth = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int toolbarMenuHeight = 2131165191;
			
			private Dimension() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f080000
			public const int ic_keyboard_arrow_down_black_48dp = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int ic_keyboard_arrow_up_black_48dp = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int icon_base_cross = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int indicator_dot = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int rounded_corners = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int whatsNewBackground = 2131230725;
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0a0000
			public const int BackToRegistrationButton = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int bottomSheetDescription = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int bottomSheetLayout = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int bottomSheetTitle = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int button_down = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int button_up = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int content_frame = 2131361798;
			
			// aapt resource value: 0x7f0a0007
			public const int cookingTimeFilterView = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int dot_view_pager = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int EmailTextField = 2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int FilterBottomSheetView = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int filterCategoriesRecyclerView = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int filterIconsRecyclerView = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int ivArrow = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int ivFilterIcon = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int layoutFilters = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int llButtonContainer = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int pageIndicator = 2131361809;
			
			// aapt resource value: 0x7f0a0012
			public const int PasswordTextInputLayout = 2131361810;
			
			// aapt resource value: 0x7f0a0013
			public const int profilePopUpClickReceiverLayout = 2131361811;
			
			// aapt resource value: 0x7f0a0014
			public const int profileViewRecyclerView = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int recipe_cooking_mode_view_Paging = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int recipe_cooking_mode_view_step_recycler_view = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int recipe_cooking_step_ingredients_expandable_tv = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int recipe_cooking_step_instructions_container = 2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int recipe_details_item_cooking_hint_description_text = 2131361817;
			
			// aapt resource value: 0x7f0a001a
			public const int recipe_details_item_notes_edittext = 2131361818;
			
			// aapt resource value: 0x7f0a001b
			public const int recipe_details_item_username_password_textfield_password_edittext = 2131361819;
			
			// aapt resource value: 0x7f0a001c
			public const int recipe_details_item_username_password_textfield_textInputLayout_Password = 2131361820;
			
			// aapt resource value: 0x7f0a001d
			public const int recipeSearchBarEditText = 2131361821;
			
			// aapt resource value: 0x7f0a001e
			public const int RecipeSearchResultRecyclerView = 2131361822;
			
			// aapt resource value: 0x7f0a001f
			public const int recipeShowcaseRecyclerView = 2131361823;
			
			// aapt resource value: 0x7f0a0020
			public const int RegistrationConfirmationView = 2131361824;
			
			// aapt resource value: 0x7f0a0021
			public const int RegistrationView = 2131361825;
			
			// aapt resource value: 0x7f0a0022
			public const int rvList = 2131361826;
			
			// aapt resource value: 0x7f0a0023
			public const int SalutationSpinner = 2131361827;
			
			// aapt resource value: 0x7f0a0024
			public const int scrollView = 2131361828;
			
			// aapt resource value: 0x7f0a0025
			public const int seekBar = 2131361829;
			
			// aapt resource value: 0x7f0a0026
			public const int SubscriptionPackagesRecyclerView = 2131361830;
			
			// aapt resource value: 0x7f0a0027
			public const int toggleSwitch = 2131361831;
			
			// aapt resource value: 0x7f0a0028
			public const int toolbar = 2131361832;
			
			// aapt resource value: 0x7f0a0029
			public const int tvContent = 2131361833;
			
			// aapt resource value: 0x7f0a002a
			public const int tvIngredient = 2131361834;
			
			// aapt resource value: 0x7f0a002b
			public const int tvIngredientAmount = 2131361835;
			
			// aapt resource value: 0x7f0a002c
			public const int tvRatingText = 2131361836;
			
			// aapt resource value: 0x7f0a002d
			public const int vDivider = 2131361837;
			
			// aapt resource value: 0x7f0a002e
			public const int viewPager = 2131361838;
			
			// aapt resource value: 0x7f0a002f
			public const int ViewToolbar = 2131361839;
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f0d00ea
			public const int CydeRoBasicSectionHeader = 2131558634;
			
			// aapt resource value: 0x7f0d00eb
			public const int CydeRoCookingTimeFilterViewItem = 2131558635;
			
			// aapt resource value: 0x7f0d00ec
			public const int CydeRoFilterBottomSheet = 2131558636;
			
			// aapt resource value: 0x7f0d00ed
			public const int CydeRoRatingView = 2131558637;
			
			// aapt resource value: 0x7f0d00ee
			public const int CydeRoRecipeFilterViewItem = 2131558638;
			
			// aapt resource value: 0x7f0d00ef
			public const int CydeRoRecipeSearchResultLayout = 2131558639;
			
			// aapt resource value: 0x7f0d00f0
			public const int CydeRoRecipeSearchSectionHeader = 2131558640;
			
			// aapt resource value: 0x7f0d00f1
			public const int CydeRoRecipeSearchSectionRow = 2131558641;
			
			// aapt resource value: 0x7f0d00f2
			public const int double_button = 2131558642;
			
			// aapt resource value: 0x7f0d00f3
			public const int expandable_text_view = 2131558643;
			
			// aapt resource value: 0x7f0d00f4
			public const int inner_recycler_view_item_pager_container = 2131558644;
			
			// aapt resource value: 0x7f0d00f5
			public const int inner_recycler_view_item_recipe_large = 2131558645;
			
			// aapt resource value: 0x7f0d00f6
			public const int inner_recycler_view_item_recipe_large_container = 2131558646;
			
			// aapt resource value: 0x7f0d00f7
			public const int inner_recycler_view_item_recipe_small_container = 2131558647;
			
			// aapt resource value: 0x7f0d00f8
			public const int inner_recycler_view_item_recipe_small_quad_container = 2131558648;
			
			// aapt resource value: 0x7f0d00f9
			public const int recipe_cooking_last_step_page_view_item = 2131558649;
			
			// aapt resource value: 0x7f0d00fa
			public const int recipe_cooking_mode_view = 2131558650;
			
			// aapt resource value: 0x7f0d00fb
			public const int recipe_cooking_step_page_view_item = 2131558651;
			
			// aapt resource value: 0x7f0d00fc
			public const int recipe_details_item_button = 2131558652;
			
			// aapt resource value: 0x7f0d00fd
			public const int recipe_details_item_cooking_hint = 2131558653;
			
			// aapt resource value: 0x7f0d00fe
			public const int recipe_details_item_cooking_mode_button = 2131558654;
			
			// aapt resource value: 0x7f0d00ff
			public const int recipe_details_item_cooking_step = 2131558655;
			
			// aapt resource value: 0x7f0d0100
			public const int recipe_details_item_cooking_step_only_text = 2131558656;
			
			// aapt resource value: 0x7f0d0101
			public const int recipe_details_item_cooking_step_small_text = 2131558657;
			
			// aapt resource value: 0x7f0d0102
			public const int recipe_details_item_cooking_step_text_and_image = 2131558658;
			
			// aapt resource value: 0x7f0d0103
			public const int recipe_details_item_cooking_step_title_and_text = 2131558659;
			
			// aapt resource value: 0x7f0d0104
			public const int recipe_details_item_divider = 2131558660;
			
			// aapt resource value: 0x7f0d0105
			public const int recipe_details_item_header = 2131558661;
			
			// aapt resource value: 0x7f0d0106
			public const int recipe_details_item_ingredients = 2131558662;
			
			// aapt resource value: 0x7f0d0107
			public const int recipe_details_item_ingredients_spacer = 2131558663;
			
			// aapt resource value: 0x7f0d0108
			public const int recipe_details_item_locked_header = 2131558664;
			
			// aapt resource value: 0x7f0d0109
			public const int recipe_details_item_notes = 2131558665;
			
			// aapt resource value: 0x7f0d010a
			public const int recipe_details_item_nutritional_value = 2131558666;
			
			// aapt resource value: 0x7f0d010b
			public const int recipe_details_item_person_amount_configuration = 2131558667;
			
			// aapt resource value: 0x7f0d010c
			public const int recipe_details_item_reset_password_textfield = 2131558668;
			
			// aapt resource value: 0x7f0d010d
			public const int recipe_details_item_sharing = 2131558669;
			
			// aapt resource value: 0x7f0d010e
			public const int recipe_details_item_small_container = 2131558670;
			
			// aapt resource value: 0x7f0d010f
			public const int recipe_details_item_sub_recipe_title = 2131558671;
			
			// aapt resource value: 0x7f0d0110
			public const int recipe_details_item_subscription = 2131558672;
			
			// aapt resource value: 0x7f0d0111
			public const int recipe_details_item_text_button_with_prefix = 2131558673;
			
			// aapt resource value: 0x7f0d0112
			public const int recipe_details_item_thermomix_subscription_user_profile = 2131558674;
			
			// aapt resource value: 0x7f0d0113
			public const int recipe_details_item_title = 2131558675;
			
			// aapt resource value: 0x7f0d0114
			public const int recipe_details_item_username_password_textfield = 2131558676;
			
			// aapt resource value: 0x7f0d0115
			public const int recycler_view_item_title_and_button = 2131558677;
			
			// aapt resource value: 0x7f0d0116
			public const int SubscriptionPackageCell = 2131558678;
			
			// aapt resource value: 0x7f0d0117
			public const int view_recipedetailslockedtitle = 2131558679;
			
			// aapt resource value: 0x7f0d0118
			public const int view_recipedetailstitle = 2131558680;
			
			// aapt resource value: 0x7f0d0119
			public const int view_recipesscan = 2131558681;
			
			// aapt resource value: 0x7f0d011a
			public const int viewitem_cookingmodeingredientitem = 2131558682;
			
			// aapt resource value: 0x7f0d011b
			public const int viewitem_shoppinglistingredientamount = 2131558683;
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f0e0006
			public const int popup_language = 2131623942;
			
			// aapt resource value: 0x7f0e0007
			public const int popup_recipes_type = 2131623943;
		}
		
		public class Style {
			
			// aapt resource value: 0x7f130000
			public const int CydeRo_BodyText1 = 2131951616;
			
			// aapt resource value: 0x7f130001
			public const int CydeRo_BodyText2 = 2131951617;
			
			// aapt resource value: 0x7f130002
			public const int CydeRo_HeadLineText3 = 2131951618;
			
			// aapt resource value: 0x7f130003
			public const int CydeRo_TitleText1 = 2131951619;
			
			private Style() {
			}
		}
		
		/// <summary>
		/// Each array holds the attribute ids of a custom view, framework attributes first, then the
		/// app's own (type byte 0x04, in name order); each index constant is a position in its array.
		/// </summary>
		public partial class Styleable {
			
			// aapt resource value: { 0x1010034,0x1010095,0x1010098,0x7f040002,0x7f040003,0x7f040004,0x7f040005,0x7f040006,0x7f040007,0x7f040008,0x7f040009,0x7f04000a,0x7f04000b,0x7f04000c,0x7f04000d,0x7f04000e,0x7f04000f,0x7f040010,0x7f040011,0x7f040012,0x7f040013,0x7f040014,0x7f040015,0x7f040016,0x7f040017,0x7f040018,0x7f040019,0x7f04001a,0x7f04001b,0x7f04001c }
			public static int[] ExpandableTextView = new int[] {
					16842804, 16842901, 16842904, 2130968578, 2130968579, 2130968580,
					2130968581, 2130968582, 2130968583, 2130968584, 2130968585, 2130968586,
					2130968587, 2130968588, 2130968589, 2130968590, 2130968591, 2130968592,
					2130968593, 2130968594, 2130968595, 2130968596, 2130968597, 2130968598,
					2130968599, 2130968600, 2130968601, 2130968602, 2130968603, 2130968604
				};
			
			// aapt resource value: 0
			public const int ExpandableTextView_android_textAppearance = 0;
			
			// aapt resource value: 1
			public const int ExpandableTextView_android_textSize = 1;
			
			// aapt resource value: 2
			public const int ExpandableTextView_android_textColor = 2;
			
			// aapt resource value: 3
			public const int ExpandableTextView_indicatorBackground = 3;
			
			// aapt resource value: 4
			public const int ExpandableTextView_indicatorIconWhenCollapsed = 4;
			
			// aapt resource value: 5
			public const int ExpandableTextView_indicatorIconWhenExpanded = 5;
			
			// aapt resource value: 6
			public const int ExpandableTextView_indicatorMargin = 6;
			
			// aapt resource value: 7
			public const int ExpandableTextView_indicatorMarginBottom = 7;
			
			// aapt resource value: 8
			public const int ExpandableTextView_indicatorMarginEnd = 8;
			
			// aapt resource value: 9
			public const int ExpandableTextView_indicatorMarginStart = 9;
			
			// aapt resource value: 10
			public const int ExpandableTextView_indicatorMarginTop = 10;
			
			// aapt resource value: 11
			public const int ExpandableTextView_indicatorPadding = 11;
			
			// aapt resource value: 12
			public const int ExpandableTextView_indicatorPaddingBottom = 12;
			
			// aapt resource value: 13
			public const int ExpandableTextView_indicatorPaddingEnd = 13;
			
			// aapt resource value: 14
			public const int ExpandableTextView_indicatorPaddingStart = 14;
			
			// aapt resource value: 15
			public const int ExpandableTextView_indicatorPaddingTop = 15;
			
			// aapt resource value: 16
			public const int ExpandableTextView_minimumNumberOfLines = 16;
			
			// aapt resource value: 17
			public const int ExpandableTextView_state = 17;
			
			// aapt resource value: 18
			public const int ExpandableTextView_text = 18;
			
			// aapt resource value: 19
			public const int ExpandableTextView_textBackground = 19;
			
			// aapt resource value: 20
			public const int ExpandableTextView_textMargin = 20;
			
			// aapt resource value: 21
			public const int ExpandableTextView_textMarginBottom = 21;
			
			// aapt resource value: 22
			public const int ExpandableTextView_textMarginEnd = 22;
			
			// aapt resource value: 23
			public const int ExpandableTextView_textMarginStart = 23;
			
			// aapt resource value: 24
			public const int ExpandableTextView_textMarginTop = 24;
			
			// aapt resource value: 25
			public const int ExpandableTextView_textPadding = 25;
			
			// aapt resource value: 26
			public const int ExpandableTextView_textPaddingBottom = 26;
			
			// aapt resource value: 27
			public const int ExpandableTextView_textPaddingEnd = 27;
			
			// aapt resource value: 28
			public const int ExpandableTextView_textPaddingStart = 28;
			
			// aapt resource value: 29
			public const int ExpandableTextView_textPaddingTop = 29;
			
			// aapt resource value: { 0x7f040000,0x7f040001 }
			public static int[] FixedAspectRatioFrameLayout = new int[] {
					2130968576, 2130968577
				};
			
			// aapt resource value: 0
			public const int FixedAspectRatioFrameLayout_aspectRatioHeight = 0;
			
			// aapt resource value: 1
			public const int FixedAspectRatioFrameLayout_aspectRatioWidth = 1;
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
