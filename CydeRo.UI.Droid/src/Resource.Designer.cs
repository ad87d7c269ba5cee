#pragma warning disable 1591

namespace CydeRo.UI.Droid {
	
	
	/// <summary>Auto generated class. Do not manually modify. Changes are managed automatically when rebuilding the project.</summary>
	public partial class Resource {

		public partial class String {
			
			// aapt resource value: 0x7f1101fd
			public const int abc_action_bar_home_description = 2131886589;
			
			// aapt resource value: 0x7f1101fe
			public const int abc_action_bar_up_description = 2131886590;
			
			// aapt resource value: 0x7f1101ff
			public const int abc_action_menu_overflow_description = 2131886591;
			
			// aapt resource value: 0x7f110200
			public const int abc_action_mode_done = 2131886592;
			
			// aapt resource value: 0x7f110202
			public const int abc_activitychooserview_choose_application = 2131886594;
			
			// aapt resource value: 0x7f110201
			public const int abc_activity_chooser_view_see_all = 2131886593;
			
			// aapt resource value: 0x7f110203
			public const int abc_capital_off = 2131886595;
			
			// aapt resource value: 0x7f110204
			public const int abc_capital_on = 2131886596;
			
			// aapt resource value: 0x7f110205
			public const int abc_menu_alt_shortcut_label = 2131886597;
			
			// aapt resource value: 0x7f110206
			public const int abc_menu_ctrl_shortcut_label = 2131886598;
			
			// aapt resource value: 0x7f110207
			public const int abc_menu_delete_shortcut_label = 2131886599;
			
			// aapt resource value: 0x7f110208
			public const int abc_menu_enter_shortcut_label = 2131886600;
			
			// aapt resource value: 0x7f110209
			public const int abc_menu_function_shortcut_label = 2131886601;
			
			// aapt resource value: 0x7f11020a
			public const int abc_menu_meta_shortcut_label = 2131886602;
			
			// aapt resource value: 0x7f11020b
			public const int abc_menu_shift_shortcut_label = 2131886603;
			
			// aapt resource value: 0x7f11020c
			public const int abc_menu_space_shortcut_label = 2131886604;
			
			// aapt resource value: 0x7f11020d
			public const int abc_menu_sym_shortcut_label = 2131886605;
			
			// aapt resource value: 0x7f11020e
			public const int abc_prepend_shortcut_label = 2131886606;
			
			// aapt resource value: 0x7f110210
			public const int abc_searchview_description_clear = 2131886608;
			
			// aapt resource value: 0x7f110211
			public const int abc_searchview_description_query = 2131886609;
			
			// aapt resource value: 0x7f110212
			public const int abc_searchview_description_search = 2131886610;
			
			// aapt resource value: 0x7f110213
			public const int abc_searchview_description_submit = 2131886611;
			
			// aapt resource value: 0x7f110214
			public const int abc_searchview_description_voice = 2131886612;
			
			// aapt resource value: 0x7f11020f
			public const int abc_search_hint = 2131886607;
			
			// aapt resource value: 0x7f110215
			public const int abc_shareactionprovider_share_with = 2131886613;
			
			// aapt resource value: 0x7f110216
			public const int abc_shareactionprovider_share_with_application = 2131886614;
			
			// aapt resource value: 0x7f110217
			public const int abc_toolbar_collapse_description = 2131886615;
			
			// aapt resource value: 0x7f110218
			public const int activity_observer_warn_api_too_low = 2131886616;
			
			// aapt resource value: 0x7f11021a
			public const int appbar_scrolling_view_behavior = 2131886618;
			
			// aapt resource value: 0x7f110008
			public const int ApplicationName = 2131886088;
			
			// aapt resource value: 0x7f110000
			public const int AppLinksProd_1 = 2131886080;
			
			// aapt resource value: 0x7f110001
			public const int AppLinksProd_2 = 2131886081;
			
			// aapt resource value: 0x7f110002
			public const int AppLinksProd_3 = 2131886082;
			
			// aapt resource value: 0x7f110003
			public const int AppLinksProd_4 = 2131886083;
			
			// aapt resource value: 0x7f110004
			public const int AppLinksStaging_1 = 2131886084;
			
			// aapt resource value: 0x7f110005
			public const int AppLinksStaging_2 = 2131886085;
			
			// aapt resource value: 0x7f110006
			public const int AppLinksStaging_3 = 2131886086;
			
			// aapt resource value: 0x7f110007
			public const int AppLinksStaging_4 = 2131886087;
			
			// aapt resource value: 0x7f110219
			public const int app_name = 2131886617;
			
			// aapt resource value: 0x7f11021b
			public const int asset_statements = 2131886619;
			
			// aapt resource value: 0x7f110009
			public const int ObvaDorSubscription = 2131886089;
			
			// aapt resource value: 0x7f11000a
			public const int BonAppetitText = 2131886090;
			
			// aapt resource value: 0x7f11021d
			public const int bottomsheet_action_expand_halfway = 2131886621;
			
			// aapt resource value: 0x7f11021c
			public const int bottom_sheet_behavior = 2131886620;
			
			// aapt resource value: 0x7f11021e
			public const int bulk_dispatch_error_object_initialize = 2131886622;
			
			// aapt resource value: 0x7f11021f
			public const int bulk_dispatch_info_compression_length = 2131886623;
			
			// aapt resource value: 0x7f110220
			public const int bulk_dispatch_info_compression_ratio = 2131886624;
			
			// aapt resource value: 0x7f110221
			public const int bulk_dispatch_warning_known_keys_missing = 2131886625;
			
			// aapt resource value: 0x7f11000b
			public const int BuySubscription1MonthFree = 2131886091;
			
			// aapt resource value: 0x7f11000c
			public const int BuySubscription1WeekTrial = 2131886092;
			
			// aapt resource value: 0x7f11000d
			public const int BuySubscriptionBestseller = 2131886093;
			
			// aapt resource value: 0x7f11000e
			public const int BuySubscriptionDescription = 2131886094;
			
			// aapt resource value: 0x7f11000f
			public const int BuySubscriptionHalfYearly = 2131886095;
			
			// aapt resource value: 0x7f110010
			public const int BuySubscriptionHeading = 2131886096;
			
			// aapt resource value: 0x7f110011
			public const int BuySubscriptionMonth = 2131886097;
			
			// aapt resource value: 0x7f110012
			public const int BuySubscriptionMonthlyCycle = 2131886098;
			
			// aapt resource value: 0x7f110013
			public const int BuySubscriptionMonths = 2131886099;
			
			// aapt resource value: 0x7f110014
			public const int BuySubscriptionNoTrial = 2131886100;
			
			// aapt resource value: 0x7f110016
			public const int BuySubscriptionPerks1 = 2131886102;
			
			// aapt resource value: 0x7f110017
			public const int BuySubscriptionPerks2 = 2131886103;
			
			// aapt resource value: 0x7f110018
			public const int BuySubscriptionPerks3 = 2131886104;
			
			// aapt resource value: 0x7f110019
			public const int BuySubscriptionPerksCheckmark = 2131886105;
			
			// aapt resource value: 0x7f110015
			public const int BuySubscriptionPerMonth = 2131886101;
			
			// aapt resource value: 0x7f11001a
			public const int BuySubscriptionXWeeksTrial = 2131886106;
			
			// aapt resource value: 0x7f11001b
			public const int BuySubscriptionYearly = 2131886107;
			
			// aapt resource value: 0x7f11001c
			public const int BuySubscriptionYearlyCycle = 2131886108;
			
			// aapt resource value: 0x7f110222
			public const int character_counter_content_description = 2131886626;
			
			// aapt resource value: 0x7f110223
			public const int character_counter_overflowed_content_description = 2131886627;
			
			// aapt resource value: 0x7f110224
			public const int character_counter_pattern = 2131886628;
			
			// aapt resource value: 0x7f110225
			public const int chip_text = 2131886629;
			
			// aapt resource value: 0x7f110226
			public const int clear_text_end_icon_content_description = 2131886630;
			
			// aapt resource value: 0x7f110227
			public const int collect_dispatcher_sending = 2131886631;
			
			// aapt resource value: 0x7f11001d
			public const int CommonActive = 2131886109;
			
			// aapt resource value: 0x7f11001e
			public const int CommonAddFavorite = 2131886110;
			
			// aapt resource value: 0x7f11001f
			public const int CommonAllRecipes = 2131886111;
			
			// aapt resource value: 0x7f110020
			public const int CommonCancel = 2131886112;
			
			// aapt resource value: 0x7f110021
			public const int CommonEMail = 2131886113;
			
			// aapt resource value: 0x7f110022
			public const int CommonError = 2131886114;
			
			// aapt resource value: 0x7f110023
			public const int CommonFilter = 2131886115;
			
			// aapt resource value: 0x7f110024
			public const int CommonFinish = 2131886116;
			
			// aapt resource value: 0x7f110025
			public const int CommonForgotPassword = 2131886117;
			
			// aapt resource value: 0x7f110026
			public const int CommonLoading = 2131886118;
			
			// aapt resource value: 0x7f110027
			public const int CommonMinutesAbbreviated = 2131886119;
			
			// aapt resource value: 0x7f110028
			public const int CommonNo = 2131886120;
			
			// aapt resource value: 0x7f110029
			public const int CommonOfflineButtonTitle = 2131886121;
			
			// aapt resource value: 0x7f11002a
			public const int CommonOfflineDescription = 2131886122;
			
			// aapt resource value: 0x7f11002b
			public const int CommonOfflineTitle = 2131886123;
			
			// aapt resource value: 0x7f11002c
			public const int CommonOk = 2131886124;
			
			// aapt resource value: 0x7f11002d
			public const int CommonPassword = 2131886125;
			
			// aapt resource value: 0x7f11002e
			public const int CommonRecipe = 2131886126;
			
			// aapt resource value: 0x7f11002f
			public const int CommonRecipes = 2131886127;
			
			// aapt resource value: 0x7f110030
			public const int CommonRemoveFavorite = 2131886128;
			
			// aapt resource value: 0x7f110031
			public const int CommonShowAll = 2131886129;
			
			// aapt resource value: 0x7f110032
			public const int CommonTotal = 2131886130;
			
			// aapt resource value: 0x7f110033
			public const int CommonUnexpectedError = 2131886131;
			
