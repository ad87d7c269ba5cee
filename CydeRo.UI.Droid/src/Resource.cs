#pragma warning disable 1591

namespace CydeRo.UI.Droid {
	public partial class Resource {
		
		public partial class Id {
			
			/// <summary>
			/// Runs once, before the first access to any non-constant static member of Id. The
			/// runtime's resource ID manager then refreshes the ID values. Reading a const field
			/// alone never triggers this, because const values are copied into the calling code at
			/// compile time.
			/// </summary>
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor stops anyone from creating instances. Id is only a holder
			/// for resource identifiers.
			/// </summary>
			private Id() {
			}
		}
		
		/// <summary>
		/// Identifiers of integer resources, all with type byte 0x0b. Each value has the form 0x7f
		/// TT EEEE: package 0x7f, then the type byte, then a 16-bit entry index. For example,
		/// 0x7f0b0000 = 0x7f &lt;&lt; 24 | 0x0b &lt;&lt; 16 | 0 = 2131427328. The decimal and hex
		/// forms of each line must always match. Members appear in name order, not value order, so
		/// the entry indices are not ascending down the list. The Recipe aspect-ratio entries hold
		/// 0x0000 to 0x000d while the abc_ entries start at 0x000e.
		/// </summary>
		public class Integer {
			
			// aapt resource value: 0x7f0b000e
			public const int abc_config_activityDefaultDur = 2131427342;
			
			// aapt resource value: 0x7f0b000f
			public const int abc_config_activityShortDur = 2131427343;
			
			// aapt resource value: 0x7f0b0010
			public const int app_bar_elevation_anim_duration = 2131427344;
			
			// aapt resource value: 0x7f0b0011
			public const int bottom_sheet_slide_duration = 2131427345;
			
			// aapt resource value: 0x7f0b0012
			public const int cancel_button_image_alpha = 2131427346;
			
			// aapt resource value: 0x7f0b0013
			public const int config_tooltipAnimTime = 2131427347;
			
			// aapt resource value: 0x7f0b0014
			public const int design_snackbar_text_max_lines = 2131427348;
			
			// aapt resource value: 0x7f0b0015
			public const int design_tab_indicator_anim_duration_ms = 2131427349;
			
			// aapt resource value: 0x7f0b0016
			public const int google_play_services_version = 2131427350;
			
			// aapt resource value: 0x7f0b0017
			public const int hide_password_duration = 2131427351;
			
			// aapt resource value: 0x7f0b0018
			public const int mtrl_badge_max_character_count = 2131427352;
			
			// aapt resource value: 0x7f0b0019
			public const int mtrl_btn_anim_delay_ms = 2131427353;
			
			// aapt resource value: 0x7f0b001a
			public const int mtrl_btn_anim_duration_ms = 2131427354;
			
			// aapt resource value: 0x7f0b001b
			public const int mtrl_calendar_header_orientation = 2131427355;
			
			// aapt resource value: 0x7f0b001c
			public const int mtrl_calendar_selection_text_lines = 2131427356;
			
			// aapt resource value: 0x7f0b001d
			public const int mtrl_calendar_year_selector_span = 2131427357;
			
			// aapt resource value: 0x7f0b001e
			public const int mtrl_card_anim_delay_ms = 2131427358;
			
			// aapt resource value: 0x7f0b001f
			public const int mtrl_card_anim_duration_ms = 2131427359;
			
			// aapt resource value: 0x7f0b0020
			public const int mtrl_chip_anim_duration = 2131427360;
			
			// aapt resource value: 0x7f0b0021
			public const int mtrl_tab_indicator_anim_duration_ms = 2131427361;
			
			// aapt resource value: 0x7f0b0000
			public const int RecipeCookingStepImageAspectRatioHeight = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int RecipeCookingStepImageAspectRatioWidth = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int RecipeDuoContainerPagerAspectRatioHeight = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int RecipeDuoContainerPagerAspectRatioWidth = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int RecipeLargeContainerPagerAspectRatioHeight = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int RecipeLargeContainerPagerAspectRatioWidth = 2131427333;
			
			// aapt resource value: 0x7f0b0006
			public const int RecipeLargeViewItemPagerAspectRatioHeight = 2131427334;
			
			// aapt resource value: 0x7f0b0007
			public const int RecipeLargeViewItemPagerAspectRatioWidth = 2131427335;
			
			// aapt resource value: 0x7f0b0008
			public const int RecipeScanResultImageAspectRatioHeight = 2131427336;
			
			// aapt resource value: 0x7f0b0009
			public const int RecipeScanResultImageAspectRatioWidth = 2131427337;
			
			// aapt resource value: 0x7f0b000a
			public const int RecipeSearchViewItemAspectRatioHeight = 2131427338;
			
			// aapt resource value: 0x7f0b000b
			public const int RecipeSearchViewItemAspectRatioWidth = 2131427339;
			
