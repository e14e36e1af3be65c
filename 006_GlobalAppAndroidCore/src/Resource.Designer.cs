#pragma warning disable 1591

namespace Global.AppAndroid.Core {
	
	
	public partial class Resource {
		
		public partial class Color {
			
			static Color() {
				abc_background_cache_hint_selector_material_dark = 2131361907;
				abc_background_cache_hint_selector_material_light = 2131361908;
				abc_color_highlight_material = 2131361909;
				abc_input_method_navigation_guard = 2131361809;
				abc_primary_text_disable_only_material_dark = 2131361910;
				abc_primary_text_disable_only_material_light = 2131361911;
				abc_primary_text_material_dark = 2131361912;
				abc_primary_text_material_light = 2131361913;
				abc_search_url_text = 2131361914;
				abc_search_url_text_normal = 2131361810;
				abc_search_url_text_pressed = 2131361811;
				abc_search_url_text_selected = 2131361812;
				abc_secondary_text_material_dark = 2131361915;
				abc_secondary_text_material_light = 2131361916;
				accent_material_dark = 2131361813;
				accent_material_light = 2131361814;
				assertiveColor = 2131361890;
				assertiveColorActive = 2131361891;
				background_floating_material_dark = 2131361815;
				background_floating_material_light = 2131361816;
				background_material_dark = 2131361817;
				background_material_light = 2131361818;
				borderColor = 2131361893;
				brandColor = 2131361876;
				bright_foreground_disabled_material_dark = 2131361819;
				bright_foreground_disabled_material_light = 2131361820;
				bright_foreground_inverse_material_dark = 2131361821;
				bright_foreground_inverse_material_light = 2131361822;
				bright_foreground_material_dark = 2131361823;
				bright_foreground_material_light = 2131361824;
				bulletHelpActive = 2131361903;
				burningEyes = 2131361897;
				button_material_dark = 2131361825;
				button_material_light = 2131361826;
				colorAccent = 2131361883;
				common_action_bar_splitter = 2131361800;
				common_google_signin_btn_text_dark = 2131361917;
				common_google_signin_btn_text_dark_default = 2131361801;
				common_google_signin_btn_text_dark_disabled = 2131361803;
				common_google_signin_btn_text_dark_focused = 2131361804;
				common_google_signin_btn_text_dark_pressed = 2131361802;
				common_google_signin_btn_text_light = 2131361918;
				common_google_signin_btn_text_light_default = 2131361805;
				common_google_signin_btn_text_light_disabled = 2131361807;
				common_google_signin_btn_text_light_focused = 2131361808;
				common_google_signin_btn_text_light_pressed = 2131361806;
				common_plus_signin_btn_text_dark = 2131361919;
				common_plus_signin_btn_text_dark_default = 2131361792;
				common_plus_signin_btn_text_dark_disabled = 2131361794;
				common_plus_signin_btn_text_dark_focused = 2131361795;
				common_plus_signin_btn_text_dark_pressed = 2131361793;
				common_plus_signin_btn_text_light = 2131361920;
				common_plus_signin_btn_text_light_default = 2131361796;
				common_plus_signin_btn_text_light_disabled = 2131361798;
				common_plus_signin_btn_text_light_focused = 2131361799;
				common_plus_signin_btn_text_light_pressed = 2131361797;
				darkGrey = 2131361894;
				design_fab_shadow_end_color = 2131361867;
				design_fab_shadow_mid_color = 2131361868;
				design_fab_shadow_start_color = 2131361869;
				design_fab_stroke_end_inner_color = 2131361870;
				design_fab_stroke_end_outer_color = 2131361871;
				design_fab_stroke_top_inner_color = 2131361872;
				design_fab_stroke_top_outer_color = 2131361873;
				design_snackbar_background_color = 2131361874;
				design_textinput_error_color = 2131361875;
				dim_foreground_disabled_material_dark = 2131361827;
				dim_foreground_disabled_material_light = 2131361828;
				dim_foreground_material_dark = 2131361829;
				dim_foreground_material_light = 2131361830;
				disabledAssertiveColor = 2131361889;
				drawerShadow = 2131361900;
				eigtheenyoImageBackground = 2131361905;
				oblavikSidemenu = 2131361901;
				oblavikSidemenuDivider = 2131361902;
				foreground_material_dark = 2131361831;
				foreground_material_light = 2131361832;
				green = 2131361884;
				grey = 2131361877;
				highlighted_text_material_dark = 2131361833;
				highlighted_text_material_light = 2131361834;
				hint_foreground_material_dark = 2131361835;
				hint_foreground_material_light = 2131361836;
				kindaYellow = 2131361896;
				lightGrey = 2131361880;
				listItemHighLight = 2131361888;
				liveColor = 2131361878;
				liveGreen = 2131361886;
				loginBottomContainer = 2131361904;
				materialFocus = 2131361882;
				material_blue_grey_800 = 2131361837;
				material_blue_grey_900 = 2131361838;
				material_blue_grey_950 = 2131361839;
				material_deep_teal_200 = 2131361840;
				material_deep_teal_500 = 2131361841;
				material_grey_100 = 2131361842;
				material_grey_300 = 2131361843;
				material_grey_50 = 2131361844;
				material_grey_600 = 2131361845;
				material_grey_800 = 2131361846;
				material_grey_850 = 2131361847;
				material_grey_900 = 2131361848;
				neutralColor = 2131361892;
				primary_dark_material_dark = 2131361849;
				primary_dark_material_light = 2131361850;
				primary_material_dark = 2131361851;
				primary_material_light = 2131361852;
				primary_text_default_material_dark = 2131361853;
				primary_text_default_material_light = 2131361854;
				primary_text_disabled_material_dark = 2131361855;
				primary_text_disabled_material_light = 2131361856;
				red = 2131361879;
				rippleEffect = 2131361898;
				rippleEffectNegative = 2131361899;
				ripple_material_dark = 2131361857;
				ripple_material_light = 2131361858;
				secondary_text_default_material_dark = 2131361859;
				secondary_text_default_material_light = 2131361860;
				secondary_text_disabled_material_dark = 2131361861;
				secondary_text_disabled_material_light = 2131361862;
				sidemenuItemGrey = 2131361887;
				splashBackground = 2131361906;
				switch_thumb_disabled_material_dark = 2131361863;
				switch_thumb_disabled_material_light = 2131361864;
				switch_thumb_material_dark = 2131361921;
				switch_thumb_material_light = 2131361922;
				switch_thumb_normal_material_dark = 2131361865;
				switch_thumb_normal_material_light = 2131361866;
				veryLightGrey = 2131361881;
				veryLightGreyActive = 2131361895;
				white = 2131361885;
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Dimension {
			
			// aapt resource value: 0x7f0c000c
			public static int abc_action_bar_content_inset_material = 2131427340;
			
			// aapt resource value: 0x7f0c0002
			public static int abc_action_bar_default_height_material = 2131427330;
			
			// aapt resource value: 0x7f0c000d
			public static int abc_action_bar_default_padding_end_material = 2131427341;
			
			// aapt resource value: 0x7f0c000e
			public static int abc_action_bar_default_padding_start_material = 2131427342;
			
			// aapt resource value: 0x7f0c0010
			public static int abc_action_bar_icon_vertical_padding_material = 2131427344;
			
			// aapt resource value: 0x7f0c0011
			public static int abc_action_bar_overflow_padding_end_material = 2131427345;
			
			// aapt resource value: 0x7f0c0012
			public static int abc_action_bar_overflow_padding_start_material = 2131427346;
			
			// aapt resource value: 0x7f0c0003
			public static int abc_action_bar_progress_bar_size = 2131427331;
			
			// aapt resource value: 0x7f0c0013
			public static int abc_action_bar_stacked_max_height = 2131427347;
			
			// aapt resource value: 0x7f0c0014
			public static int abc_action_bar_stacked_tab_max_width = 2131427348;
			
			// aapt resource value: 0x7f0c0015
			public static int abc_action_bar_subtitle_bottom_margin_material = 2131427349;
			
			// aapt resource value: 0x7f0c0016
			public static int abc_action_bar_subtitle_top_margin_material = 2131427350;
			
			// aapt resource value: 0x7f0c0017
			public static int abc_action_button_min_height_material = 2131427351;
			
			// aapt resource value: 0x7f0c0018
			public static int abc_action_button_min_width_material = 2131427352;
			
			// aapt resource value: 0x7f0c0019
			public static int abc_action_button_min_width_overflow_material = 2131427353;
			
			// aapt resource value: 0x7f0c0001
			public static int abc_alert_dialog_button_bar_height = 2131427329;
			
			// aapt resource value: 0x7f0c001a
			public static int abc_button_inset_horizontal_material = 2131427354;
			
			// aapt resource value: 0x7f0c001b
			public static int abc_button_inset_vertical_material = 2131427355;
			
			// aapt resource value: 0x7f0c001c
			public static int abc_button_padding_horizontal_material = 2131427356;
			
			// aapt resource value: 0x7f0c001d
			public static int abc_button_padding_vertical_material = 2131427357;
			
			// aapt resource value: 0x7f0c0006
			public static int abc_config_prefDialogWidth = 2131427334;
			
			// aapt resource value: 0x7f0c001e
			public static int abc_control_corner_material = 2131427358;
			
			// aapt resource value: 0x7f0c001f
			public static int abc_control_inset_material = 2131427359;
			
			// aapt resource value: 0x7f0c0020
			public static int abc_control_padding_material = 2131427360;
			
			// aapt resource value: 0x7f0c0021
			public static int abc_dialog_list_padding_vertical_material = 2131427361;
			
			// aapt resource value: 0x7f0c0022
			public static int abc_dialog_min_width_major = 2131427362;
			
			// aapt resource value: 0x7f0c0023
			public static int abc_dialog_min_width_minor = 2131427363;
			
			// aapt resource value: 0x7f0c0024
			public static int abc_dialog_padding_material = 2131427364;
			
			// aapt resource value: 0x7f0c0025
			public static int abc_dialog_padding_top_material = 2131427365;
			
			// aapt resource value: 0x7f0c0026
			public static int abc_disabled_alpha_material_dark = 2131427366;
			
			// aapt resource value: 0x7f0c0027
			public static int abc_disabled_alpha_material_light = 2131427367;
			
			// aapt resource value: 0x7f0c0028
			public static int abc_dropdownitem_icon_width = 2131427368;
			
			// aapt resource value: 0x7f0c0029
			public static int abc_dropdownitem_text_padding_left = 2131427369;
			
			// aapt resource value: 0x7f0c002a
			public static int abc_dropdownitem_text_padding_right = 2131427370;
			
			// aapt resource value: 0x7f0c002b
			public static int abc_edit_text_inset_bottom_material = 2131427371;
			
			// aapt resource value: 0x7f0c002c
			public static int abc_edit_text_inset_horizontal_material = 2131427372;
			
			// aapt resource value: 0x7f0c002d
			public static int abc_edit_text_inset_top_material = 2131427373;
			
			// aapt resource value: 0x7f0c002e
			public static int abc_floating_window_z = 2131427374;
			
			// aapt resource value: 0x7f0c002f
			public static int abc_list_item_padding_horizontal_material = 2131427375;
			
			// aapt resource value: 0x7f0c0030
			public static int abc_panel_menu_list_width = 2131427376;
			
			// aapt resource value: 0x7f0c0031
			public static int abc_search_view_preferred_width = 2131427377;
			
			// aapt resource value: 0x7f0c0007
			public static int abc_search_view_text_min_width = 2131427335;
			
			// aapt resource value: 0x7f0c000f
			public static int abc_switch_padding = 2131427343;
			
			// aapt resource value: 0x7f0c0032
			public static int abc_text_size_body_1_material = 2131427378;
			
			// aapt resource value: 0x7f0c0033
			public static int abc_text_size_body_2_material = 2131427379;
			
			// aapt resource value: 0x7f0c0034
			public static int abc_text_size_button_material = 2131427380;
			
			// aapt resource value: 0x7f0c0035
			public static int abc_text_size_caption_material = 2131427381;
			
			// aapt resource value: 0x7f0c0036
			public static int abc_text_size_display_1_material = 2131427382;
			
			// aapt resource value: 0x7f0c0037
			public static int abc_text_size_display_2_material = 2131427383;
			
			// aapt resource value: 0x7f0c0038
			public static int abc_text_size_display_3_material = 2131427384;
			
			// aapt resource value: 0x7f0c0039
			public static int abc_text_size_display_4_material = 2131427385;
			
			// aapt resource value: 0x7f0c003a
			public static int abc_text_size_headline_material = 2131427386;
			
			// aapt resource value: 0x7f0c003b
			public static int abc_text_size_large_material = 2131427387;
			
			// aapt resource value: 0x7f0c003c
			public static int abc_text_size_medium_material = 2131427388;
			
			// aapt resource value: 0x7f0c003d
			public static int abc_text_size_menu_material = 2131427389;
			
			// aapt resource value: 0x7f0c003e
			public static int abc_text_size_small_material = 2131427390;
			
			// aapt resource value: 0x7f0c003f
			public static int abc_text_size_subhead_material = 2131427391;
			
			// aapt resource value: 0x7f0c0004
			public static int abc_text_size_subtitle_material_toolbar = 2131427332;
			
			// aapt resource value: 0x7f0c0040
			public static int abc_text_size_title_material = 2131427392;
			
			// aapt resource value: 0x7f0c0005
			public static int abc_text_size_title_material_toolbar = 2131427333;
			
			// aapt resource value: 0x7f0c0077
			public static int action_bar_content_inset_material = 2131427447;
			
			// aapt resource value: 0x7f0c0075
			public static int action_bar_default_height_material = 2131427445;
			
			// aapt resource value: 0x7f0c0076
			public static int action_bar_default_padding_material = 2131427446;
			
			// aapt resource value: 0x7f0c007f
			public static int action_bar_elevation_material = 2131427455;
			
			// aapt resource value: 0x7f0c0078
			public static int action_bar_icon_vertical_padding_material = 2131427448;
			
			// aapt resource value: 0x7f0c007c
			public static int action_bar_navigation_padding_start_material = 2131427452;
			
			// aapt resource value: 0x7f0c007e
			public static int action_bar_overflow_padding_end_material = 2131427454;
			
			// aapt resource value: 0x7f0c007d
			public static int action_bar_overflow_padding_start_material = 2131427453;
			
			// aapt resource value: 0x7f0c007a
			public static int action_bar_subtitle_bottom_margin_material = 2131427450;
			
			// aapt resource value: 0x7f0c0079
			public static int action_bar_subtitle_top_margin_material = 2131427449;
			
			// aapt resource value: 0x7f0c0082
			public static int action_button_min_height_material = 2131427458;
			
			// aapt resource value: 0x7f0c0081
			public static int action_button_min_width_material = 2131427457;
			
			// aapt resource value: 0x7f0c0080
			public static int action_button_min_width_overflow_material = 2131427456;
			
			// aapt resource value: 0x7f0c0099
			public static int button_elevation_material = 2131427481;
			
			// aapt resource value: 0x7f0c009c
			public static int button_inset_horizontal_material = 2131427484;
			
			// aapt resource value: 0x7f0c009b
			public static int button_inset_vertical_material = 2131427483;
			
			// aapt resource value: 0x7f0c009e
			public static int button_padding_horizontal_material = 2131427486;
			
			// aapt resource value: 0x7f0c009d
			public static int button_padding_vertical_material = 2131427485;
			
			// aapt resource value: 0x7f0c009a
			public static int button_pressed_z_material = 2131427482;
			
			// aapt resource value: 0x7f0c00a1
			public static int control_corner_material = 2131427489;
			
			// aapt resource value: 0x7f0c009f
			public static int control_inset_material = 2131427487;
			
			// aapt resource value: 0x7f0c00a0
			public static int control_padding_material = 2131427488;
			
			// aapt resource value: 0x7f0c0051
			public static int design_appbar_elevation = 2131427409;
			
			// aapt resource value: 0x7f0c0052
			public static int design_fab_border_width = 2131427410;
			
			// aapt resource value: 0x7f0c0053
			public static int design_fab_content_size = 2131427411;
			
			// aapt resource value: 0x7f0c0054
			public static int design_fab_elevation = 2131427412;
			
			// aapt resource value: 0x7f0c0055
			public static int design_fab_size_mini = 2131427413;
			
			// aapt resource value: 0x7f0c0056
			public static int design_fab_size_normal = 2131427414;
			
			// aapt resource value: 0x7f0c0057
			public static int design_fab_translation_z_pressed = 2131427415;
			
			// aapt resource value: 0x7f0c0058
			public static int design_navigation_elevation = 2131427416;
			
			// aapt resource value: 0x7f0c0059
			public static int design_navigation_icon_padding = 2131427417;
			
			// aapt resource value: 0x7f0c005a
			public static int design_navigation_icon_size = 2131427418;
			
			// aapt resource value: 0x7f0c005b
			public static int design_navigation_max_width = 2131427419;
			
			// aapt resource value: 0x7f0c005c
			public static int design_navigation_padding_bottom = 2131427420;
			
			// aapt resource value: 0x7f0c0050
			public static int design_navigation_padding_top_default = 2131427408;
			
			// aapt resource value: 0x7f0c005d
			public static int design_navigation_separator_vertical_padding = 2131427421;
			
			// aapt resource value: 0x7f0c0049
			public static int design_snackbar_action_inline_max_width = 2131427401;
			
			// aapt resource value: 0x7f0c004a
			public static int design_snackbar_background_corner_radius = 2131427402;
			
			// aapt resource value: 0x7f0c005e
			public static int design_snackbar_elevation = 2131427422;
			
			// aapt resource value: 0x7f0c004b
			public static int design_snackbar_extra_spacing_horizontal = 2131427403;
			
			// aapt resource value: 0x7f0c004c
			public static int design_snackbar_max_width = 2131427404;
			
			// aapt resource value: 0x7f0c004d
			public static int design_snackbar_min_width = 2131427405;
			
			// aapt resource value: 0x7f0c005f
			public static int design_snackbar_padding_horizontal = 2131427423;
			
			// aapt resource value: 0x7f0c0060
			public static int design_snackbar_padding_vertical = 2131427424;
			
			// aapt resource value: 0x7f0c004e
			public static int design_snackbar_padding_vertical_2lines = 2131427406;
			
			// aapt resource value: 0x7f0c0061
			public static int design_snackbar_text_size = 2131427425;
			
			// aapt resource value: 0x7f0c0062
			public static int design_tab_max_width = 2131427426;
			
			// aapt resource value: 0x7f0c004f
			public static int design_tab_min_width = 2131427407;
			
			// aapt resource value: 0x7f0c0008
			public static int dialog_fixed_height_major = 2131427336;
			
			// aapt resource value: 0x7f0c0009
			public static int dialog_fixed_height_minor = 2131427337;
			
			// aapt resource value: 0x7f0c000a
			public static int dialog_fixed_width_major = 2131427338;
			
			// aapt resource value: 0x7f0c000b
			public static int dialog_fixed_width_minor = 2131427339;
			
			// aapt resource value: 0x7f0c00a7
			public static int dialog_list_padding_vertical_material = 2131427495;
			
			// aapt resource value: 0x7f0c00a5
			public static int dialog_padding_material = 2131427493;
			
			// aapt resource value: 0x7f0c00a6
			public static int dialog_padding_top_material = 2131427494;
			
			// aapt resource value: 0x7f0c0041
			public static int disabled_alpha_material_dark = 2131427393;
			
			// aapt resource value: 0x7f0c0042
			public static int disabled_alpha_material_light = 2131427394;
			
			// aapt resource value: 0x7f0c00a4
			public static int edit_text_inset_bottom_material = 2131427492;
			
			// aapt resource value: 0x7f0c00a2
			public static int edit_text_inset_horizontal_material = 2131427490;
			
			// aapt resource value: 0x7f0c00a3
			public static int edit_text_inset_top_material = 2131427491;
			
			// aapt resource value: 0x7f0c0098
			public static int floating_window_margin_bottom = 2131427480;
			
			// aapt resource value: 0x7f0c0095
			public static int floating_window_margin_left = 2131427477;
			
			// aapt resource value: 0x7f0c0097
			public static int floating_window_margin_right = 2131427479;
			
			// aapt resource value: 0x7f0c0096
			public static int floating_window_margin_top = 2131427478;
			
			// aapt resource value: 0x7f0c0094
			public static int floating_window_z = 2131427476;
			
			// aapt resource value: 0x7f0c0043
			public static int highlight_alpha_material_colored = 2131427395;
			
			// aapt resource value: 0x7f0c0044
			public static int highlight_alpha_material_dark = 2131427396;
			
			// aapt resource value: 0x7f0c0045
			public static int highlight_alpha_material_light = 2131427397;
			
			// aapt resource value: 0x7f0c0000
			public static int item_touch_helper_max_drag_scroll_per_frame = 2131427328;
			
			// aapt resource value: 0x7f0c007b
			public static int list_item_padding_horizontal_material = 2131427451;
			
			// aapt resource value: 0x7f0c0046
			public static int notification_large_icon_height = 2131427398;
			
			// aapt resource value: 0x7f0c0047
			public static int notification_large_icon_width = 2131427399;
			
			// aapt resource value: 0x7f0c0048
			public static int notification_subtext_size = 2131427400;
			
			// aapt resource value: 0x7f0c0073
			public static int preference_breadcrumbs_padding_end_material = 2131427443;
			
			// aapt resource value: 0x7f0c0072
			public static int preference_breadcrumbs_padding_start_material = 2131427442;
			
			// aapt resource value: 0x7f0c0071
			public static int preference_fragment_padding_side_material = 2131427441;
			
			// aapt resource value: 0x7f0c0074
			public static int preference_screen_header_padding_side_material = 2131427444;
			
			// aapt resource value: 0x7f0c006e
			public static int preference_screen_header_vertical_padding_material = 2131427438;
			
			// aapt resource value: 0x7f0c006f
			public static int preference_screen_side_margin_material = 2131427439;
			
			// aapt resource value: 0x7f0c0070
			public static int preference_screen_side_margin_negative_material = 2131427440;
			
			// aapt resource value: 0x7f0c006c
			public static int spacing_l = 2131427436;
			
			// aapt resource value: 0x7f0c006b
			public static int spacing_m = 2131427435;
			
			// aapt resource value: 0x7f0c006a
			public static int spacing_s = 2131427434;
			
			// aapt resource value: 0x7f0c006d
			public static int spacing_xl = 2131427437;
			
			// aapt resource value: 0x7f0c0069
			public static int spacing_xs = 2131427433;
			
			// aapt resource value: 0x7f0c008e
			public static int text_size_body_1_material = 2131427470;
			
			// aapt resource value: 0x7f0c008d
			public static int text_size_body_2_material = 2131427469;
			
			// aapt resource value: 0x7f0c0090
			public static int text_size_button_material = 2131427472;
			
			// aapt resource value: 0x7f0c008f
			public static int text_size_caption_material = 2131427471;
			
			// aapt resource value: 0x7f0c0086
			public static int text_size_display_1_material = 2131427462;
			
			// aapt resource value: 0x7f0c0085
			public static int text_size_display_2_material = 2131427461;
			
			// aapt resource value: 0x7f0c0084
			public static int text_size_display_3_material = 2131427460;
			
			// aapt resource value: 0x7f0c0083
			public static int text_size_display_4_material = 2131427459;
			
			// aapt resource value: 0x7f0c0087
			public static int text_size_headline_material = 2131427463;
			
			// aapt resource value: 0x7f0c0091
			public static int text_size_large_material = 2131427473;
			
			// aapt resource value: 0x7f0c0092
			public static int text_size_medium_material = 2131427474;
			
			// aapt resource value: 0x7f0c008c
			public static int text_size_menu_material = 2131427468;
			
			// aapt resource value: 0x7f0c0093
			public static int text_size_small_material = 2131427475;
			
			// aapt resource value: 0x7f0c0089
			public static int text_size_subhead_material = 2131427465;
			
			// aapt resource value: 0x7f0c008b
			public static int text_size_subtitle_material_toolbar = 2131427467;
			
			// aapt resource value: 0x7f0c0088
			public static int text_size_title_material = 2131427464;
			
			// aapt resource value: 0x7f0c008a
			public static int text_size_title_material_toolbar = 2131427466;
			
			// aapt resource value: 0x7f0c0066
			public static int textsize_l = 2131427430;
			
			// aapt resource value: 0x7f0c0065
			public static int textsize_m = 2131427429;
			
			// aapt resource value: 0x7f0c0064
			public static int textsize_s = 2131427428;
			
			// aapt resource value: 0x7f0c0067
			public static int textsize_xl = 2131427431;
			
			// aapt resource value: 0x7f0c0063
			public static int textsize_xs = 2131427427;
			
			// aapt resource value: 0x7f0c0068
			public static int textsize_xxl = 2131427432;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
	}
}
#pragma warning restore 1591