			// aapt resource value: 0x7f110034
			public const int CommonUsername = 2131886132;
			
			// aapt resource value: 0x7f110035
			public const int CommonVegetarian = 2131886133;
			
			// aapt resource value: 0x7f110036
			public const int CommonYes = 2131886134;
			
			// aapt resource value: 0x7f110228
			public const int common_google_play_services_enable_button = 2131886632;
			
			// aapt resource value: 0x7f110229
			public const int common_google_play_services_enable_text = 2131886633;
			
			// aapt resource value: 0x7f11022a
			public const int common_google_play_services_enable_title = 2131886634;
			
			// aapt resource value: 0x7f11022b
			public const int common_google_play_services_install_button = 2131886635;
			
			// aapt resource value: 0x7f11022c
			public const int common_google_play_services_install_text = 2131886636;
			
			// aapt resource value: 0x7f11022d
			public const int common_google_play_services_install_title = 2131886637;
			
			// aapt resource value: 0x7f11022e
			public const int common_google_play_services_notification_channel_name = 2131886638;
			
			// aapt resource value: 0x7f11022f
			public const int common_google_play_services_notification_ticker = 2131886639;
			
			// aapt resource value: 0x7f110230
			public const int common_google_play_services_unknown_issue = 2131886640;
			
			// aapt resource value: 0x7f110231
			public const int common_google_play_services_unsupported_text = 2131886641;
			
			// aapt resource value: 0x7f110232
			public const int common_google_play_services_update_button = 2131886642;
			
			// aapt resource value: 0x7f110233
			public const int common_google_play_services_update_text = 2131886643;
			
			// aapt resource value: 0x7f110234
			public const int common_google_play_services_update_title = 2131886644;
			
			// aapt resource value: 0x7f110235
			public const int common_google_play_services_updating_text = 2131886645;
			
			// aapt resource value: 0x7f110236
			public const int common_google_play_services_wear_update_text = 2131886646;
			
			// aapt resource value: 0x7f110237
			public const int common_open_on_phone = 2131886647;
			
			// aapt resource value: 0x7f110238
			public const int common_signin_button_text = 2131886648;
			
			// aapt resource value: 0x7f110239
			public const int common_signin_button_text_long = 2131886649;
			
			// aapt resource value: 0x7f11023a
			public const int config_account_name = 2131886650;
			
			// aapt resource value: 0x7f11023b
			public const int config_cookie_manager_enabled = 2131886651;
			
			// aapt resource value: 0x7f11023c
			public const int config_datasource_id = 2131886652;
			
			// aapt resource value: 0x7f11023d
			public const int config_dispatch_validators = 2131886653;
			
			// aapt resource value: 0x7f11023e
			public const int config_environment_name = 2131886654;
			
			// aapt resource value: 0x7f11023f
			public const int config_event_listeners = 2131886655;
			
			// aapt resource value: 0x7f110240
			public const int config_force_override_loglevel = 2131886656;
			
			// aapt resource value: 0x7f110241
			public const int config_https_enabled = 2131886657;
			
			// aapt resource value: 0x7f110242
			public const int config_override_collect_dispatch_profile = 2131886658;
			
			// aapt resource value: 0x7f110243
			public const int config_override_collect_dispatch_url = 2131886659;
			
			// aapt resource value: 0x7f110244
			public const int config_override_debug_queue_max_limit = 2131886660;
			
			// aapt resource value: 0x7f110245
			public const int config_override_publish_settings_url = 2131886661;
			
			// aapt resource value: 0x7f110246
			public const int config_override_publish_url = 2131886662;
			
			// aapt resource value: 0x7f110247
			public const int config_override_s2s_legacy_url = 2131886663;
			
			// aapt resource value: 0x7f110248
			public const int config_override_visitor_service_domain = 2131886664;
			
			// aapt resource value: 0x7f110249
			public const int config_override_visitor_service_profile = 2131886665;
			
			// aapt resource value: 0x7f11024a
			public const int config_profile_name = 2131886666;
			
			// aapt resource value: 0x7f11024b
			public const int config_publish_settings = 2131886667;
			
			// aapt resource value: 0x7f11024d
			public const int config_remote_commands = 2131886669;
			
			// aapt resource value: 0x7f11024c
			public const int config_remote_command_enabled = 2131886668;
			
			// aapt resource value: 0x7f11024e
			public const int consent_settings_retriever_disabled = 2131886670;
			
			// aapt resource value: 0x7f11024f
			public const int consent_settings_retriever_fetching = 2131886671;
			
			// aapt resource value: 0x7f110250
			public const int consent_settings_retriever_malformed_json = 2131886672;
			
			// aapt resource value: 0x7f110251
			public const int consent_settings_retriever_no_settings = 2131886673;
			
			// aapt resource value: 0x7f110037
			public const int ContactSupportButtonTitle = 2131886135;
			
			// aapt resource value: 0x7f110038
			public const int ContactSupportTitle = 2131886136;
			
			// aapt resource value: 0x7f110039
			public const int CookbookIsVegetarianInfoString = 2131886137;
			
			// aapt resource value: 0x7f11003a
			public const int CookbookNoContentBookmarkDescription = 2131886138;
			
			// aapt resource value: 0x7f11003b
			public const int CookbookNoContentDescription = 2131886139;
			
			// aapt resource value: 0x7f11003c
			public const int CookbookNoContentScannerDescription = 2131886140;
			
			// aapt resource value: 0x7f11003d
			public const int CookbookNoContentTitle = 2131886141;
			
			// aapt resource value: 0x7f11003e
			public const int CookbookRecipeSearchInputHint = 2131886142;
			
			// aapt resource value: 0x7f11003f
			public const int CookbookRecipeSearchSuggestedRecipeTitle = 2131886143;
			
			// aapt resource value: 0x7f110040
			public const int CookbookRecipeSortOptionDateTitle = 2131886144;
			
			// aapt resource value: 0x7f110041
			public const int CookbookRecipeSortOptionNameTitle = 2131886145;
			
			// aapt resource value: 0x7f110042
			public const int CookbookRecipeSortOptionsAlertTitle = 2131886146;
			
			// aapt resource value: 0x7f110043
			public const int CookbookScanInternetConnectionUnavailableAlertMessage = 2131886147;
			
			// aapt resource value: 0x7f11004c
			public const int CookbookScannerHint = 2131886156;
			
			// aapt resource value: 0x7f11004d
			public const int CookbookScannerTitle = 2131886157;
			
			// aapt resource value: 0x7f110044
			public const int CookbookScanPermissionManuallyOpenSystemSettingsAlertMessage = 2131886148;
			
			// aapt resource value: 0x7f110045
			public const int CookbookScanPermissionManuallyOpenSystemSettingsAlertTitle = 2131886149;
			
			// aapt resource value: 0x7f110046
			public const int CookbookScanPermissionOpenSystemSettingsAlertMessage = 2131886150;
			
			// aapt resource value: 0x7f110047
			public const int CookbookScanPermissionOpenSystemSettingsAlertNo = 2131886151;
			
			// aapt resource value: 0x7f110048
			public const int CookbookScanPermissionOpenSystemSettingsAlertTitle = 2131886152;
			
			// aapt resource value: 0x7f110049
			public const int CookbookScanPermissionOpenSystemSettingsAlertYes = 2131886153;
			
			// aapt resource value: 0x7f11004a
			public const int CookbookScanPermissionRequiredAlertMessage = 2131886154;
			
			// aapt resource value: 0x7f11004b
			public const int CookbookScanPermissionRequiredAlertTitle = 2131886155;
			
			// aapt resource value: 0x7f11004e
			public const int CookbookSearchHint = 2131886158;
			
			// aapt resource value: 0x7f11004f
			public const int CookbookSortActionSheetTitle = 2131886159;
			
			// aapt resource value: 0x7f110050
			public const int CookbookSortHint = 2131886160;
			
			// aapt resource value: 0x7f110051
			public const int CookbookTitle = 2131886161;
			
			// aapt resource value: 0x7f110052
			public const int CookingModeHitBySpoonExplanationConfirmButtonTitle = 2131886162;
			
			// aapt resource value: 0x7f110053
			public const int CookingModeHitBySpoonExplanationDescription = 2131886163;
			
			// aapt resource value: 0x7f110054
			public const int CookingModeHitBySpoonExplanationTitle = 2131886164;
			
			// aapt resource value: 0x7f110055
			public const int CrashAppTitle = 2131886165;
			
			// aapt resource value: 0x7f110056
			public const int DefaultExceptionMessage = 2131886166;
			
			// aapt resource value: 0x7f110057
			public const int DefaultExceptionTitle = 2131886167;
			
			// aapt resource value: 0x7f110058
			public const int DeviceOfflineExceptionMessage = 2131886168;
			
			// aapt resource value: 0x7f110059
			public const int DeviceOfflineExceptionTitle = 2131886169;
			
			// aapt resource value: 0x7f110252
			public const int disabled = 2131886674;
			
			// aapt resource value: 0x7f110253
			public const int dispatch_queue_debug_format_suppressed_by = 2131886675;
			
			// aapt resource value: 0x7f110254
			public const int dispatch_queue_debug_format_suppressed_no_consent = 2131886676;
			
			// aapt resource value: 0x7f110255
			public const int dispatch_queue_debug_queued_batch = 2131886677;
			
			// aapt resource value: 0x7f110256
			public const int dispatch_queue_debug_queued_battery_low = 2131886678;
			
			// aapt resource value: 0x7f110257
			public const int dispatch_queue_debug_queued_by_request = 2131886679;
			
			// aapt resource value: 0x7f110258
			public const int dispatch_queue_debug_queued_dispatcher_not_ready = 2131886680;
			
			// aapt resource value: 0x7f110259
			public const int dispatch_queue_debug_queued_no_network = 2131886681;
			
			// aapt resource value: 0x7f11025a
			public const int dispatch_queue_debug_queued_no_wifi = 2131886682;
			
			// aapt resource value: 0x7f11025b
			public const int dispatch_queue_debug_queued_user_preferences_unknown = 2131886683;
			
			// aapt resource value: 0x7f11025c
			public const int dispatch_router_flush_reason = 2131886684;
			
			// aapt resource value: 0x7f11025d
			public const int dispatch_router_join_trace = 2131886685;
			