			// aapt resource value: 0x7f0b000c
			public const int RecipeSmallQuadContainerPagerAspectRatioHeight = 2131427340;
			
			// aapt resource value: 0x7f0b000d
			public const int RecipeSmallQuadContainerPagerAspectRatioWidth = 2131427341;
			
			// aapt resource value: 0x7f0b0022
			public const int show_password_duration = 2131427362;
			
			// aapt resource value: 0x7f0b0023
			public const int status_bar_notification_info_maxnum = 2131427363;
			
			/// <summary>
			/// Same refresh hook as in Id. It runs once per process, before the first access to a
			/// non-constant static member of Integer. It does not run when only the const fields
			/// above are read.
			/// </summary>
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Prevents instances. Integer only exposes constants.
			/// </summary>
			private Integer() {
			}
		}
		
		/// <summary>
		/// Identifiers of animation interpolator resources, type byte 0x0c. Entries run from 0x0000
		/// to 0x000a in the same order as the names. For example, fast_out_slow_in is 0x7f0c0006 =
		/// 2131492864 + 6 = 2131492870.
		/// </summary>
		public class Interpolator {
			
			// aapt resource value: 0x7f0c0000
			public const int btn_checkbox_checked_mtrl_animation_interpolator_0 = 2131492864;
			
			// aapt resource value: 0x7f0c0001
			public const int btn_checkbox_checked_mtrl_animation_interpolator_1 = 2131492865;
			
			// aapt resource value: 0x7f0c0002
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_0 = 2131492866;
			
			// aapt resource value: 0x7f0c0003
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_1 = 2131492867;
			
			// aapt resource value: 0x7f0c0004
			public const int btn_radio_to_off_mtrl_animation_interpolator_0 = 2131492868;
			
			// aapt resource value: 0x7f0c0005
			public const int btn_radio_to_on_mtrl_animation_interpolator_0 = 2131492869;
			
			// aapt resource value: 0x7f0c0006
			public const int fast_out_slow_in = 2131492870;
			
			// aapt resource value: 0x7f0c0007
			public const int mtrl_fast_out_linear_in = 2131492871;
			
			// aapt resource value: 0x7f0c0008
			public const int mtrl_fast_out_slow_in = 2131492872;
			
			// aapt resource value: 0x7f0c0009
			public const int mtrl_linear = 2131492873;
			
			// aapt resource value: 0x7f0c000a
			public const int mtrl_linear_out_slow_in = 2131492874;
			
			/// <summary>
			/// Refreshes resource IDs through the runtime's manager the first time a non-constant
			/// static member of Interpolator is used. Const reads are inlined and bypass it.
			/// </summary>
			static Interpolator() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Prevents instances of a constants-only holder.
			/// </summary>
			private Interpolator() {
			}
		}
		
		/// <summary>
		/// Identifiers of layout resources, type byte 0x0d, with a base value of 0x7f0d0000 =
		/// 2131558400. The list follows name order ignoring case, while entry indices follow a
		/// different ordering. As a result, neighbours can swap values: ProfilViewItem is 0x0082
		/// and ProfileView is 0x0081, and support_simple_spinner_dropdown_item (0x00cd) comes
		/// before SplashScreenView (0x00cb). Decimal = 2131558400 + entry index, so
		/// RecipeDetailsView at 0x00a6 is 2131558400 + 166 = 2131558566.
		/// </summary>
		public partial class Layout {
			
			// aapt resource value: 0x7f0d0000
			public const int abc_action_bar_title_item = 2131558400;
			
			// aapt resource value: 0x7f0d0001
			public const int abc_action_bar_up_container = 2131558401;
			
			// aapt resource value: 0x7f0d0002
			public const int abc_action_menu_item_layout = 2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int abc_action_menu_layout = 2131558403;
			
			// aapt resource value: 0x7f0d0004
			public const int abc_action_mode_bar = 2131558404;
			
			// aapt resource value: 0x7f0d0005
			public const int abc_action_mode_close_item_material = 2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int abc_activity_chooser_view = 2131558406;
			
			// aapt resource value: 0x7f0d0007
			public const int abc_activity_chooser_view_list_item = 2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int abc_alert_dialog_button_bar_material = 2131558408;
			
			// aapt resource value: 0x7f0d0009
			public const int abc_alert_dialog_material = 2131558409;
			
			// aapt resource value: 0x7f0d000a
			public const int abc_alert_dialog_title_material = 2131558410;
			
			// aapt resource value: 0x7f0d000b
			public const int abc_cascading_menu_item_layout = 2131558411;
			
			// aapt resource value: 0x7f0d000c
			public const int abc_dialog_title_material = 2131558412;
			
			// aapt resource value: 0x7f0d000d
			public const int abc_expanded_menu_layout = 2131558413;
			
