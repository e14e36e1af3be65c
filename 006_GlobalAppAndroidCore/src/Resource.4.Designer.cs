#pragma warning disable 1591

namespace Global.AppAndroid.Core
{
	// The resource ids that this library's code reads, with the values of the app's resources
	// (Sport.AppAndroid.Evsavel.Fr.Resource), as Xamarin.Android gives a library the app's ids.
	public partial class Resource
	{
		public partial class Animation
		{
			public const int slide_in_right = 2130968576;
			public const int slide_out_left = 2130968577;
		}
		public partial class Animator
		{
			public const int slide_in_bottom = 2131034112;
			public const int slide_in_right = 2131034113;
			public const int slide_out_bottom = 2131034114;
			public const int slide_out_right = 2131034115;
			public const int stay = 2131034116;
		}
		public partial class Color
		{
			public static int abc_background_cache_hint_selector_material_dark;
			public static int abc_background_cache_hint_selector_material_light;
			public static int abc_color_highlight_material;
			public static int abc_input_method_navigation_guard;
			public static int abc_primary_text_disable_only_material_dark;
			public static int abc_primary_text_disable_only_material_light;
			public static int abc_primary_text_material_dark;
			public static int abc_primary_text_material_light;
			public static int abc_search_url_text;
			public static int abc_search_url_text_normal;
			public static int abc_search_url_text_pressed;
			public static int abc_search_url_text_selected;
			public static int abc_secondary_text_material_dark;
			public static int abc_secondary_text_material_light;
			public static int accent_material_dark;
			public static int accent_material_light;
			public static int assertiveColor;
			public static int assertiveColorActive;
			public static int background_floating_material_dark;
			public static int background_floating_material_light;
			public static int background_material_dark;
			public static int background_material_light;
			public static int borderColor;
			public static int brandColor;
			public static int bright_foreground_disabled_material_dark;
			public static int bright_foreground_disabled_material_light;
			public static int bright_foreground_inverse_material_dark;
			public static int bright_foreground_inverse_material_light;
			public static int bright_foreground_material_dark;
			public static int bright_foreground_material_light;
			public static int bulletHelpActive;
			public static int burningEyes;
			public static int button_material_dark;
			public static int button_material_light;
			public static int colorAccent;
			public static int common_action_bar_splitter;
			public static int common_google_signin_btn_text_dark;
			public static int common_google_signin_btn_text_dark_default;
			public static int common_google_signin_btn_text_dark_disabled;
			public static int common_google_signin_btn_text_dark_focused;
			public static int common_google_signin_btn_text_dark_pressed;
			public static int common_google_signin_btn_text_light;
			public static int common_google_signin_btn_text_light_default;
			public static int common_google_signin_btn_text_light_disabled;
			public static int common_google_signin_btn_text_light_focused;
			public static int common_google_signin_btn_text_light_pressed;
			public static int common_plus_signin_btn_text_dark;
			public static int common_plus_signin_btn_text_dark_default;
			public static int common_plus_signin_btn_text_dark_disabled;
			public static int common_plus_signin_btn_text_dark_focused;
			public static int common_plus_signin_btn_text_dark_pressed;
			public static int common_plus_signin_btn_text_light;
			public static int common_plus_signin_btn_text_light_default;
			public static int common_plus_signin_btn_text_light_disabled;
			public static int common_plus_signin_btn_text_light_focused;
			public static int common_plus_signin_btn_text_light_pressed;
			public static int darkGrey;
			public static int design_fab_shadow_end_color;
			public static int design_fab_shadow_mid_color;
			public static int design_fab_shadow_start_color;
			public static int design_fab_stroke_end_inner_color;
			public static int design_fab_stroke_end_outer_color;
			public static int design_fab_stroke_top_inner_color;
			public static int design_fab_stroke_top_outer_color;
			public static int design_snackbar_background_color;
			public static int design_textinput_error_color;
			public static int dim_foreground_disabled_material_dark;
			public static int dim_foreground_disabled_material_light;
			public static int dim_foreground_material_dark;
			public static int dim_foreground_material_light;
			public static int disabledAssertiveColor;
			public static int drawerShadow;
			public static int eigtheenyoImageBackground;
			public static int foreground_material_dark;
			public static int foreground_material_light;
			public static int green;
			public static int grey;
			public static int highlighted_text_material_dark;
			public static int highlighted_text_material_light;
			public static int hint_foreground_material_dark;
			public static int hint_foreground_material_light;
			public static int kindaYellow;
			public static int lightGrey;
			public static int listItemHighLight;
			public static int liveColor;
			public static int liveGreen;
			public static int loginBottomContainer;
			public static int materialFocus;
			public static int material_blue_grey_800;
			public static int material_blue_grey_900;
			public static int material_blue_grey_950;
			public static int material_deep_teal_200;
			public static int material_deep_teal_500;
			public static int material_grey_100;
			public static int material_grey_300;
			public static int material_grey_50;
			public static int material_grey_600;
			public static int material_grey_800;
			public static int material_grey_850;
			public static int material_grey_900;
			public static int neutralColor;
			public static int oblavikSidemenu;
			public static int oblavikSidemenuDivider;
			public static int primary_dark_material_dark;
			public static int primary_dark_material_light;
			public static int primary_material_dark;
			public static int primary_material_light;
			public static int primary_text_default_material_dark;
			public static int primary_text_default_material_light;
			public static int primary_text_disabled_material_dark;
			public static int primary_text_disabled_material_light;
			public static int red;
			public static int rippleEffect;
			public static int rippleEffectNegative;
			public static int ripple_material_dark;
			public static int ripple_material_light;
			public static int secondary_text_default_material_dark;
			public static int secondary_text_default_material_light;
			public static int secondary_text_disabled_material_dark;
			public static int secondary_text_disabled_material_light;
			public static int sidemenuItemGrey;
			public static int splashBackground;
			public static int switch_thumb_disabled_material_dark;
			public static int switch_thumb_disabled_material_light;
			public static int switch_thumb_material_dark;
			public static int switch_thumb_material_light;
			public static int switch_thumb_normal_material_dark;
			public static int switch_thumb_normal_material_light;
			public static int veryLightGrey;
			public static int veryLightGreyActive;
			public static int white;
		}
		public partial class Id
		{
			public const int global_account_container_footer = 2131493001;
			public const int global_account_rejected_close_image = 2131493194;
			public const int global_account_validated_close_image = 2131493198;
			public const int global_bank_bic_text = 2131493258;
			public const int global_bank_iban_text = 2131493263;
			public const int global_bank_iban_text_mask = 2131493261;
			public const int global_bank_name_text = 2131493256;
			public const int global_congratulation_container_footer = 2131493056;
			public const int global_contact_message = 2131493287;
			public const int global_contact_phone_number = 2131493291;
			public const int global_contact_scrollview = 2131493278;
			public const int global_contact_subtitle_email = 2131493289;
			public const int global_contactus_fragment_contact = 2131493293;
			public const int global_contactus_fragment_login = 2131493219;
			public const int global_container = 2131493223;
			public const int global_container_header = 2131493222;
			public const int global_country_list = 2131493254;
			public const int global_document_senddoc_step1label = 2131493083;
			public const int global_documents_container_footer = 2131493101;
			public const int global_limits_container_footer = 2131493187;
			public const int global_login_container_footer = 2131493220;
			public const int global_mailbox_container_footer = 2131493311;
			public const int mailbox_messagelist = 2131493308;
			public const int mailbox_messagelistitem_canceldelete_btn = 2131493313;
			public const int global_main_layout = 2131493221;
			public const int global_other_container_footer = 2131493321;
			public const int global_promotions_container_footer = 2131493330;
			public const int global_promotions_list_item_title = 2131493325;
			public const int global_recap_comlimits_daily = 2131493238;
			public const int global_recap_comlimits_monthly = 2131493240;
			public const int global_recap_comlimits_weekly = 2131493239;
			public const int global_recap_container = 2131493233;
			public const int global_regulation_container_footer = 2131493265;
			public const int global_regulation_scrollview = 2131493250;
			public const int global_sidemenu_contact_container_footer = 2131493294;
			public const int global_sidemenu_language_container_footer = 2131493304;
			public const int global_sidemenu_promotions_list = 2131493329;
			public const int sidemenulist = 2131493306;
			public const int global_tooltip = 2131493334;
			public const int global_tooltip_textview = 2131493335;
			public const int global_transactionListView = 2131493017;
			public const int global_transaction_filter_list = 2131493016;
			public const int global_transactions_container_footer = 2131493018;
			public const int register_progressBar = 2131493371;
			public const int register_webview = 2131493370;
			public const int global_documents_send_container_footer = 2131493116;
			public const int global_documents_send_help_close_image = 2131493109;
			public const int global_documents_send_help_viewPager = 2131493106;
			public const int global_documents_send_help_viewPagerIndicator = 2131493108;
			public const int global_documents_sending_completed_frame = 2131493121;
			public const int global_documents_sending_pending_frame = 2131493117;
			public const int global_documents_validate_picture_image = 2131493129;
			public const int global_forgotten_password_container_footer = 2131493150;
			public const int snackbar_action = 2131493004;
			public const int snackbar_text = 2131493003;
		}
		public partial class Layout
		{
			public const int accountfragment = 2130903064;
			public const int global_account_transaction_filteritem = 2130903078;
			public const int global_account_transactionitem_layout = 2130903079;
			public const int global_account_transactions = 2130903080;
			public const int global_admin_layout = 2130903082;
			public const int global_change_password_layout = 2130903083;
			public const int global_congratulation_layout = 2130903084;
			public const int global_contactus_fragment = 2130903085;
			public const int global_country_layout = 2130903086;
			public const int global_documents_layout = 2130903095;
			public const int global_documents_send_help_bank_layout = 2130903097;
			public const int global_documents_send_help_bill_layout = 2130903098;
			public const int global_documents_send_help_credit_card_layout = 2130903099;
			public const int global_documents_send_help_id_passport_layout = 2130903100;
			public const int global_documents_send_help_invoice_layout = 2130903101;
			public const int global_footer_layout = 2130903111;
			public const int global_header_layout = 2130903118;
			public const int global_limits_layout = 2130903120;
			public const int global_login_account_pending = 2130903121;
			public const int global_login_account_rejected = 2130903122;
			public const int global_login_account_validated = 2130903123;
			public const int global_login_fragment = 2130903125;
			public const int global_main_layout = 2130903126;
			public const int global_migration_pt_login = 2130903127;
			public const int global_reality_check_layout = 2130903129;
			public const int global_recap = 2130903130;
			public const int global_recap_activationcode = 2130903131;
			public const int global_recap_arjelmessage = 2130903132;
			public const int global_recap_comlimits = 2130903135;
			public const int global_recap_contractacceptance = 2130903136;
			public const int global_recap_datavalidation = 2130903137;
			public const int global_recap_patronymicname = 2130903139;
			public const int global_recap_termsandconditions = 2130903140;
			public const int global_regulation_layout = 2130903141;
			public const int global_restricted = 2130903142;
			public const int global_sidemenu_contact_layout = 2130903146;
			public const int global_sidemenu_item = 2130903149;
			public const int global_sidemenu_languages_layout = 2130903151;
			public const int global_sidemenu_layout = 2130903152;
			public const int global_sidemenu_mailbox_layout = 2130903153;
			public const int global_sidemenu_mailbox_list_item_layout = 2130903155;
			public const int global_sidemenu_mailbox_unread_list_item_layout = 2130903156;
			public const int global_sidemenu_more_products_item = 2130903157;
			public const int global_sidemenu_other_layout = 2130903159;
			public const int global_sidemenu_promotion_item_layout = 2130903162;
			public const int global_sidemenu_promotions_layout = 2130903163;
			public const int global_ticket = 2130903166;
			public const int global_tooltip = 2130903167;
			public const int global_version_layout = 2130903168;
			public const int global_withdraw_check_layout = 2130903169;
			public const int registerfragment = 2130903183;
			public const int global_document_information = 2130903092;
			public const int global_documents_send_help_layout = 2130903102;
			public const int global_documents_send_layout = 2130903103;
			public const int global_documents_sending_layout = 2130903104;
			public const int global_documents_validate_picture_layout = 2130903106;
			public const int global_forgottenpassword_fragment = 2130903115;
		}
		public partial class String
		{
			public const int AppsFlyerKey = 2131230802;
			public const int FenbeTixPushAppId = 2131230798;
			public const int FenbeTixPushToken = 2131230799;
			public const int GcmSenderId = 2131230801;
			public const int updateManagementIdentity = 2131230785;
		}
		public partial class Styleable
		{
			public static int[] Switchtemplateview = new int[] { 2130771968 };
			public const int Switchtemplateview_templates = 0;
		}
	}
}