			// aapt resource value: 0x7f11025e
			public const int dispatch_router_leave_trace = 2131886686;
			
			// aapt resource value: 0x7f11025f
			public const int dispatch_router_update_trace = 2131886687;
			
			// aapt resource value: 0x7f110260
			public const int enabled = 2131886688;
			
			// aapt resource value: 0x7f110261
			public const int error_icon_content_description = 2131886689;
			
			// aapt resource value: 0x7f110262
			public const int exposed_dropdown_menu_content_description = 2131886690;
			
			// aapt resource value: 0x7f110263
			public const int fab_transformation_scrim_behavior = 2131886691;
			
			// aapt resource value: 0x7f110264
			public const int fab_transformation_sheet_behavior = 2131886692;
			
			// aapt resource value: 0x7f11005a
			public const int FailedPurchaseAlertMessage = 2131886170;
			
			// aapt resource value: 0x7f11005b
			public const int FailedPurchaseAlertTitle = 2131886171;
			
			// aapt resource value: 0x7f11005c
			public const int FeedbackOnlyMessage = 2131886172;
			
			// aapt resource value: 0x7f11005d
			public const int FeedbackOnlyRightButtonTitle = 2131886173;
			
			// aapt resource value: 0x7f11005e
			public const int FeedbackOnlyTitle = 2131886174;
			
			// aapt resource value: 0x7f11005f
			public const int FilterApero = 2131886175;
			
			// aapt resource value: 0x7f110060
			public const int FilterBread = 2131886176;
			
			// aapt resource value: 0x7f110061
			public const int FilterCategoryDish = 2131886177;
			
			// aapt resource value: 0x7f110062
			public const int FilterCategoryGrocery = 2131886178;
			
			// aapt resource value: 0x7f110063
			public const int FilterCategoryNutrition = 2131886179;
			
			// aapt resource value: 0x7f110064
			public const int FilterCategoryTime = 2131886180;
			
			// aapt resource value: 0x7f110065
			public const int FilterChicken = 2131886181;
			
			// aapt resource value: 0x7f110066
			public const int FilterDessert = 2131886182;
			
			// aapt resource value: 0x7f110067
			public const int FilterDrink = 2131886183;
			
			// aapt resource value: 0x7f110068
			public const int FilterFish = 2131886184;
			
			// aapt resource value: 0x7f110069
			public const int FilterGlutenfree = 2131886185;
			
			// aapt resource value: 0x7f11006a
			public const int FilterLactoseFree = 2131886186;
			
			// aapt resource value: 0x7f11006b
			public const int FilterLightDishes = 2131886187;
			
			// aapt resource value: 0x7f11006c
			public const int FilterMainCourse = 2131886188;
			
			// aapt resource value: 0x7f11006d
			public const int FilterMeat = 2131886189;
			
			// aapt resource value: 0x7f11006e
			public const int FilterPasta = 2131886190;
			
			// aapt resource value: 0x7f11006f
			public const int FilterPastry = 2131886191;
			
			// aapt resource value: 0x7f110070
			public const int FilterPotatos = 2131886192;
			
			// aapt resource value: 0x7f110071
			public const int FilterRice = 2131886193;
			
			// aapt resource value: 0x7f110072
			public const int FilterSalad = 2131886194;
			
			// aapt resource value: 0x7f110073
			public const int FilterSoup = 2131886195;
			
			// aapt resource value: 0x7f110074
			public const int FilterStarter = 2131886196;
			
			// aapt resource value: 0x7f110075
			public const int FilterTimeLt20 = 2131886197;
			
			// aapt resource value: 0x7f110076
			public const int FilterTimeLt40 = 2131886198;
			
			// aapt resource value: 0x7f110077
			public const int FilterTimeLt60 = 2131886199;
			
			// aapt resource value: 0x7f110078
			public const int FilterTimeMinutes = 2131886200;
			
			// aapt resource value: 0x7f110079
			public const int FilterTimeUpto = 2131886201;
			
			// aapt resource value: 0x7f11007a
			public const int FilterVegan = 2131886202;
			
			// aapt resource value: 0x7f11007b
			public const int FilterVegetables = 2131886203;
			
			// aapt resource value: 0x7f11007c
			public const int FilterVegetarian = 2131886204;
			
			// aapt resource value: 0x7f11007d
			public const int FingerprintDetectionError = 2131886205;
			
			// aapt resource value: 0x7f11007e
			public const int FingerprintDetectionSuccess = 2131886206;
			
			// aapt resource value: 0x7f11007f
			public const int FingerprintDialogCancelButton = 2131886207;
			
			// aapt resource value: 0x7f110080
			public const int FingerprintDialogDescription = 2131886208;
			
			// aapt resource value: 0x7f110081
			public const int FingerprintDialogHint = 2131886209;
			
			// aapt resource value: 0x7f110082
			public const int ForceUpdateAlertButton = 2131886210;
			
			// aapt resource value: 0x7f110083
			public const int ForceUpdateAlertMessage = 2131886211;
			
			// aapt resource value: 0x7f110084
			public const int ForceUpdateAlertTitle = 2131886212;
			
			// aapt resource value: 0x7f110265
			public const int gcm_fallback_notification_channel_label = 2131886693;
			
			// aapt resource value: 0x7f110085
			public const int HaveSubscription = 2131886213;
			
			// aapt resource value: 0x7f110086
			public const int Hello = 2131886214;
			
			// aapt resource value: 0x7f110266
			public const int hello = 2131886694;
			
			// aapt resource value: 0x7f110267
			public const int hide_bottom_view_on_scroll_behavior = 2131886695;
			
			// aapt resource value: 0x7f110268
			public const int icon_content_description = 2131886696;
			
			// aapt resource value: 0x7f110087
			public const int InsufficientPermissionAlertMessage = 2131886215;
			
			// aapt resource value: 0x7f110088
			public const int InsufficientPermissionAlertTitle = 2131886216;
			
			// aapt resource value: 0x7f110089
			public const int InvalidCredentialsExceptionMessage = 2131886217;
			
			// aapt resource value: 0x7f11008a
			public const int InvalidCredentialsExceptionOnTokenRefreshMessage = 2131886218;
			
			// aapt resource value: 0x7f11008b
			public const int InvalidCredentialsExceptionOnTokenRefreshTitle = 2131886219;
			
			// aapt resource value: 0x7f11008c
			public const int InvalidCredentialsExceptionTitle = 2131886220;
			
			// aapt resource value: 0x7f110269
			public const int item_view_role_description = 2131886697;
			
			// aapt resource value: 0x7f11008d
			public const int LanguageNameFrench = 2131886221;
			
			// aapt resource value: 0x7f11008e
			public const int LanguageNameGerman = 2131886222;
			
			// aapt resource value: 0x7f11008f
			public const int LanguageSelectionConfirmLanguageChangeConfirmButton = 2131886223;
			
			// aapt resource value: 0x7f110090
			public const int LanguageSelectionConfirmLanguageChangeDeclineButton = 2131886224;
			
			// aapt resource value: 0x7f110091
			public const int LanguageSelectionConfirmLanguageChangeMessage = 2131886225;
			
			// aapt resource value: 0x7f110092
			public const int LanguageSelectionConfirmLanguageChangeTitle = 2131886226;
			
			// aapt resource value: 0x7f110093
			public const int LanguageSelectionTitle = 2131886227;
			
			// aapt resource value: 0x7f110094
			public const int LatoBlackItalicName = 2131886228;
			
			// aapt resource value: 0x7f110095
			public const int LatoBlackName = 2131886229;
			
			// aapt resource value: 0x7f110096
			public const int LatoBoldItalicName = 2131886230;
			
			// aapt resource value: 0x7f110097
			public const int LatoBoldName = 2131886231;
			
			// aapt resource value: 0x7f110098
			public const int LatoHairlineItalicName = 2131886232;
			
			// aapt resource value: 0x7f110099
			public const int LatoHairlineName = 2131886233;
			
			// aapt resource value: 0x7f11009a
			public const int LatoItalicName = 2131886234;
			
			// aapt resource value: 0x7f11009b
			public const int LatoLightItalicName = 2131886235;
			
			// aapt resource value: 0x7f11009c
			public const int LatoLightName = 2131886236;
			
			// aapt resource value: 0x7f11009d
			public const int LatoRegularName = 2131886237;
			
			// aapt resource value: 0x7f11026a
			public const int library_name = 2131886698;
			
			// aapt resource value: 0x7f11009e
			public const int LocalRatingMessage = 2131886238;
			
			// aapt resource value: 0x7f11009f
			public const int LocalRatingRightButtonTitle = 2131886239;
			
			// aapt resource value: 0x7f1100a0
			public const int LocalRatingTitle = 2131886240;
			
			// aapt resource value: 0x7f11026b
			public const int logger_dispatch_send = 2131886699;
			
			// aapt resource value: 0x7f11026c
			public const int logger_error_caught_exception = 2131886700;
			
			// aapt resource value: 0x7f11026d
			public const int logger_rcvd_publish_settings = 2131886701;
			
			// aapt resource value: 0x7f1100a1
			public const int LoginButtonTitle = 2131886241;
			
			// aapt resource value: 0x7f1100a2
			public const int LoginCredentialHint = 2131886242;
			
			// aapt resource value: 0x7f1100a3
			public const int LoginCredentialHintError = 2131886243;
			
			// aapt resource value: 0x7f1100a4
			public const int LoginForgotPasswordButtonTitle = 2131886244;
			
			// aapt resource value: 0x7f1100a5
			public const int LoginForgotPasswordHintTitle = 2131886245;
			
			// aapt resource value: 0x7f1100a6
			public const int LoginHeaderSubtitle = 2131886246;
			
			// aapt resource value: 0x7f1100a7
			public const int LoginHeaderTitle = 2131886247;
			
			// aapt resource value: 0x7f1100a8
			public const int LoginHelpTitle = 2131886248;
			
			// aapt resource value: 0x7f1100a9
			public const int LoginLearnMore = 2131886249;
			
			// aapt resource value: 0x7f1100aa
			public const int LoginMissingInternetConnectionAlertMessage = 2131886250;
			
			// aapt resource value: 0x7f1100ab
			public const int LoginMissingInternetConnectionAlertTitle = 2131886251;
			