			// aapt resource value: 0x7f0d000e
			public const int abc_list_menu_item_checkbox = 2131558414;
			
			// aapt resource value: 0x7f0d000f
			public const int abc_list_menu_item_icon = 2131558415;
			
			// aapt resource value: 0x7f0d0010
			public const int abc_list_menu_item_layout = 2131558416;
			
			// aapt resource value: 0x7f0d0011
			public const int abc_list_menu_item_radio = 2131558417;
			
			// aapt resource value: 0x7f0d0012
			public const int abc_popup_menu_header_item_layout = 2131558418;
			
			// aapt resource value: 0x7f0d0013
			public const int abc_popup_menu_item_layout = 2131558419;
			
			// aapt resource value: 0x7f0d0014
			public const int abc_screen_content_include = 2131558420;
			
			// aapt resource value: 0x7f0d0015
			public const int abc_screen_simple = 2131558421;
			
			// aapt resource value: 0x7f0d0016
			public const int abc_screen_simple_overlay_action_mode = 2131558422;
			
			// aapt resource value: 0x7f0d0017
			public const int abc_screen_toolbar = 2131558423;
			
			// aapt resource value: 0x7f0d0018
			public const int abc_search_dropdown_item_icons_2line = 2131558424;
			
			// aapt resource value: 0x7f0d0019
			public const int abc_search_view = 2131558425;
			
			// aapt resource value: 0x7f0d001a
			public const int abc_select_dialog_material = 2131558426;
			
			// aapt resource value: 0x7f0d001b
			public const int abc_tooltip = 2131558427;
			
			// aapt resource value: 0x7f0d001c
			public const int AbstractRecipeShowcaseView = 2131558428;
			
			// aapt resource value: 0x7f0d001d
			public const int BBRootView = 2131558429;
			
			// aapt resource value: 0x7f0d001e
			public const int BuySubscriptionView = 2131558430;
			
			// aapt resource value: 0x7f0d001f
			public const int CookbookFilterNoResultsView = 2131558431;
			
			// aapt resource value: 0x7f0d0020
			public const int CookBookNoContentView = 2131558432;
			
			// aapt resource value: 0x7f0d0021
			public const int CookbookSearchNoResultsView = 2131558433;
			
			// aapt resource value: 0x7f0d0022
			public const int CookbookView = 2131558434;
			
			// aapt resource value: 0x7f0d0023
			public const int custom_dialog = 2131558435;
			
			// aapt resource value: 0x7f0d0024
			public const int design_bottom_navigation_item = 2131558436;
			
			// aapt resource value: 0x7f0d0025
			public const int design_bottom_sheet_dialog = 2131558437;
			
			// aapt resource value: 0x7f0d0026
			public const int design_layout_snackbar = 2131558438;
			
			// aapt resource value: 0x7f0d0027
			public const int design_layout_snackbar_include = 2131558439;
			
			// aapt resource value: 0x7f0d0028
			public const int design_layout_tab_icon = 2131558440;
			
			// aapt resource value: 0x7f0d0029
			public const int design_layout_tab_text = 2131558441;
			
			// aapt resource value: 0x7f0d002a
			public const int design_menu_item_action_area = 2131558442;
			
			// aapt resource value: 0x7f0d002b
			public const int design_navigation_item = 2131558443;
			
			// aapt resource value: 0x7f0d002c
			public const int design_navigation_item_header = 2131558444;
			
			// aapt resource value: 0x7f0d002d
			public const int design_navigation_item_separator = 2131558445;
			
			// aapt resource value: 0x7f0d002e
			public const int design_navigation_item_subheader = 2131558446;
			
			// aapt resource value: 0x7f0d002f
			public const int design_navigation_menu = 2131558447;
			
			// aapt resource value: 0x7f0d0030
			public const int design_navigation_menu_item = 2131558448;
			
			// aapt resource value: 0x7f0d0031
			public const int design_text_input_end_icon = 2131558449;
			
			// aapt resource value: 0x7f0d0032
			public const int design_text_input_start_icon = 2131558450;
			
			// aapt resource value: 0x7f0d0033
			public const int Divider = 2131558451;
			
			// aapt resource value: 0x7f0d0034
			public const int DoubleButtonWidget = 2131558452;
			
			// aapt resource value: 0x7f0d0035
			public const int ExpandableTextView = 2131558453;
			
			// aapt resource value: 0x7f0d0036
			public const int FilterBottomSheetCategoryTitleViewItem = 2131558454;
			
			// aapt resource value: 0x7f0d0037
			public const int FilterBottomSheetRemainingTimeViewItem = 2131558455;
			
			// aapt resource value: 0x7f0d0038
			public const int FilterBottomSheetView = 2131558456;
			
			// aapt resource value: 0x7f0d0039
			public const int FilterCategoryListViewItem = 2131558457;
			
