#pragma warning disable 1591

namespace Global.AppAndroid.Core
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public static int abc_ab_share_pack_mtrl_alpha = 2130837504;
			
			// aapt resource value: 0x7f020001
			public static int abc_action_bar_item_background_material = 2130837505;
			
			// aapt resource value: 0x7f020002
			public static int abc_btn_borderless_material = 2130837506;
			
			// aapt resource value: 0x7f020003
			public static int abc_btn_check_material = 2130837507;
			
			// aapt resource value: 0x7f020004
			public static int abc_btn_check_to_on_mtrl_000 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public static int abc_btn_check_to_on_mtrl_015 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public static int abc_btn_colored_material = 2130837510;
			
			// aapt resource value: 0x7f020007
			public static int abc_btn_default_mtrl_shape = 2130837511;
			
			// aapt resource value: 0x7f020008
			public static int abc_btn_radio_material = 2130837512;
			
			// aapt resource value: 0x7f020009
			public static int abc_btn_radio_to_on_mtrl_000 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public static int abc_btn_radio_to_on_mtrl_015 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public static int abc_btn_rating_star_off_mtrl_alpha = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public static int abc_btn_rating_star_on_mtrl_alpha = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public static int abc_btn_switch_to_on_mtrl_00001 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public static int abc_btn_switch_to_on_mtrl_00012 = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public static int abc_cab_background_internal_bg = 2130837519;
			
			// aapt resource value: 0x7f020010
			public static int abc_cab_background_top_material = 2130837520;
			
			// aapt resource value: 0x7f020011
			public static int abc_cab_background_top_mtrl_alpha = 2130837521;
			
			// aapt resource value: 0x7f020012
			public static int abc_control_background_material = 2130837522;
			
			// aapt resource value: 0x7f020013
			public static int abc_dialog_material_background_dark = 2130837523;
			
			// aapt resource value: 0x7f020014
			public static int abc_dialog_material_background_light = 2130837524;
			
			// aapt resource value: 0x7f020015
			public static int abc_edit_text_material = 2130837525;
			
			// aapt resource value: 0x7f020016
			public static int abc_ic_ab_back_mtrl_am_alpha = 2130837526;
			
			// aapt resource value: 0x7f020017
			public static int abc_ic_clear_mtrl_alpha = 2130837527;
			
			// aapt resource value: 0x7f020018
			public static int abc_ic_commit_search_api_mtrl_alpha = 2130837528;
			
			// aapt resource value: 0x7f020019
			public static int abc_ic_go_search_api_mtrl_alpha = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public static int abc_ic_menu_copy_mtrl_am_alpha = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public static int abc_ic_menu_cut_mtrl_alpha = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public static int abc_ic_menu_moreoverflow_mtrl_alpha = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public static int abc_ic_menu_paste_mtrl_am_alpha = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public static int abc_ic_menu_selectall_mtrl_alpha = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public static int abc_ic_menu_share_mtrl_alpha = 2130837535;
			
			// aapt resource value: 0x7f020020
			public static int abc_ic_search_api_mtrl_alpha = 2130837536;
			
			// aapt resource value: 0x7f020021
			public static int abc_ic_voice_search_api_mtrl_alpha = 2130837537;
			
			// aapt resource value: 0x7f020022
			public static int abc_item_background_holo_dark = 2130837538;
			
			// aapt resource value: 0x7f020023
			public static int abc_item_background_holo_light = 2130837539;
			
			// aapt resource value: 0x7f020024
			public static int abc_list_divider_mtrl_alpha = 2130837540;
			
			// aapt resource value: 0x7f020025
			public static int abc_list_focused_holo = 2130837541;
			
			// aapt resource value: 0x7f020026
			public static int abc_list_longpressed_holo = 2130837542;
			
			// aapt resource value: 0x7f020027
			public static int abc_list_pressed_holo_dark = 2130837543;
			
			// aapt resource value: 0x7f020028
			public static int abc_list_pressed_holo_light = 2130837544;
			
			// aapt resource value: 0x7f020029
			public static int abc_list_selector_background_transition_holo_dark = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public static int abc_list_selector_background_transition_holo_light = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public static int abc_list_selector_disabled_holo_dark = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public static int abc_list_selector_disabled_holo_light = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public static int abc_list_selector_holo_dark = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public static int abc_list_selector_holo_light = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public static int abc_menu_hardkey_panel_mtrl_mult = 2130837551;
			
			// aapt resource value: 0x7f020030
			public static int abc_popup_background_mtrl_mult = 2130837552;
			
			// aapt resource value: 0x7f020031
			public static int abc_ratingbar_full_material = 2130837553;
			
			// aapt resource value: 0x7f020032
			public static int abc_spinner_mtrl_am_alpha = 2130837554;
			
			// aapt resource value: 0x7f020033
			public static int abc_spinner_textfield_background_material = 2130837555;
			
			// aapt resource value: 0x7f020034
			public static int abc_switch_thumb_material = 2130837556;
			
			// aapt resource value: 0x7f020035
			public static int abc_switch_track_mtrl_alpha = 2130837557;
			
			// aapt resource value: 0x7f020036
			public static int abc_tab_indicator_material = 2130837558;
			
			// aapt resource value: 0x7f020037
			public static int abc_tab_indicator_mtrl_alpha = 2130837559;
			
			// aapt resource value: 0x7f020038
			public static int abc_text_cursor_material = 2130837560;
			
			// aapt resource value: 0x7f020039
			public static int abc_textfield_activated_mtrl_alpha = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public static int abc_textfield_default_mtrl_alpha = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public static int abc_textfield_search_activated_mtrl_alpha = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public static int abc_textfield_search_default_mtrl_alpha = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public static int abc_textfield_search_material = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public static int actionbar_background = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public static int app_icon = 2130837567;
			
			// aapt resource value: 0x7f020040
			public static int apptheme_progress_bg_holo_light = 2130837568;
			
			// aapt resource value: 0x7f020041
			public static int apptheme_progress_horizontal_holo_light = 2130837569;
			
			// aapt resource value: 0x7f020042
			public static int apptheme_progress_indeterminate_horizontal_holo_light = 2130837570;
			
			// aapt resource value: 0x7f020043
			public static int apptheme_progress_primary_holo_light = 2130837571;
			
			// aapt resource value: 0x7f020044
			public static int apptheme_progress_secondary_holo_light = 2130837572;
			
			// aapt resource value: 0x7f020045
			public static int apptheme_progressbar_indeterminate_holo1 = 2130837573;
			
			// aapt resource value: 0x7f020046
			public static int apptheme_progressbar_indeterminate_holo2 = 2130837574;
			
			// aapt resource value: 0x7f020047
			public static int apptheme_progressbar_indeterminate_holo3 = 2130837575;
			
			// aapt resource value: 0x7f020048
			public static int apptheme_progressbar_indeterminate_holo4 = 2130837576;
			
			// aapt resource value: 0x7f020049
			public static int apptheme_progressbar_indeterminate_holo5 = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public static int apptheme_progressbar_indeterminate_holo6 = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public static int apptheme_progressbar_indeterminate_holo7 = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public static int apptheme_progressbar_indeterminate_holo8 = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public static int arrow_dropdown = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public static int avatar_account = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public static int back_btn = 2130837583;
			
			// aapt resource value: 0x7f020050
			public static int bg_input = 2130837584;
			
			// aapt resource value: 0x7f020051
			public static int bg_input_selected = 2130837585;
			
			// aapt resource value: 0x7f020052
			public static int bg_input_unselected = 2130837586;
			
			// aapt resource value: 0x7f020053
			public static int bgcolor_state_list_negative_btn = 2130837587;
			
			// aapt resource value: 0x7f020054
			public static int bgcolor_state_list_primary_btn = 2130837588;
			
			// aapt resource value: 0x7f020055
			public static int btn_negative_mtrl_shape = 2130837589;
			
			// aapt resource value: 0x7f020056
			public static int btn_primary_mtrl_shape = 2130837590;
			
			// aapt resource value: 0x7f020057
			public static int button_background = 2130837591;
			
			// aapt resource value: 0x7f020058
			public static int button_light_background = 2130837592;
			
			// aapt resource value: 0x7f020059
			public static int choice_selected = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public static int choice_unselected = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public static int close_btn = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public static int color_cursor = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public static int color_state_list_negative_btn = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public static int color_state_list_primary_btn = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public static int common_full_open_on_phone = 2130837599;
			
			// aapt resource value: 0x7f020060
			public static int common_google_signin_btn_icon_dark = 2130837600;
			
			// aapt resource value: 0x7f020061
			public static int common_google_signin_btn_icon_dark_disabled = 2130837601;
			
			// aapt resource value: 0x7f020062
			public static int common_google_signin_btn_icon_dark_focused = 2130837602;
			
			// aapt resource value: 0x7f020063
			public static int common_google_signin_btn_icon_dark_normal = 2130837603;
			
			// aapt resource value: 0x7f020064
			public static int common_google_signin_btn_icon_dark_pressed = 2130837604;
			
			// aapt resource value: 0x7f020065
			public static int common_google_signin_btn_icon_light = 2130837605;
			
			// aapt resource value: 0x7f020066
			public static int common_google_signin_btn_icon_light_disabled = 2130837606;
			
			// aapt resource value: 0x7f020067
			public static int common_google_signin_btn_icon_light_focused = 2130837607;
			
			// aapt resource value: 0x7f020068
			public static int common_google_signin_btn_icon_light_normal = 2130837608;
			
			// aapt resource value: 0x7f020069
			public static int common_google_signin_btn_icon_light_pressed = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public static int common_google_signin_btn_text_dark = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public static int common_google_signin_btn_text_dark_disabled = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public static int common_google_signin_btn_text_dark_focused = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public static int common_google_signin_btn_text_dark_normal = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public static int common_google_signin_btn_text_dark_pressed = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public static int common_google_signin_btn_text_light = 2130837615;
			
			// aapt resource value: 0x7f020070
			public static int common_google_signin_btn_text_light_disabled = 2130837616;
			
			// aapt resource value: 0x7f020071
			public static int common_google_signin_btn_text_light_focused = 2130837617;
			
			// aapt resource value: 0x7f020072
			public static int common_google_signin_btn_text_light_normal = 2130837618;
			
			// aapt resource value: 0x7f020073
			public static int common_google_signin_btn_text_light_pressed = 2130837619;
			
			// aapt resource value: 0x7f020074
			public static int common_ic_googleplayservices = 2130837620;
			
			// aapt resource value: 0x7f020075
			public static int common_plus_signin_btn_icon_dark = 2130837621;
			
			// aapt resource value: 0x7f020076
			public static int common_plus_signin_btn_icon_dark_disabled = 2130837622;
			
			// aapt resource value: 0x7f020077
			public static int common_plus_signin_btn_icon_dark_focused = 2130837623;
			
			// aapt resource value: 0x7f020078
			public static int common_plus_signin_btn_icon_dark_normal = 2130837624;
			
			// aapt resource value: 0x7f020079
			public static int common_plus_signin_btn_icon_dark_pressed = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public static int common_plus_signin_btn_icon_light = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public static int common_plus_signin_btn_icon_light_disabled = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public static int common_plus_signin_btn_icon_light_focused = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public static int common_plus_signin_btn_icon_light_normal = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public static int common_plus_signin_btn_icon_light_pressed = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public static int common_plus_signin_btn_text_dark = 2130837631;
			
			// aapt resource value: 0x7f020080
			public static int common_plus_signin_btn_text_dark_disabled = 2130837632;
			
			// aapt resource value: 0x7f020081
			public static int common_plus_signin_btn_text_dark_focused = 2130837633;
			
			// aapt resource value: 0x7f020082
			public static int common_plus_signin_btn_text_dark_normal = 2130837634;
			
			// aapt resource value: 0x7f020083
			public static int common_plus_signin_btn_text_dark_pressed = 2130837635;
			
			// aapt resource value: 0x7f020084
			public static int common_plus_signin_btn_text_light = 2130837636;
			
			// aapt resource value: 0x7f020085
			public static int common_plus_signin_btn_text_light_disabled = 2130837637;
			
			// aapt resource value: 0x7f020086
			public static int common_plus_signin_btn_text_light_focused = 2130837638;
			
			// aapt resource value: 0x7f020087
			public static int common_plus_signin_btn_text_light_normal = 2130837639;
			
			// aapt resource value: 0x7f020088
			public static int common_plus_signin_btn_text_light_pressed = 2130837640;
			
			// aapt resource value: 0x7f020089
			public static int contact_chat_icon = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public static int contact_mail_icon = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public static int contact_phone_icon = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public static int contact_time_icon = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public static int custom_btn_disabled_v14 = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public static int custom_btn_disabled_v21 = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public static int custom_btn_negative_v14 = 2130837647;
			
			// aapt resource value: 0x7f020090
			public static int custom_btn_negative_v21 = 2130837648;
			
			// aapt resource value: 0x7f020091
			public static int custom_btn_v14 = 2130837649;
			
			// aapt resource value: 0x7f020092
			public static int custom_btn_v21 = 2130837650;
			
			// aapt resource value: 0x7f020093
			public static int design_fab_background = 2130837651;
			
			// aapt resource value: 0x7f020094
			public static int design_snackbar_background = 2130837652;
			
			// aapt resource value: 0x7f020095
			public static int dottedLine = 2130837653;
			
			// aapt resource value: 0x7f020096
			public static int global_bullet_1 = 2130837654;
			
			// aapt resource value: 0x7f020097
			public static int global_bullet_2 = 2130837655;
			
			// aapt resource value: 0x7f020098
			public static int global_bullet_3 = 2130837656;
			
			// aapt resource value: 0x7f020099
			public static int global_check = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public static int global_close_popin = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public static int global_documents_check = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public static int global_documents_com_bill = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public static int global_documents_com_id = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public static int global_documents_com_new_card = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public static int global_documents_com_new_card_img = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public static int global_documents_com_other = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public static int global_documents_document_status_pending = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public static int global_documents_document_status_refused = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public static int global_documents_document_status_validated = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public static int global_documents_fr_rib = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public static int global_documents_send_help_bill = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public static int global_documents_send_help_invoice = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public static int global_documents_sending_arrow = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public static int global_documents_sending_check = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public static int global_documents_sending_cloudImage = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public static int global_error_icon = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public static int global_flag_atde = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public static int global_flag_befr = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public static int global_flag_brbr = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public static int global_flag_czcs = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public static int global_flag_dede = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public static int global_flag_eses = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public static int global_flag_fifi = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public static int global_flag_frfr = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public static int global_flag_gben = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public static int global_flag_grel = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public static int global_flag_huhu = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public static int global_flag_nlen = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public static int global_flag_nono = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public static int global_flag_plpl = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public static int global_flag_ptpt = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public static int global_flag_roro = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public static int global_flag_sesv = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public static int global_header_hamburger = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public static int global_header_logo = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public static int global_header_logo_sidemenu = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public static int global_header_profil = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public static int global_help = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public static int global_login_border = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public static int global_popin_title_line = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public static int global_send_documents_com = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public static int global_sidemenu_icon_alerts = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public static int global_sidemenu_icon_basket = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public static int global_sidemenu_icon_cashout = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public static int global_sidemenu_icon_cup = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public static int global_sidemenu_icon_endedbets = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public static int global_sidemenu_icon_favourites = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public static int global_sidemenu_icon_foot = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public static int global_sidemenu_icon_hand = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public static int global_sidemenu_icon_hockey = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public static int global_sidemenu_icon_languages = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public static int global_sidemenu_icon_mailbox = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public static int global_sidemenu_icon_others = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public static int global_sidemenu_icon_pendingbets = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public static int global_sidemenu_icon_promotions = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public static int global_sidemenu_icon_rugby = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public static int global_sidemenu_icon_tennis = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public static int global_switch_thumb = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public static int global_switch_track = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public static int global_tooltip_arrow = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public static int global_tooltip_background = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public static int ic_delete = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public static int ic_delete_24dp = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public static int Icon = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public static int icon_arrow = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public static int input_text_border = 2130837724;
			
			// aapt resource value: 0x7f0200dd
			public static int LoadingButton_arrow = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public static int marcel_documents_validation = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public static int notification_icon = 2130837727;
			
			// aapt resource value: 0x7f0200e8
			public static int notification_template_icon_bg = 2130837736;
			
			// aapt resource value: 0x7f0200e0
			public static int pw_difficulty_1 = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public static int pw_difficulty_2 = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public static int pw_difficulty_3 = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public static int recap_circle = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public static int sidemenu_badge = 2130837732;
			
			// aapt resource value: 0x7f0200e5
			public static int title_border = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public static int title_border_grey = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public static int Warning_red = 2130837735;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
	}
}
#pragma warning restore 1591