			// aapt resource value: 0x7f1100ac
			public const int LoginNoLoginButtonInfoTitle = 2131886252;
			
			// aapt resource value: 0x7f1100ad
			public const int LoginNoLoginButtonInfoWebsiteTitle = 2131886253;
			
			// aapt resource value: 0x7f1100ae
			public const int LoginNoLoginInfoText = 2131886254;
			
			// aapt resource value: 0x7f1100af
			public const int LoginNoSubscriptionInfoButtonTitle = 2131886255;
			
			// aapt resource value: 0x7f1100b0
			public const int LoginNoSubscriptionInfoText = 2131886256;
			
			// aapt resource value: 0x7f1100b1
			public const int LoginNoSubscriptionInfoWebsiteTitle = 2131886257;
			
			// aapt resource value: 0x7f1100b2
			public const int LoginPasswordHintText = 2131886258;
			
			// aapt resource value: 0x7f1100b3
			public const int LoginPopupViewInformational2Text = 2131886259;
			
			// aapt resource value: 0x7f1100b4
			public const int LoginPopupViewInformationalText = 2131886260;
			
			// aapt resource value: 0x7f1100b5
			public const int LoginStampText = 2131886261;
			
			// aapt resource value: 0x7f1100b6
			public const int LoginTitle = 2131886262;
			
			// aapt resource value: 0x7f1100b7
			public const int LoginUsernameAndPasswordEmptyAlertMessage = 2131886263;
			
			// aapt resource value: 0x7f1100b8
			public const int LoginUsernameAndPasswordEmptyAlertTitle = 2131886264;
			
			// aapt resource value: 0x7f1100b9
			public const int LoginUsernameHintText = 2131886265;
			
			// aapt resource value: 0x7f1100ba
			public const int MailDeviceNotConfiguredMessage = 2131886266;
			
			// aapt resource value: 0x7f11026e
			public const int material_clock_display_divider = 2131886702;
			
			// aapt resource value: 0x7f11026f
			public const int material_clock_toggle_content_description = 2131886703;
			
			// aapt resource value: 0x7f110270
			public const int material_hour_selection = 2131886704;
			
			// aapt resource value: 0x7f110271
			public const int material_hour_suffix = 2131886705;
			
			// aapt resource value: 0x7f110272
			public const int material_minute_selection = 2131886706;
			
			// aapt resource value: 0x7f110273
			public const int material_minute_suffix = 2131886707;
			
			// aapt resource value: 0x7f110274
			public const int material_slider_range_end = 2131886708;
			
			// aapt resource value: 0x7f110275
			public const int material_slider_range_start = 2131886709;
			
			// aapt resource value: 0x7f110276
			public const int material_timepicker_am = 2131886710;
			
			// aapt resource value: 0x7f110277
			public const int material_timepicker_clock_mode_description = 2131886711;
			
			// aapt resource value: 0x7f110278
			public const int material_timepicker_hour = 2131886712;
			
			// aapt resource value: 0x7f110279
			public const int material_timepicker_minute = 2131886713;
			
			// aapt resource value: 0x7f11027a
			public const int material_timepicker_pm = 2131886714;
			
			// aapt resource value: 0x7f11027b
			public const int material_timepicker_select_time = 2131886715;
			
			// aapt resource value: 0x7f11027c
			public const int material_timepicker_text_input_mode_description = 2131886716;
			
			// aapt resource value: 0x7f11027d
			public const int mtrl_badge_numberless_content_description = 2131886717;
			
			// aapt resource value: 0x7f11027e
			public const int mtrl_chip_close_icon_content_description = 2131886718;
			
			// aapt resource value: 0x7f11027f
			public const int mtrl_exceed_max_badge_number_content_description = 2131886719;
			
			// aapt resource value: 0x7f110280
			public const int mtrl_exceed_max_badge_number_suffix = 2131886720;
			
			// aapt resource value: 0x7f110281
			public const int mtrl_picker_a11y_next_month = 2131886721;
			
			// aapt resource value: 0x7f110282
			public const int mtrl_picker_a11y_prev_month = 2131886722;
			
			// aapt resource value: 0x7f110283
			public const int mtrl_picker_announce_current_selection = 2131886723;
			
			// aapt resource value: 0x7f110284
			public const int mtrl_picker_cancel = 2131886724;
			
			// aapt resource value: 0x7f110285
			public const int mtrl_picker_confirm = 2131886725;
			
			// aapt resource value: 0x7f110286
			public const int mtrl_picker_date_header_selected = 2131886726;
			
			// aapt resource value: 0x7f110287
			public const int mtrl_picker_date_header_title = 2131886727;
			
			// aapt resource value: 0x7f110288
			public const int mtrl_picker_date_header_unselected = 2131886728;
			
			// aapt resource value: 0x7f110289
			public const int mtrl_picker_day_of_week_column_header = 2131886729;
			
			// aapt resource value: 0x7f11028a
			public const int mtrl_picker_invalid_format = 2131886730;
			
			// aapt resource value: 0x7f11028b
			public const int mtrl_picker_invalid_format_example = 2131886731;
			
			// aapt resource value: 0x7f11028c
			public const int mtrl_picker_invalid_format_use = 2131886732;
			
			// aapt resource value: 0x7f11028d
			public const int mtrl_picker_invalid_range = 2131886733;
			
			// aapt resource value: 0x7f11028e
			public const int mtrl_picker_navigate_to_year_description = 2131886734;
			
			// aapt resource value: 0x7f11028f
			public const int mtrl_picker_out_of_range = 2131886735;
			
			// aapt resource value: 0x7f110290
			public const int mtrl_picker_range_header_only_end_selected = 2131886736;
			
			// aapt resource value: 0x7f110291
			public const int mtrl_picker_range_header_only_start_selected = 2131886737;
			
			// aapt resource value: 0x7f110292
			public const int mtrl_picker_range_header_selected = 2131886738;
			
			// aapt resource value: 0x7f110293
			public const int mtrl_picker_range_header_title = 2131886739;
			
			// aapt resource value: 0x7f110294
			public const int mtrl_picker_range_header_unselected = 2131886740;
			
			// aapt resource value: 0x7f110295
			public const int mtrl_picker_save = 2131886741;
			
			// aapt resource value: 0x7f110296
			public const int mtrl_picker_text_input_date_hint = 2131886742;
			
			// aapt resource value: 0x7f110297
			public const int mtrl_picker_text_input_date_range_end_hint = 2131886743;
			
			// aapt resource value: 0x7f110298
			public const int mtrl_picker_text_input_date_range_start_hint = 2131886744;
			
			// aapt resource value: 0x7f110299
			public const int mtrl_picker_text_input_day_abbr = 2131886745;
			
			// aapt resource value: 0x7f11029a
			public const int mtrl_picker_text_input_month_abbr = 2131886746;
			
			// aapt resource value: 0x7f11029b
			public const int mtrl_picker_text_input_year_abbr = 2131886747;
			
			// aapt resource value: 0x7f11029c
			public const int mtrl_picker_toggle_to_calendar_input_mode = 2131886748;
			
			// aapt resource value: 0x7f11029d
			public const int mtrl_picker_toggle_to_day_selection = 2131886749;
			
			// aapt resource value: 0x7f11029e
			public const int mtrl_picker_toggle_to_text_input_mode = 2131886750;
			
			// aapt resource value: 0x7f11029f
			public const int mtrl_picker_toggle_to_year_selection = 2131886751;
			
			// aapt resource value: 0x7f1100bb
			public const int NewspaperRecipesNoInternetConnectionDescription = 2131886267;
			
			// aapt resource value: 0x7f1100bc
			public const int NewspaperRecipesNoInternetConnectionTitle = 2131886268;
			
			// aapt resource value: 0x7f1100bd
			public const int NewspaperRecipesViewTitle = 2131886269;
			
			// aapt resource value: 0x7f1100be
			public const int NoConnectionAlertMessage = 2131886270;
			
			// aapt resource value: 0x7f1100bf
			public const int NoConnectionAlertTitle = 2131886271;
			
			// aapt resource value: 0x7f1100c2
			public const int NotifcationPermissionMotivationAlertConfirmationButton = 2131886274;
			
			// aapt resource value: 0x7f1100c3
			public const int NotifcationPermissionMotivationAlertDecideLaterButton = 2131886275;
			
			// aapt resource value: 0x7f1100c4
			public const int NotifcationPermissionMotivationAlertDeclineForeverButton = 2131886276;
			
			// aapt resource value: 0x7f1100c5
			public const int NotifcationPermissionMotivationAlertMessage = 2131886277;
			
			// aapt resource value: 0x7f1100c6
			public const int NotifcationPermissionMotivationAlertTitle = 2131886278;
			
			// aapt resource value: 0x7f1100c8
			public const int NotificationSettingNewspaperTitle = 2131886280;
			
			// aapt resource value: 0x7f1100c7
			public const int NotificationSettingNewsTitle = 2131886279;
			
			// aapt resource value: 0x7f1100c9
			public const int NotificationSettingRecipesTitle = 2131886281;
			
			// aapt resource value: 0x7f1100ca
			public const int NotificationSettingsPermissionsDenied = 2131886282;
			
			// aapt resource value: 0x7f1100cb
			public const int NotificationSettingsTitle = 2131886283;
			
			// aapt resource value: 0x7f1100c0
			public const int NotImplementedExceptionMessage = 2131886272;
			
			// aapt resource value: 0x7f1100c1
			public const int NotImplementedExceptionTitle = 2131886273;
			
			// aapt resource value: 0x7f1102a0
			public const int password_toggle_content_description = 2131886752;
			
			// aapt resource value: 0x7f1102a1
			public const int path_password_eye = 2131886753;
			
			// aapt resource value: 0x7f1102a2
			public const int path_password_eye_mask_strike_through = 2131886754;
			
			// aapt resource value: 0x7f1102a3
			public const int path_password_eye_mask_visible = 2131886755;
			
			// aapt resource value: 0x7f1102a4
			public const int path_password_strike_through = 2131886756;
			
			// aapt resource value: 0x7f1100cc
			public const int PendingPaymentAlertMessage = 2131886284;
			
			// aapt resource value: 0x7f1100cd
			public const int PendingPaymentAlertTitle = 2131886285;
			