			// aapt resource value: 0x7f0d003a
			public const int FilterCategorySelectedViewItem = 2131558458;
			
			// aapt resource value: 0x7f0d003b
			public const int FilterCategoryView = 2131558459;
			
			// aapt resource value: 0x7f0d003c
			public const int FilterItemListViewItem = 2131558460;
			
			// aapt resource value: 0x7f0d003d
			public const int FilterItemNewView = 2131558461;
			
			// aapt resource value: 0x7f0d003e
			public const int FilterItemView = 2131558462;
			
			// aapt resource value: 0x7f0d003f
			public const int GlutenfreeCustomConfirmationView = 2131558463;
			
			// aapt resource value: 0x7f0d0040
			public const int LoginHostingView = 2131558464;
			
			// aapt resource value: 0x7f0d0041
			public const int LoginPopupView = 2131558465;
			
			// aapt resource value: 0x7f0d0042
			public const int LoginView = 2131558466;
			
			// aapt resource value: 0x7f0d0043
			public const int material_chip_input_combo = 2131558467;
			
			// aapt resource value: 0x7f0d0048
			public const int material_clockface_textview = 2131558472;
			
			// aapt resource value: 0x7f0d0049
			public const int material_clockface_view = 2131558473;
			
			// aapt resource value: 0x7f0d0044
			public const int material_clock_display = 2131558468;
			
			// aapt resource value: 0x7f0d0045
			public const int material_clock_display_divider = 2131558469;
			
			// aapt resource value: 0x7f0d0046
			public const int material_clock_period_toggle = 2131558470;
			
			// aapt resource value: 0x7f0d0047
			public const int material_clock_period_toggle_land = 2131558471;
			
			// aapt resource value: 0x7f0d004a
			public const int material_radial_view_group = 2131558474;
			
			// aapt resource value: 0x7f0d004b
			public const int material_textinput_timepicker = 2131558475;
			
			// aapt resource value: 0x7f0d004c
			public const int material_time_chip = 2131558476;
			
			// aapt resource value: 0x7f0d004d
			public const int material_time_input = 2131558477;
			
			// aapt resource value: 0x7f0d004e
			public const int material_timepicker = 2131558478;
			
			// aapt resource value: 0x7f0d004f
			public const int material_timepicker_dialog = 2131558479;
			
			// aapt resource value: 0x7f0d0050
			public const int material_timepicker_textinput_display = 2131558480;
			
			// aapt resource value: 0x7f0d0051
			public const int mtrl_alert_dialog = 2131558481;
			
			// aapt resource value: 0x7f0d0052
			public const int mtrl_alert_dialog_actions = 2131558482;
			
			// aapt resource value: 0x7f0d0053
			public const int mtrl_alert_dialog_title = 2131558483;
			
			// aapt resource value: 0x7f0d0054
			public const int mtrl_alert_select_dialog_item = 2131558484;
			
			// aapt resource value: 0x7f0d0055
			public const int mtrl_alert_select_dialog_multichoice = 2131558485;
			
			// aapt resource value: 0x7f0d0056
			public const int mtrl_alert_select_dialog_singlechoice = 2131558486;
			
			// aapt resource value: 0x7f0d0057
			public const int mtrl_calendar_day = 2131558487;
			
			// aapt resource value: 0x7f0d0058
			public const int mtrl_calendar_day_of_week = 2131558488;
			
			// aapt resource value: 0x7f0d0059
			public const int mtrl_calendar_days_of_week = 2131558489;
			
			// aapt resource value: 0x7f0d005a
			public const int mtrl_calendar_horizontal = 2131558490;
			
			// aapt resource value: 0x7f0d005b
			public const int mtrl_calendar_month = 2131558491;
			
			// aapt resource value: 0x7f0d005c
			public const int mtrl_calendar_month_labeled = 2131558492;
			
			// aapt resource value: 0x7f0d005d
			public const int mtrl_calendar_month_navigation = 2131558493;
			
			// aapt resource value: 0x7f0d005e
			public const int mtrl_calendar_months = 2131558494;
			
			// aapt resource value: 0x7f0d005f
			public const int mtrl_calendar_vertical = 2131558495;
			
			// aapt resource value: 0x7f0d0060
			public const int mtrl_calendar_year = 2131558496;
			
			// aapt resource value: 0x7f0d0061
			public const int mtrl_layout_snackbar = 2131558497;
			
			// aapt resource value: 0x7f0d0062
			public const int mtrl_layout_snackbar_include = 2131558498;
			
			// aapt resource value: 0x7f0d0063
			public const int mtrl_picker_actions = 2131558499;
			
			// aapt resource value: 0x7f0d0064
			public const int mtrl_picker_dialog = 2131558500;
			
			// aapt resource value: 0x7f0d0065
			public const int mtrl_picker_fullscreen = 2131558501;
			
			// aapt resource value: 0x7f0d0066
			public const int mtrl_picker_header_dialog = 2131558502;
			
			// aapt resource value: 0x7f0d0067
			public const int mtrl_picker_header_fullscreen = 2131558503;
			
			// aapt resource value: 0x7f0d0068
			public const int mtrl_picker_header_selection_text = 2131558504;
			
			// aapt resource value: 0x7f0d0069
			public const int mtrl_picker_header_title_text = 2131558505;
			
			// aapt resource value: 0x7f0d006a
			public const int mtrl_picker_header_toggle = 2131558506;
			
			// aapt resource value: 0x7f0d006b
			public const int mtrl_picker_text_input_date = 2131558507;
			
			// aapt resource value: 0x7f0d006c
			public const int mtrl_picker_text_input_date_range = 2131558508;
			
			// aapt resource value: 0x7f0d006d
			public const int NMFingerprintAuthenticationDialogFragment = 2131558509;
			
			// aapt resource value: 0x7f0d006e
			public const int notification_action = 2131558510;
			
			// aapt resource value: 0x7f0d006f
			public const int notification_action_tombstone = 2131558511;
			
			// aapt resource value: 0x7f0d0070
			public const int notification_media_action = 2131558512;
			
			// aapt resource value: 0x7f0d0071
			public const int notification_media_cancel_action = 2131558513;
			
			// aapt resource value: 0x7f0d0072
			public const int notification_template_big_media = 2131558514;
			
			// aapt resource value: 0x7f0d0073
			public const int notification_template_big_media_custom = 2131558515;
			
			// aapt resource value: 0x7f0d0074
			public const int notification_template_big_media_narrow = 2131558516;
			
			// aapt resource value: 0x7f0d0075
			public const int notification_template_big_media_narrow_custom = 2131558517;
			
			// aapt resource value: 0x7f0d0076
			public const int notification_template_custom_big = 2131558518;
			
			// aapt resource value: 0x7f0d0077
			public const int notification_template_icon_group = 2131558519;
			
			// aapt resource value: 0x7f0d0078
			public const int notification_template_lines_media = 2131558520;
			
			// aapt resource value: 0x7f0d0079
			public const int notification_template_media = 2131558521;
			
			// aapt resource value: 0x7f0d007a
			public const int notification_template_media_custom = 2131558522;
			
			// aapt resource value: 0x7f0d007b
			public const int notification_template_part_chronometer = 2131558523;
			
			// aapt resource value: 0x7f0d007c
			public const int notification_template_part_time = 2131558524;
			
			// aapt resource value: 0x7f0d007d
			public const int NotificationSettingsView = 2131558525;
			
			// aapt resource value: 0x7f0d007e
			public const int NotificationSettingSwitchViewItem = 2131558526;
			
			// aapt resource value: 0x7f0d007f
			public const int OfflineView = 2131558527;
			
			// aapt resource value: 0x7f0d0080
			public const int PagerContainerViewItem = 2131558528;
			
			// aapt resource value: 0x7f0d0082
			public const int ProfilViewItem = 2131558530;
			
			// aapt resource value: 0x7f0d0081
			public const int ProfileView = 2131558529;
			
			// aapt resource value: 0x7f0d0083
			public const int RatingView = 2131558531;
			
			// aapt resource value: 0x7f0d0084
			public const int RecipeCookingModeHitBySpoonExplanationOverlayView = 2131558532;
			
			// aapt resource value: 0x7f0d0085
			public const int RecipeCookingModeView = 2131558533;
			
			// aapt resource value: 0x7f0d0086
			public const int RecipeCookingStepLastPageViewItem = 2131558534;
			
			// aapt resource value: 0x7f0d0087
			public const int RecipeCookingStepNumberViewItem = 2131558535;
			
			// aapt resource value: 0x7f0d0088
			public const int RecipeCookingStepPageIngredientsView = 2131558536;
			
			// aapt resource value: 0x7f0d0089
			public const int RecipeCookingStepPageInstructionsView = 2131558537;
			
			// aapt resource value: 0x7f0d008a
			public const int RecipeCookingStepPageInstructionsViewItem = 2131558538;
			
			// aapt resource value: 0x7f0d008b
			public const int RecipeCookingStepPageViewItem = 2131558539;
			
			// aapt resource value: 0x7f0d008c
			public const int RecipeDetailsCookingHintViewItem = 2131558540;
			
			// aapt resource value: 0x7f0d008d
			public const int RecipeDetailsCookingModeButtonViewItem = 2131558541;
			
			// aapt resource value: 0x7f0d008e
			public const int RecipeDetailsCookingStepOnlyTextViewItem = 2131558542;
			
			// aapt resource value: 0x7f0d0090
			public const int RecipeDetailsCookingStepTextAndImageViewItem = 2131558544;
			