			// aapt resource value: 0x7f1100ce
			public const int ProductNotAvailableAlertMessage = 2131886286;
			
			// aapt resource value: 0x7f1100cf
			public const int ProductNotAvailableAlertTitle = 2131886287;
			
			// aapt resource value: 0x7f1100d0
			public const int ProfileDigitalCookBookItemTitle = 2131886288;
			
			// aapt resource value: 0x7f1100d1
			public const int ProfileHelpItemTitle = 2131886289;
			
			// aapt resource value: 0x7f1100d2
			public const int ProfileImprintItemTitle = 2131886290;
			
			// aapt resource value: 0x7f1100d3
			public const int ProfileLanguageItemTitle = 2131886291;
			
			// aapt resource value: 0x7f1100d4
			public const int ProfileLanguagePopUpMenuFrenchTitle = 2131886292;
			
			// aapt resource value: 0x7f1100d5
			public const int ProfileLanguagePopUpMenuGermanTitle = 2131886293;
			
			// aapt resource value: 0x7f1100d6
			public const int ProfileLegalItemTitle = 2131886294;
			
			// aapt resource value: 0x7f1100d7
			public const int ProfileLoginItemTitle = 2131886295;
			
			// aapt resource value: 0x7f1100d8
			public const int ProfileMyCyvaVioCookbookItemTitle = 2131886296;
			
			// aapt resource value: 0x7f1100d9
			public const int ProfileNotificationItemTitle = 2131886297;
			
			// aapt resource value: 0x7f1100da
			public const int ProfilePrivacyItemTitle = 2131886298;
			
			// aapt resource value: 0x7f1100db
			public const int ProfileRecipeSelectionConfirmationLeftButtonTitle = 2131886299;
			
			// aapt resource value: 0x7f1100dc
			public const int ProfileRecipeSelectionConfirmationMessage = 2131886300;
			
			// aapt resource value: 0x7f1100dd
			public const int ProfileRecipeSelectionConfirmationRightButtonTitle = 2131886301;
			
			// aapt resource value: 0x7f1100de
			public const int ProfileRecipeSelectionConfirmationTitle = 2131886302;
			
			// aapt resource value: 0x7f1100df
			public const int ProfileRecipeTypeItemTitle = 2131886303;
			
			// aapt resource value: 0x7f1100e0
			public const int ProfileRecipeTypeItemTitleForGlutenFreeOnly = 2131886304;
			
			// aapt resource value: 0x7f1100e1
			public const int ProfileRecipeTypeSearchSelectionTitle = 2131886305;
			
			// aapt resource value: 0x7f1100e2
			public const int ProfileRecipeTypeSelectionAll = 2131886306;
			
			// aapt resource value: 0x7f1100e3
			public const int ProfileRecipeTypeSelectionGlutenfree = 2131886307;
			
			// aapt resource value: 0x7f1100e4
			public const int ProfileRecipeTypeSelectionGlutenfreeShort = 2131886308;
			
			// aapt resource value: 0x7f1100e5
			public const int ProfileRecipeTypeSelectionGlutenfreeShortened = 2131886309;
			
			// aapt resource value: 0x7f1100e6
			public const int ProfileRecipeTypeSelectionMessage = 2131886310;
			
			// aapt resource value: 0x7f1100e7
			public const int ProfileRecipeTypeSelectionTitle = 2131886311;
			
			// aapt resource value: 0x7f1100e8
			public const int ProfileRecipeTypeSelectionViewSubtitle = 2131886312;
			
			// aapt resource value: 0x7f1100e9
			public const int ProfileTitle = 2131886313;
			
			// aapt resource value: 0x7f1102a5
			public const int profile_retriever_debug_profile_match = 2131886757;
			
			// aapt resource value: 0x7f1102a6
			public const int profile_retriever_error_bad_profile = 2131886758;
			
			// aapt resource value: 0x7f1102a7
			public const int profile_retriever_error_http = 2131886759;
			
			// aapt resource value: 0x7f1102a8
			public const int publish_settings_retriever_disabled = 2131886760;
			
			// aapt resource value: 0x7f1102a9
			public const int publish_settings_retriever_fetching = 2131886761;
			
			// aapt resource value: 0x7f1102aa
			public const int publish_settings_retriever_malformed_json = 2131886762;
			
			// aapt resource value: 0x7f1102ab
			public const int publish_settings_retriever_no_change = 2131886763;
			
			// aapt resource value: 0x7f1102ac
			public const int publish_settings_retriever_no_mps = 2131886764;
			
			// aapt resource value: 0x7f1100ea
			public const int PuchaseCancelledAlertMessage = 2131886314;
			
			// aapt resource value: 0x7f1100eb
			public const int PuchaseCancelledAlertTitle = 2131886315;
			
			// aapt resource value: 0x7f1100ec
			public const int PunctuationPointExceptionList = 2131886316;
			
			// aapt resource value: 0x7f1100ed
			public const int PurchaseInProgressAlertMessage = 2131886317;
			
			// aapt resource value: 0x7f1100ee
			public const int PurchaseInProgressAlertTitle = 2131886318;
			
			// aapt resource value: 0x7f1100ef
			public const int PurchaseInvalidAlertMessage = 2131886319;
			
			// aapt resource value: 0x7f1100f0
			public const int PurchaseInvalidAlertTitle = 2131886320;
			
			// aapt resource value: 0x7f1100f1
			public const int PurchaseNotAllowedAlertMessage = 2131886321;
			
			// aapt resource value: 0x7f1100f2
			public const int PurchaseNotAllowedAlertTitle = 2131886322;
			
			// aapt resource value: 0x7f1100f3
			public const int RatingFeedbackChooserTitle = 2131886323;
			
			// aapt resource value: 0x7f1100f4
			public const int RatingFeedbackDroidSubject = 2131886324;
			
			// aapt resource value: 0x7f1100f5
			public const int RatingFeedbackEmail = 2131886325;
			
			// aapt resource value: 0x7f1100f6
			public const int RatingFeedbackIOSSubject = 2131886326;
			
			// aapt resource value: 0x7f1100f7
			public const int ReceiptInUseAlertMessage = 2131886327;
			
			// aapt resource value: 0x7f1100f8
			public const int ReceiptInUseAlertTitle = 2131886328;
			
			// aapt resource value: 0x7f1100f9
			public const int RecipeDetailsBulletPointChar = 2131886329;
			
			// aapt resource value: 0x7f1100fa
			public const int RecipeDetailsChangePersonAmountAlertMessage = 2131886330;
			
			// aapt resource value: 0x7f1100fb
			public const int RecipeDetailsChangePersonAmountAlertOkButtonTitle = 2131886331;
			
			// aapt resource value: 0x7f1100fc
			public const int RecipeDetailsChangePersonAmountAlertTitle = 2131886332;
			
			// aapt resource value: 0x7f1100fd
			public const int RecipeDetailsCookingModeButtonTitle = 2131886333;
			
			// aapt resource value: 0x7f1100fe
			public const int RecipeDetailsExtraInformationSectionTitle = 2131886334;
			
			// aapt resource value: 0x7f1100ff
			public const int RecipeDetailsForgotPasswordHintTitle = 2131886335;
			
			// aapt resource value: 0x7f110100
			public const int RecipeDetailsIngredientsNameAndSuffixFormatString = 2131886336;
			
			// aapt resource value: 0x7f110101
			public const int RecipeDetailsIngredientsSectionTitle = 2131886337;
			
			// aapt resource value: 0x7f110102
			public const int RecipeDetailsLoginSubViewLoginButtonTitle = 2131886338;
			
			// aapt resource value: 0x7f110103
			public const int RecipeDetailsLoginSubViewNoBBAcountLinkTitle = 2131886339;
			
			// aapt resource value: 0x7f110104
			public const int RecipeDetailsLoginSubViewNoBBAcountPrefix = 2131886340;
			
			// aapt resource value: 0x7f110105
			public const int RecipeDetailsLoginSubViewNoBBAcountWebsiteTitle = 2131886341;
			
			// aapt resource value: 0x7f110106
			public const int RecipeDetailsLoginSubViewNoSubscriptionLinkTitle = 2131886342;
			
			// aapt resource value: 0x7f110107
			public const int RecipeDetailsLoginSubViewNoSubscriptionPrefix = 2131886343;
			
			// aapt resource value: 0x7f110108
			public const int RecipeDetailsLoginSubViewNoSubscriptionWebsiteTitle = 2131886344;
			
			// aapt resource value: 0x7f110109
			public const int RecipeDetailsLoginSubViewSubtitle = 2131886345;
			
			// aapt resource value: 0x7f11010a
			public const int RecipeDetailsMarkAsFavoriteHint = 2131886346;
			
			// aapt resource value: 0x7f11010b
			public const int RecipeDetailsNotesNoContents = 2131886347;
			
			// aapt resource value: 0x7f11010c
			public const int RecipeDetailsNotesTitle = 2131886348;
			
			// aapt resource value: 0x7f11010d
			public const int RecipeDetailsNutritionalValueEmptyString = 2131886349;
			
			// aapt resource value: 0x7f11010e
			public const int RecipeDetailsNutritionalValuePerServingSectionTitleFormatString = 2131886350;
			
			// aapt resource value: 0x7f11010f
			public const int RecipeDetailsPersonAmountChangeHintFormatString = 2131886351;
			
			// aapt resource value: 0x7f110110
			public const int RecipeDetailsPersonAmountFormatString = 2131886352;
			
			// aapt resource value: 0x7f110111
			public const int RecipeDetailsResetPasswordSubViewButtonTitle = 2131886353;
			
			// aapt resource value: 0x7f110112
			public const int RecipeDetailsResetPasswordSubViewEmailPlaceholder = 2131886354;
			
			// aapt resource value: 0x7f110113
			public const int RecipeDetailsResetPasswordSubViewSubtitle = 2131886355;
			
			// aapt resource value: 0x7f110114
			public const int RecipeDetailsResetPasswordSubViewSubtitleAndroid = 2131886356;
			
			// aapt resource value: 0x7f110115
			public const int RecipeDetailsShareIngredientsButtonTitle = 2131886357;
			
			// aapt resource value: 0x7f110116
			public const int RecipeDetailsShareIngredientsIngredientListPrefix = 2131886358;
			