			// aapt resource value: 0x7f0d008f
			public const int RecipeDetailsCookingStepSmallTextViewItem = 2131558543;
			
			// aapt resource value: 0x7f0d0091
			public const int RecipeDetailsCookingStepTitleAndTextViewItem = 2131558545;
			
			// aapt resource value: 0x7f0d0092
			public const int RecipeDetailsCookingStepViewItem = 2131558546;
			
			// aapt resource value: 0x7f0d0093
			public const int RecipeDetailsDividerViewItem = 2131558547;
			
			// aapt resource value: 0x7f0d0094
			public const int RecipeDetailsFavoriteToolbarIcon = 2131558548;
			
			// aapt resource value: 0x7f0d0095
			public const int RecipeDetailsHeaderViewItem = 2131558549;
			
			// aapt resource value: 0x7f0d0097
			public const int RecipeDetailsIngredientsViewItem = 2131558551;
			
			// aapt resource value: 0x7f0d0096
			public const int RecipeDetailsIngredientsSpacerViewItem = 2131558550;
			
			// aapt resource value: 0x7f0d0098
			public const int RecipeDetailsLockedButtonView = 2131558552;
			
			// aapt resource value: 0x7f0d0099
			public const int RecipeDetailsLockedHeaderView = 2131558553;
			
			// aapt resource value: 0x7f0d009a
			public const int RecipeDetailsLockedResetPasswordTextFieldViewItem = 2131558554;
			
			// aapt resource value: 0x7f0d009b
			public const int RecipeDetailsLockedTextButtonWithPrefixViewItem = 2131558555;
			
			// aapt resource value: 0x7f0d009c
			public const int RecipeDetailsLockedUsernamePasswordTextFieldViewItem = 2131558556;
			
			// aapt resource value: 0x7f0d009d
			public const int RecipeDetailsNoSubscriptionThermomixUserViewItem = 2131558557;
			
			// aapt resource value: 0x7f0d009e
			public const int RecipeDetailsNotesViewItem = 2131558558;
			
			// aapt resource value: 0x7f0d009f
			public const int RecipeDetailsNutritionalValueViewItem = 2131558559;
			
			// aapt resource value: 0x7f0d00a0
			public const int RecipeDetailsPersonAmountConfigurationViewItem = 2131558560;
			
			// aapt resource value: 0x7f0d00a1
			public const int RecipeDetailsSharingViewItem = 2131558561;
			
			// aapt resource value: 0x7f0d00a2
			public const int RecipeDetailsSubRecipeTitleViewItem = 2131558562;
			
			// aapt resource value: 0x7f0d00a3
			public const int RecipeDetailsSubscriptionViewItem = 2131558563;
			
			// aapt resource value: 0x7f0d00a4
			public const int RecipeDetailsThermomixSubscriptionUserProfileViewItem = 2131558564;
			
			// aapt resource value: 0x7f0d00a5
			public const int RecipeDetailsTitleViewItem = 2131558565;
			
			// aapt resource value: 0x7f0d00a6
			public const int RecipeDetailsView = 2131558566;
			
			// aapt resource value: 0x7f0d00a7
			public const int RecipeDuoContainerViewItem = 2131558567;
			
			// aapt resource value: 0x7f0d00a8
			public const int RecipeFavoriteToggleImageWidget = 2131558568;
			
			// aapt resource value: 0x7f0d00a9
			public const int RecipeImageInterimView = 2131558569;
			
			// aapt resource value: 0x7f0d00aa
			public const int RecipeLargeContainerViewItem = 2131558570;
			
			// aapt resource value: 0x7f0d00ab
			public const int RecipeLargeViewItem = 2131558571;
			
			// aapt resource value: 0x7f0d00ac
			public const int RecipeScanResultViewItem = 2131558572;
			
			// aapt resource value: 0x7f0d00ad
			public const int RecipeSearchCategoryViewItem = 2131558573;
			
			// aapt resource value: 0x7f0d00ae
			public const int RecipeSearchInvisibleSpaceView = 2131558574;
			
			// aapt resource value: 0x7f0d00af
			public const int RecipeSearchLoadMoreResultsViewItem = 2131558575;
			
			// aapt resource value: 0x7f0d00b0
			public const int RecipeSearchNoResultFilterChangeNeeded = 2131558576;
			
			// aapt resource value: 0x7f0d00b1
			public const int RecipeSearchNoResultsView = 2131558577;
			
			// aapt resource value: 0x7f0d00b2
			public const int RecipeSearchResultsView = 2131558578;
			
			// aapt resource value: 0x7f0d00b3
			public const int RecipeSearchTermViewItem = 2131558579;
			
			// aapt resource value: 0x7f0d00b4
			public const int RecipeSearchView = 2131558580;
			
			// aapt resource value: 0x7f0d00b5
			public const int RecipeSearchViewItem = 2131558581;
			
			// aapt resource value: 0x7f0d00b6
			public const int RecipeSearchViewTrendingSearchTermsHeaderView = 2131558582;
			
			// aapt resource value: 0x7f0d00b7
			public const int RecipeSmallContainerViewItem = 2131558583;
			
			// aapt resource value: 0x7f0d00b8
			public const int RecipeSmallHalfQuadContainerViewItem = 2131558584;
			
			// aapt resource value: 0x7f0d00b9
			public const int RecipeSmallQuadContainerViewItem = 2131558585;
			
			// aapt resource value: 0x7f0d00ba
			public const int RegistrationConfirmationView = 2131558586;
			
			// aapt resource value: 0x7f0d00bb
			public const int RegistrationErrorView = 2131558587;
			
			// aapt resource value: 0x7f0d00bc
			public const int RegistrationView = 2131558588;
			
			// aapt resource value: 0x7f0d00bd
			public const int ResetPasswordPopupView = 2131558589;
			
			// aapt resource value: 0x7f0d00be
			public const int ResetPasswordView = 2131558590;
			
			// aapt resource value: 0x7f0d00bf
			public const int ScanRecipeView = 2131558591;
			
			// aapt resource value: 0x7f0d00c0
			public const int select_dialog_item_material = 2131558592;
			
			// aapt resource value: 0x7f0d00c1
			public const int select_dialog_multichoice_material = 2131558593;
			
			// aapt resource value: 0x7f0d00c2
			public const int select_dialog_singlechoice_material = 2131558594;
			
			// aapt resource value: 0x7f0d00c3
			public const int shortcut_sdk_activity_shortcut_result = 2131558595;
			
			// aapt resource value: 0x7f0d00c4
			public const int shortcut_sdk_bottom_bar = 2131558596;
			
			// aapt resource value: 0x7f0d00c5
			public const int shortcut_sdk_camera = 2131558597;
			
			// aapt resource value: 0x7f0d00c6
			public const int shortcut_sdk_fragment_result = 2131558598;
			
			// aapt resource value: 0x7f0d00c7
			public const int shortcut_sdk_fragment_result2 = 2131558599;
			
			// aapt resource value: 0x7f0d00c8
			public const int shortcut_sdk_scanner = 2131558600;
			
			// aapt resource value: 0x7f0d00c9
			public const int shortcut_sdk_scanner_animation = 2131558601;
			
			// aapt resource value: 0x7f0d00ca
			public const int SingleChildHostingView = 2131558602;
			
			// aapt resource value: 0x7f0d00cd
			public const int support_simple_spinner_dropdown_item = 2131558605;
			
			// aapt resource value: 0x7f0d00cb
			public const int SplashScreenView = 2131558603;
			
			// aapt resource value: 0x7f0d00cc
			public const int SubscriptionPackageViewItem = 2131558604;
			
			// aapt resource value: 0x7f0d00ce
			public const int test_action_chip = 2131558606;
			
			// aapt resource value: 0x7f0d00cf
			public const int test_chip_zero_corner_radius = 2131558607;
			
			// aapt resource value: 0x7f0d00d0
			public const int test_design_checkbox = 2131558608;
			
			// aapt resource value: 0x7f0d00d1
			public const int test_design_radiobutton = 2131558609;
			
			// aapt resource value: 0x7f0d00d2
			public const int test_reflow_chipgroup = 2131558610;
			
			// aapt resource value: 0x7f0d00d3
			public const int test_toolbar = 2131558611;
			
			// aapt resource value: 0x7f0d00d4
			public const int test_toolbar_custom_background = 2131558612;
			
			// aapt resource value: 0x7f0d00d5
			public const int test_toolbar_elevation = 2131558613;
			
			// aapt resource value: 0x7f0d00d6
			public const int test_toolbar_surface = 2131558614;
			
			// aapt resource value: 0x7f0d00d7
			public const int text_view_with_line_height_from_appearance = 2131558615;
			
			// aapt resource value: 0x7f0d00d8
			public const int text_view_with_line_height_from_layout = 2131558616;
			
			// aapt resource value: 0x7f0d00d9
			public const int text_view_with_line_height_from_style = 2131558617;
			
			// aapt resource value: 0x7f0d00da
			public const int text_view_with_theme_line_height = 2131558618;
			
			// aapt resource value: 0x7f0d00db
			public const int text_view_without_line_height = 2131558619;
			
			// aapt resource value: 0x7f0d00dc
			public const int TitleAndButtonHeaderViewItem = 2131558620;
			
			// aapt resource value: 0x7f0d00dd
			public const int UnlockedRecipeView = 2131558621;
			
			// aapt resource value: 0x7f0d00de
			public const int UserProfileNoSubscriptionSubView = 2131558622;
			
			// aapt resource value: 0x7f0d00df
			public const int UserProfileNoSubscriptionView = 2131558623;
			