			// aapt resource value: 0x7f110117
			public const int RecipeDetailsShareIngredientsIngredientListSubjectPrefix = 2131886359;
			
			// aapt resource value: 0x7f110118
			public const int RecipeDetailsShareIngredientsWithWeNeedButtonTitle = 2131886360;
			
			// aapt resource value: 0x7f110119
			public const int RecipeDetailsSimilarRecipesSectionTitle = 2131886361;
			
			// aapt resource value: 0x7f11011a
			public const int RecipeDetailsSubscriptionSubViewMessage = 2131886362;
			
			// aapt resource value: 0x7f11011b
			public const int RecipeDetailsThisIsHowItsDoneSectionTitle = 2131886363;
			
			// aapt resource value: 0x7f11011c
			public const int RecipeListExceptionMessage = 2131886364;
			
			// aapt resource value: 0x7f11011d
			public const int RecipeListExceptionTitle = 2131886365;
			
			// aapt resource value: 0x7f11011e
			public const int RecipeSearchCategoryApero = 2131886366;
			
			// aapt resource value: 0x7f11011f
			public const int RecipeSearchCategoryCakes = 2131886367;
			
			// aapt resource value: 0x7f110120
			public const int RecipeSearchCategoryCheese = 2131886368;
			
			// aapt resource value: 0x7f110121
			public const int RecipeSearchCategoryDessert = 2131886369;
			
			// aapt resource value: 0x7f110122
			public const int RecipeSearchCategoryGlutenFree = 2131886370;
			
			// aapt resource value: 0x7f110123
			public const int RecipeSearchCategoryGruetzli = 2131886371;
			
			// aapt resource value: 0x7f110124
			public const int RecipeSearchCategoryLightMeals = 2131886372;
			
			// aapt resource value: 0x7f110125
			public const int RecipeSearchCategoryMeat = 2131886373;
			
			// aapt resource value: 0x7f110126
			public const int RecipeSearchCategoryQuickAndSimple = 2131886374;
			
			// aapt resource value: 0x7f110127
			public const int RecipeSearchCategorySearchResetTitle = 2131886375;
			
			// aapt resource value: 0x7f110128
			public const int RecipeSearchCategoryVegetarian = 2131886376;
			
			// aapt resource value: 0x7f110129
			public const int RecipeSearchInputHint = 2131886377;
			
			// aapt resource value: 0x7f11012a
			public const int RecipeSearchIsLoadingMoreResultsTitle = 2131886378;
			
			// aapt resource value: 0x7f11012b
			public const int RecipeSearchLastSearchedRecordsHeader = 2131886379;
			
			// aapt resource value: 0x7f11012c
			public const int RecipeSearchLoadMoreResultsTitle = 2131886380;
			
			// aapt resource value: 0x7f11012d
			public const int RecipeSearchNoResultDescription = 2131886381;
			
			// aapt resource value: 0x7f11012e
			public const int RecipeSearchNoResultsTitle = 2131886382;
			
			// aapt resource value: 0x7f11012f
			public const int RecipeSearchOfflineDescription = 2131886383;
			
			// aapt resource value: 0x7f110130
			public const int RecipeSearchResults = 2131886384;
			
			// aapt resource value: 0x7f110131
			public const int RecipeSearchResultsDescription = 2131886385;
			
			// aapt resource value: 0x7f110132
			public const int RecipeSearchShowResultsTitle = 2131886386;
			
			// aapt resource value: 0x7f110133
			public const int RecipeSearchTermTooLongExceptionMessage = 2131886387;
			
			// aapt resource value: 0x7f110134
			public const int RecipeSearchTermTooLongExceptionTitle = 2131886388;
			
			// aapt resource value: 0x7f110135
			public const int RecipeSearchTextSearchHintInProgress = 2131886389;
			
			// aapt resource value: 0x7f110136
			public const int RecipeSearchTextSearchHintInProgressTitle = 2131886390;
			
			// aapt resource value: 0x7f110137
			public const int RecipeSearchTextSearchHintSearchTermTooShort = 2131886391;
			
			// aapt resource value: 0x7f110138
			public const int RecipeSearchTextSearchHintSearchTermTooShortTitle = 2131886392;
			
			// aapt resource value: 0x7f110139
			public const int RecipeSearchTitle = 2131886393;
			
			// aapt resource value: 0x7f11013a
			public const int RecipeSearchTrendingSearchTerm1 = 2131886394;
			
			// aapt resource value: 0x7f11013b
			public const int RecipeSearchTrendingSearchTerm2 = 2131886395;
			
			// aapt resource value: 0x7f11013c
			public const int RecipeSearchTrendingSearchTerm3 = 2131886396;
			
			// aapt resource value: 0x7f11013d
			public const int RecipeSearchTrendingSearchTerm4 = 2131886397;
			
			// aapt resource value: 0x7f11013e
			public const int RecipeSearchTrendingSearchTerm5 = 2131886398;
			
			// aapt resource value: 0x7f11013f
			public const int RecipeSearchTrendingSearchTermHeader = 2131886399;
			
			// aapt resource value: 0x7f110140
			public const int RegistrationBackTitle = 2131886400;
			
			// aapt resource value: 0x7f110141
			public const int RegistrationCommonErrorTitle = 2131886401;
			
			// aapt resource value: 0x7f110142
			public const int RegistrationDataProtection = 2131886402;
			
			// aapt resource value: 0x7f110143
			public const int RegistrationEmailFormatErrorMessage = 2131886403;
			
			// aapt resource value: 0x7f110144
			public const int RegistrationEmailValidationButtonTitle = 2131886404;
			
			// aapt resource value: 0x7f110145
			public const int RegistrationEmailValidationErrorMessage = 2131886405;
			
			// aapt resource value: 0x7f110146
			public const int RegistrationEmailValidationFootnote = 2131886406;
			
			// aapt resource value: 0x7f110147
			public const int RegistrationEmailValidationMessage = 2131886407;
			
			// aapt resource value: 0x7f110148
			public const int RegistrationEmailValidationTitle = 2131886408;
			
			// aapt resource value: 0x7f110149
			public const int RegistrationErrorButtonTitle = 2131886409;
			
			// aapt resource value: 0x7f11014a
			public const int RegistrationErrorTitle = 2131886410;
			
			// aapt resource value: 0x7f11014b
			public const int RegistrationFirstname = 2131886411;
			
			// aapt resource value: 0x7f11014c
			public const int RegistrationHeaderDescription = 2131886412;
			
			// aapt resource value: 0x7f11014d
			public const int RegistrationHeaderTitle = 2131886413;
			
			// aapt resource value: 0x7f11014e
			public const int RegistrationLastname = 2131886414;
			
			// aapt resource value: 0x7f11014f
			public const int RegistrationNewsletterSubscriptionTitle = 2131886415;
			
			// aapt resource value: 0x7f110150
			public const int RegistrationPasswordErrorMessage1 = 2131886416;
			
			// aapt resource value: 0x7f110151
			public const int RegistrationPasswordErrorMessage2 = 2131886417;
			
			// aapt resource value: 0x7f110152
			public const int RegistrationPasswordErrorMessage3 = 2131886418;
			
			// aapt resource value: 0x7f110153
			public const int RegistrationPasswordErrorTitle = 2131886419;
			
			// aapt resource value: 0x7f110154
			public const int RegistrationSalutationMr = 2131886420;
			
			// aapt resource value: 0x7f110155
			public const int RegistrationSalutationMrs = 2131886421;
			
			// aapt resource value: 0x7f110156
			public const int RegistrationSalutationNone = 2131886422;
			
			// aapt resource value: 0x7f110157
			public const int RegistrationSalutationTitle = 2131886423;
			
			// aapt resource value: 0x7f110158
			public const int RegistrationSecurityCodePlaceholder = 2131886424;
			
			// aapt resource value: 0x7f110159
			public const int RegistrationTermsConditions = 2131886425;
			
			// aapt resource value: 0x7f11015a
			public const int RegistrationTermsConditionsDataProtectionStatement = 2131886426;
			
			// aapt resource value: 0x7f11015b
			public const int RegistrationTermsConditionsDataProtectionStatement1 = 2131886427;
			
			// aapt resource value: 0x7f11015c
			public const int RegistrationTermsConditionsDataProtectionStatement2 = 2131886428;
			
			// aapt resource value: 0x7f11015d
			public const int RegistrationTermsConditionsDataProtectionStatement3 = 2131886429;
			
			// aapt resource value: 0x7f11015e
			public const int RegistrationTitle = 2131886430;
			
			// aapt resource value: 0x7f11015f
			public const int ResetPasswordButtonTitle = 2131886431;
			
			// aapt resource value: 0x7f110160
			public const int ResetPasswordEmailPlaceholder = 2131886432;
			
			// aapt resource value: 0x7f110161
			public const int ResetPasswordEmailRequiredAlertMessage = 2131886433;
			
			// aapt resource value: 0x7f110162
			public const int ResetPasswordEmailRequiredAlertTitle = 2131886434;
			
			// aapt resource value: 0x7f110163
			public const int ResetPasswordErrorAlertTitle = 2131886435;
			
			// aapt resource value: 0x7f110164
			public const int ResetPasswordHotlineUrl = 2131886436;
			
			// aapt resource value: 0x7f110165
			public const int ResetPasswordPopupTitle = 2131886437;
			
			// aapt resource value: 0x7f110166
			public const int ResetPasswordSubtitle = 2131886438;
			
			// aapt resource value: 0x7f110167
			public const int ResetPasswordSuccessfulAlertTitle = 2131886439;
			
			// aapt resource value: 0x7f110168
			public const int ResetPasswordTitle = 2131886440;
			
			// aapt resource value: 0x7f110169
			public const int ScanErrorText = 2131886441;
			
			// aapt resource value: 0x7f11016a
			public const int ScanHintText = 2131886442;
			
			// aapt resource value: 0x7f11016b
			public const int ScreenExceptionMessage = 2131886443;
			
			// aapt resource value: 0x7f11016c
			public const int ScreenExceptionTitle = 2131886444;
			
			// aapt resource value: 0x7f1102ad
			public const int search_menu_title = 2131886765;
			
			// aapt resource value: 0x7f1102b3
			public const int shortcut_sdk_app_name = 2131886771;
			