			// aapt resource value: 0x7f0d00e0
			public const int UserProfilePopupView = 2131558624;
			
			// aapt resource value: 0x7f0d00e1
			public const int UserProfilePremiumView = 2131558625;
			
			// aapt resource value: 0x7f0d00e2
			public const int UserProfileThermomixContentSubView = 2131558626;
			
			// aapt resource value: 0x7f0d00e3
			public const int UserProfileThermomixView = 2131558627;
			
			// aapt resource value: 0x7f0d00e4
			public const int UserProfileView = 2131558628;
			
			// aapt resource value: 0x7f0d00e5
			public const int WebViewFullscreenView = 2131558629;
			
			// aapt resource value: 0x7f0d00e6
			public const int WebViewPopupView = 2131558630;
			
			// aapt resource value: 0x7f0d00e7
			public const int WebViewView = 2131558631;
			
			// aapt resource value: 0x7f0d00e8
			public const int WhatsNewBottomSheetView = 2131558632;
			
			// aapt resource value: 0x7f0d00e9
			public const int WhatsNewViewItem = 2131558633;
			
			/// <summary>
			/// One-time refresh of resource IDs via the runtime's manager. It only fires when
			/// Layout's type initializer runs, which const access alone does not cause.
			/// </summary>
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Prevents instances. Layout only carries constants.
			/// </summary>
			private Layout() {
			}
		}
		
		/// <summary>
		/// Identifiers of menu resources, type byte 0x0e, with entries 0x0000 to 0x0005 in name
		/// order. For example, login_menu is 0x7f0e0002 = 2131623936 + 2 = 2131623938.
		/// </summary>
		public partial class Menu {
			
			// aapt resource value: 0x7f0e0000
			public const int bottom_navigation_main = 2131623936;
			
			// aapt resource value: 0x7f0e0001
			public const int cookbook_view_menu = 2131623937;
			
			// aapt resource value: 0x7f0e0002
			public const int login_menu = 2131623938;
			
			// aapt resource value: 0x7f0e0003
			public const int profil_language_popup_menu = 2131623939;
			
			// aapt resource value: 0x7f0e0004
			public const int profil_recipe_type_popup_menu = 2131623940;
			
			// aapt resource value: 0x7f0e0005
			public const int recipe_details_view_menu = 2131623941;
			
			/// <summary>
			/// Refreshes resource IDs once, on the first access to a non-constant static member of
			/// Menu. Const reads are compiled in and skip it.
			/// </summary>
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Prevents instances of this constants-only holder.
			/// </summary>
			private Menu() {
			}
		}
		
		/// <summary>
		/// Identifiers of mipmap resources, type byte 0x0f, with a base of 0x7f0f0000 = 2131689472.
		/// The four entries count up from that base by one.
		/// </summary>
		public class Mipmap {
			
			// aapt resource value: 0x7f0f0000
			public const int ic_launcher = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int ic_launcher_foreground = 2131689473;
			
			// aapt resource value: 0x7f0f0002
			public const int ic_launcher_round = 2131689474;
			
			// aapt resource value: 0x7f0f0003
			public const int ic_notification_round = 2131689475;
			
			/// <summary>
			/// One-time call to the runtime's resource ID refresh, before the first non-constant
			/// static member access on Mipmap.
			/// </summary>
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Prevents instances. Mipmap only holds constants.
			/// </summary>
			private Mipmap() {
			}
		}
		
		/// <summary>
		/// Identifiers of raw resources, type byte 0x11. Type bytes are not assigned in the order
		/// the classes appear here: Raw uses 0x11 while Plurals, listed after it, uses 0x10. For
		/// example, 0x7f110000 = 0x7f &lt;&lt; 24 | 0x11 &lt;&lt; 16 = 2131820544.
		/// </summary>
		public class Raw {
			
			// aapt resource value: 0x7f110000
			public const int shortcut_sdk_camera_click = 2131820544;
			
			/// <summary>
			/// Same one-time refresh hook, reached only through non-constant static member access
			/// on Raw.
			/// </summary>
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Prevents instances of this constants-only holder.
			/// </summary>
			private Raw() {
			}
		}
		
		/// <summary>
		/// Identifiers of plural string resources, type byte 0x10. The single entry is index 0, so
		/// its value equals the type base: 0x7f100000 = 2131755008.
		/// </summary>
		public class Plurals {
			
			// aapt resource value: 0x7f100000
			public const int mtrl_badge_content_description = 2131755008;
			
			/// <summary>
			/// Refreshes resource IDs once, before the first non-constant static member access on
			/// Plurals. Reading the const above does not run it.
			/// </summary>
			static Plurals() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Prevents instances. Plurals only exposes a constant.
			/// </summary>
			private Plurals() {
			}
		}
	}
}
#pragma warning restore 1591