			// aapt resource value: 0x7f1102b4
			public const int shortcut_sdk_image_not_recognized_title = 2131886772;
			
			// aapt resource value: 0x7f1102b5
			public const int shortcut_sdk_image_not_sent = 2131886773;
			
			// aapt resource value: 0x7f1102ae
			public const int shortcut_sdk_LiveScannerItemNotRecognizedText = 2131886766;
			
			// aapt resource value: 0x7f1102af
			public const int shortcut_sdk_LiveScanningModeStatusSubtitle = 2131886767;
			
			// aapt resource value: 0x7f1102b0
			public const int shortcut_sdk_LiveScanningModeStatusTitle = 2131886768;
			
			// aapt resource value: 0x7f1102b6
			public const int shortcut_sdk_multiple_matches = 2131886774;
			
			// aapt resource value: 0x7f1102b7
			public const int shortcut_sdk_searching_loader = 2131886775;
			
			// aapt resource value: 0x7f1102b1
			public const int shortcut_sdk_SingleShotModeStatusSubtitle = 2131886769;
			
			// aapt resource value: 0x7f1102b2
			public const int shortcut_sdk_SingleShotModeStatusTitle = 2131886770;
			
			// aapt resource value: 0x7f1102b8
			public const int shortcut_sdk_title_activity_result = 2131886776;
			
			// aapt resource value: 0x7f1102b9
			public const int status_bar_notification_info_overflow = 2131886777;
			
			// aapt resource value: 0x7f11016d
			public const int StoreConnectionAlertMessage = 2131886445;
			
			// aapt resource value: 0x7f11016e
			public const int StoreConnectionAlertTitle = 2131886446;
			
			// aapt resource value: 0x7f11016f
			public const int StoreRatingAndFeedbackLeftButtonTitle = 2131886447;
			
			// aapt resource value: 0x7f110170
			public const int StoreRatingAndFeedbackMessage = 2131886448;
			
			// aapt resource value: 0x7f110171
			public const int StoreRatingAndFeedbackRightButtonTitle = 2131886449;
			
			// aapt resource value: 0x7f110172
			public const int StoreRatingAndFeedbackTitle = 2131886450;
			
			// aapt resource value: 0x7f110173
			public const int StoreRatingOnlyMessage = 2131886451;
			
			// aapt resource value: 0x7f110174
			public const int StoreRatingOnlyRightButtonTitle = 2131886452;
			
			// aapt resource value: 0x7f110175
			public const int StoreRatingOnlyTitle = 2131886453;
			
			// aapt resource value: 0x7f1102ba
			public const int tagbridge_detected_command = 2131886778;
			
			// aapt resource value: 0x7f1102bb
			public const int tagbridge_no_command_found = 2131886779;
			
			// aapt resource value: 0x7f1102bc
			public const int tealium_error_init = 2131886780;
			
			// aapt resource value: 0x7f1102bd
			public const int tealium_init_with = 2131886781;
			
			// aapt resource value: 0x7f110176
			public const int TodayNoInternetConnectionDescription = 2131886454;
			
			// aapt resource value: 0x7f110177
			public const int TodayNoInternetConnectionTitle = 2131886455;
			
			// aapt resource value: 0x7f110178
			public const int TodaySectionCookbookRecommendationsTitle = 2131886456;
			
			// aapt resource value: 0x7f110179
			public const int TodaySectionMagazineButtonTitle = 2131886457;
			
			// aapt resource value: 0x7f11017a
			public const int TodayTitle = 2131886458;
			
			// aapt resource value: 0x7f11017b
			public const int TokenRefreshFailedExceptionMessage = 2131886459;
			
			// aapt resource value: 0x7f11017c
			public const int TokenRefreshFailedExceptionTitle = 2131886460;
			
			// aapt resource value: 0x7f11017d
			public const int TrackingAccessRestrictedAction = 2131886461;
			
			// aapt resource value: 0x7f11017e
			public const int TrackingCategoryKey = 2131886462;
			
			// aapt resource value: 0x7f11017f
			public const int TrackingCategorySelectionName = 2131886463;
			
			// aapt resource value: 0x7f110180
			public const int TrackingCategorySelectionNameKey = 2131886464;
			
			// aapt resource value: 0x7f110181
			public const int TrackingCategorySelectionSection = 2131886465;
			
			// aapt resource value: 0x7f110182
			public const int TrackingCategorySelectionSectionKey = 2131886466;
			
			// aapt resource value: 0x7f110183
			public const int TrackingCategorySelectionValueKey = 2131886467;
			
			// aapt resource value: 0x7f110184
			public const int TrackingCategoryValue = 2131886468;
			
			// aapt resource value: 0x7f110186
			public const int TrackingClosed = 2131886470;
			
			// aapt resource value: 0x7f110185
			public const int TrackingCloseLoginScreen = 2131886469;
			
			// aapt resource value: 0x7f110187
			public const int TrackingCookbookSortAction = 2131886471;
			
			// aapt resource value: 0x7f110188
			public const int TrackingCookbookSortDate = 2131886472;
			
			// aapt resource value: 0x7f110189
			public const int TrackingCookbookSortName = 2131886473;
			
			// aapt resource value: 0x7f11018a
			public const int TrackingCookmodeAction = 2131886474;
			
			// aapt resource value: 0x7f11018b
			public const int TrackingEditNotesAction = 2131886475;
			
			// aapt resource value: 0x7f11018c
			public const int TrackingEditNotesLabel = 2131886476;
			
			// aapt resource value: 0x7f11018d
			public const int TrackingEventHasSubscriptionKey = 2131886477;
			
			// aapt resource value: 0x7f11018e
			public const int TrackingEventHasSubscriptionValueNo = 2131886478;
			
			// aapt resource value: 0x7f11018f
			public const int TrackingEventHasSubscriptionValueYes = 2131886479;
			
			// aapt resource value: 0x7f110190
			public const int TrackingEventSubscriptionTypeKey = 2131886480;
			
			// aapt resource value: 0x7f110191
			public const int TrackingEventSubscriptionTypeValueGlutenFree = 2131886481;
			
			// aapt resource value: 0x7f110192
			public const int TrackingEventSubscriptionTypeValueRegular = 2131886482;
			
			// aapt resource value: 0x7f110193
			public const int TrackingEventSubscriptionTypeValueThermomix = 2131886483;
			
			// aapt resource value: 0x7f110194
			public const int TrackingFavoriteAction = 2131886484;
			
			// aapt resource value: 0x7f110195
			public const int TrackingFilter = 2131886485;
			
			// aapt resource value: 0x7f110196
			public const int TrackingFilterName = 2131886486;
			
			// aapt resource value: 0x7f110197
			public const int TrackingFilterNameKey = 2131886487;
			
			// aapt resource value: 0x7f110198
			public const int TrackingFilterSection = 2131886488;
			
			// aapt resource value: 0x7f110199
			public const int TrackingFilterSectionKey = 2131886489;
			
			// aapt resource value: 0x7f11019a
			public const int TrackingFilterValue = 2131886490;
			
			// aapt resource value: 0x7f11019b
			public const int TrackingFilterValueKey = 2131886491;
			
			// aapt resource value: 0x7f11019c
			public const int TrackingForgotPassword = 2131886492;
			
			// aapt resource value: 0x7f11019d
			public const int TrackingForgotPasswordAction = 2131886493;
			
			// aapt resource value: 0x7f11019e
			public const int TrackingLogin = 2131886494;
			
			// aapt resource value: 0x7f11019f
			public const int TrackingLoginAction = 2131886495;
			
			// aapt resource value: 0x7f1101a0
			public const int TrackingLoginFailed = 2131886496;
			
			// aapt resource value: 0x7f1101a1
			public const int TrackingLoginSucceeded = 2131886497;
			
			// aapt resource value: 0x7f1101a2
			public const int TrackingLoginWasRequiredLabel = 2131886498;
			
			// aapt resource value: 0x7f1101a3
			public const int TrackingNoSubscriptionInfo = 2131886499;
			
			// aapt resource value: 0x7f1101a4
			public const int TrackingOpened = 2131886500;
			
			// aapt resource value: 0x7f1101a5
			public const int TrackingPlayVideoAction = 2131886501;
			
			// aapt resource value: 0x7f1101a6
			public const int TrackingProductClickAction = 2131886502;
			
			// aapt resource value: 0x7f1101a7
			public const int TrackingProfileRecipeTypeSelectedEventAction = 2131886503;
			
			// aapt resource value: 0x7f1101a8
			public const int TrackingProfileRecipeTypeSelectedEventLabel = 2131886504;
			
			// aapt resource value: 0x7f1101a9
			public const int TrackingRatingEventAction = 2131886505;
			
			// aapt resource value: 0x7f1101aa
			public const int TrackingRatingFeedbackGiven = 2131886506;
			
			// aapt resource value: 0x7f1101ab
			public const int TrackingRatingScreenClosed = 2131886507;
			
			// aapt resource value: 0x7f1101ac
			public const int TrackingRatingScreenOpened = 2131886508;
			
			// aapt resource value: 0x7f1101ad
			public const int TrackingRatingStoreAppRating = 2131886509;
			
			// aapt resource value: 0x7f1101ae
			public const int TrackingRatingValueConfirmed = 2131886510;
			
			// aapt resource value: 0x7f1101af
			public const int TrackingRecipeDetailsContentAuthorKey = 2131886511;
			
			// aapt resource value: 0x7f1101b0
			public const int TrackingRecipeDetailsContentAuthorValue = 2131886512;
			
			// aapt resource value: 0x7f1101b1
			public const int TrackingRecipeDetailsContentIdKey = 2131886513;
			
			// aapt resource value: 0x7f1101b2
			public const int TrackingRecipeDetailsContentIssueDataKey = 2131886514;
			
			// aapt resource value: 0x7f1101b3
			public const int TrackingRecipeDetailsContentTitleKey = 2131886515;
			
			// aapt resource value: 0x7f1101b4
			public const int TrackingRecipeDetailsContentTopicKey = 2131886516;
			
			// aapt resource value: 0x7f1101b5
			public const int TrackingRecipeDetailsContentTopicValue = 2131886517;
			
			// aapt resource value: 0x7f1101b6
			public const int TrackingRecipeDetailsContentTypeKey = 2131886518;
			
			// aapt resource value: 0x7f1101b7
			public const int TrackingRecipeDetailsContentTypeValue = 2131886519;
			
			// aapt resource value: 0x7f1101b8
			public const int TrackingRegistrationAction = 2131886520;
			
			// aapt resource value: 0x7f1101b9
			public const int TrackingResetPassword = 2131886521;
			
			// aapt resource value: 0x7f1101ba
			public const int TrackingScalingRecipeEventAction = 2131886522;
			
			// aapt resource value: 0x7f1101bb
			public const int TrackingScalingRecipeEventMinusLabel = 2131886523;
			
			// aapt resource value: 0x7f1101bc
			public const int TrackingScalingRecipeEventPlusLabel = 2131886524;
			
			// aapt resource value: 0x7f1101bd
			public const int TrackingScannerAddedToFavoritesEventLabel = 2131886525;
			
			// aapt resource value: 0x7f1101be
			public const int TrackingScannerClosedEventLabel = 2131886526;
			
			// aapt resource value: 0x7f1101bf
			public const int TrackingScannerEventAction = 2131886527;
			
			// aapt resource value: 0x7f1101c0
			public const int TrackingScannerScannedSuccessfullyEventLabel = 2131886528;
			
			// aapt resource value: 0x7f1101c1
			public const int TrackingScannerStartedEventLabel = 2131886529;
			
			// aapt resource value: 0x7f1101c2
			public const int TrackingSearchFilterAction = 2131886530;
			
			// aapt resource value: 0x7f1101c3
			public const int TrackingSelectedAsFavorite = 2131886531;
			
			// aapt resource value: 0x7f1101c4
			public const int TrackingSharingAction = 2131886532;
			
			// aapt resource value: 0x7f1101c5
			public const int TrackingSharingBring = 2131886533;
			
			// aapt resource value: 0x7f1101c6
			public const int TrackingSharingOthers = 2131886534;
			
			// aapt resource value: 0x7f1101cc
			public const int TrackingUnlockedRecipecContentAuthorKey = 2131886540;
			
			// aapt resource value: 0x7f1101cd
			public const int TrackingUnlockedRecipecContentAuthorValue = 2131886541;
			
			// aapt resource value: 0x7f1101c7
			public const int TrackingUnlockedRecipeContentIdKey = 2131886535;
			
			// aapt resource value: 0x7f1101c8
			public const int TrackingUnlockedRecipeContentIssueDateKey = 2131886536;
			
			// aapt resource value: 0x7f1101c9
			public const int TrackingUnlockedRecipeContentTitleKey = 2131886537;
			
			// aapt resource value: 0x7f1101ca
			public const int TrackingUnlockedRecipeEventAction = 2131886538;
			
			// aapt resource value: 0x7f1101cb
			public const int TrackingUnlockedRecipeEventLabel = 2131886539;
			
			// aapt resource value: 0x7f1101ce
			public const int TrackingUnselectedAsFavorite = 2131886542;
			
			// aapt resource value: 0x7f1101cf
			public const int TrySubscription = 2131886543;
			
			// aapt resource value: 0x7f1101d0
			public const int UnlockedRecipeAddToCookbookButtonTitle = 2131886544;
			
			// aapt resource value: 0x7f1101d1
			public const int UnlockedRecipeLoginRequiredAlertMessage = 2131886545;
			
			// aapt resource value: 0x7f1101d2
			public const int UnlockedRecipeLoginRequiredAlertTitle = 2131886546;
			
			// aapt resource value: 0x7f1101d3
			public const int UnlockedRecipeTitle = 2131886547;
			
			// aapt resource value: 0x7f1101d4
			public const int UserProfileChangeButtonTitle = 2131886548;
			
			// aapt resource value: 0x7f1101d5
			public const int UserProfileChangeTitle = 2131886549;
			
			// aapt resource value: 0x7f1101d6
			public const int UserProfileDeleteAccountButtonTitle = 2131886550;
			
			// aapt resource value: 0x7f1101d7
			public const int UserProfileDeleteAccountChooseEmailBrowser = 2131886551;
			
			// aapt resource value: 0x7f1101d8
			public const int UserProfileDeleteAccountEmail = 2131886552;
			
			// aapt resource value: 0x7f1101d9
			public const int UserProfileDeleteAccountEmailSubject = 2131886553;
			
			// aapt resource value: 0x7f1101da
			public const int UserProfileDeleteAccountEmailText = 2131886554;
			
			// aapt resource value: 0x7f1101db
			public const int UserProfileDeleteAccountErrorAlertAction = 2131886555;
			
			// aapt resource value: 0x7f1101dc
			public const int UserProfileDeleteAccountErrorAlertMessage = 2131886556;
			
			// aapt resource value: 0x7f1101dd
			public const int UserProfileDeleteAccountErrorAlertTitle = 2131886557;
			
			// aapt resource value: 0x7f1101de
			public const int UserProfileNoSubscriptionButtonTitle = 2131886558;
			
			// aapt resource value: 0x7f1101df
			public const int UserProfileNoSubscriptionParagraph1 = 2131886559;
			
			// aapt resource value: 0x7f1101e0
			public const int UserProfileNoSubscriptionParagraph2 = 2131886560;
			
			// aapt resource value: 0x7f1101e1
			public const int UserProfileNoSubscriptionParagraph3 = 2131886561;
			
			// aapt resource value: 0x7f1101e2
			public const int UserProfileNoSubscriptionSubtitle1 = 2131886562;
			
			// aapt resource value: 0x7f1101e3
			public const int UserProfileNoSubscriptionSubtitle2 = 2131886563;
			
			// aapt resource value: 0x7f1101e4
			public const int UserProfileNoSubscriptionSubtitle3 = 2131886564;
			
			// aapt resource value: 0x7f1101e5
			public const int UserProfileNoSubscriptionSubtitle4 = 2131886565;
			
			// aapt resource value: 0x7f1101e6
			public const int UserProfilePremiumSubscriptionParagraph1 = 2131886566;
			
			// aapt resource value: 0x7f1101e7
			public const int UserProfilePremiumSubscriptionParagraph2 = 2131886567;
			
			// aapt resource value: 0x7f1101e8
			public const int UserProfilePremiumSubscriptionSubtitle1 = 2131886568;
			
			// aapt resource value: 0x7f1101e9
			public const int UserProfileSubscriptionButtonTitle = 2131886569;
			
			// aapt resource value: 0x7f1101ea
			public const int UserProfileThermomixImage2OverlayTitle = 2131886570;
			
			// aapt resource value: 0x7f1101eb
			public const int UserProfileThermomixSubscriptionButton1Title = 2131886571;
			
			// aapt resource value: 0x7f1101ec
			public const int UserProfileThermomixSubscriptionButton2Title = 2131886572;
			
			// aapt resource value: 0x7f1101ed
			public const int UserProfileThermomixSubscriptionParagraph1 = 2131886573;
			
			// aapt resource value: 0x7f1101ee
			public const int UserProfileThermomixSubscriptionParagraph2 = 2131886574;
			
			// aapt resource value: 0x7f1101ef
			public const int UserProfileThermomixSubscriptionParagraph3 = 2131886575;
			
			// aapt resource value: 0x7f1101f0
			public const int UserProfileThermomixSubscriptionSubtitle1 = 2131886576;
			
			// aapt resource value: 0x7f1101f1
			public const int UserProfileThermomixSubscriptionSubtitle2 = 2131886577;
			
			// aapt resource value: 0x7f1101f2
			public const int UserProfileThermomixSubscriptionSubtitle3 = 2131886578;
			
			// aapt resource value: 0x7f1101f3
			public const int UserProfileViewLoggedInAsText = 2131886579;
			
			// aapt resource value: 0x7f1101f4
			public const int UserProfileViewLogoutButtonTitle = 2131886580;
			
			// aapt resource value: 0x7f1101f5
			public const int UserProfileViewPerfectComplementText = 2131886581;
			
			// aapt resource value: 0x7f1101f6
			public const int UserProfileViewUserDoesNotHaveActiveSubscription = 2131886582;
			
			// aapt resource value: 0x7f1101f7
			public const int UserProfileViewUserHasActiveSubscription = 2131886583;
			
			// aapt resource value: 0x7f1101f8
			public const int UserProfileViewWelcomeText = 2131886584;
			
			// aapt resource value: 0x7f1102be
			public const int visitor_profile_retriever_fetching = 2131886782;
			
			// aapt resource value: 0x7f1102bf
			public const int webview_dispatcher_debug_mps_update = 2131886783;
			
			// aapt resource value: 0x7f1102c0
			public const int webview_dispatcher_error_creating_webview = 2131886784;
			
			// aapt resource value: 0x7f1102c1
			public const int webview_dispatcher_error_loading_url = 2131886785;
			
			// aapt resource value: 0x7f1102c2
			public const int webview_dispatcher_error_remote_command_not_allowed = 2131886786;
			
			// aapt resource value: 0x7f1102c3
			public const int webview_dispatcher_error_render_process_gone = 2131886787;
			
			// aapt resource value: 0x7f1102c4
			public const int webview_dispatcher_rcvd_error = 2131886788;
			
			// aapt resource value: 0x7f1102c5
			public const int webview_dispatcher_rcvd_favicon_error = 2131886789;
			
			// aapt resource value: 0x7f1102c6
			public const int webview_dispatcher_rcvd_http_error = 2131886790;
			
			// aapt resource value: 0x7f1102c7
			public const int webview_dispatcher_rcvd_ssl_error = 2131886791;
			
			// aapt resource value: 0x7f1102c8
			public const int webview_dispatcher_rcvd_tag_error = 2131886792;
			
			// aapt resource value: 0x7f1102c9
			public const int webview_dispatcher_warn_override_url_loading = 2131886793;
			
			// aapt resource value: 0x7f1101f9
			public const int WhatsNewPopupConfirmButtonTitle = 2131886585;
			
			// aapt resource value: 0x7f1101fa
			public const int WhatsNewPopupDescription = 2131886586;
			
			// aapt resource value: 0x7f1101fb
			public const int WhatsNewPopupHeading = 2131886587;
			
			// aapt resource value: 0x7f1101fc
			public const int WhatsNewPopupTitle = 2131886588;
		}
	}
}
#pragma warning restore 1591
