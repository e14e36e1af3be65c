#pragma warning disable 1591

[assembly: global::System.Reflection.AssemblyVersionAttribute("1.0.0.0")]
namespace Sport.AppAndroid.Evsavel.Fr
{
	/// <summary>
	/// Resource table
	/// </summary>
	public partial class Resource
	{
		public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int abc_ab_share_pack_mtrl_alpha = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int abc_action_bar_item_background_material = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int abc_btn_borderless_material = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int abc_btn_check_material = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int abc_btn_check_to_on_mtrl_000 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int abc_btn_check_to_on_mtrl_015 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int abc_btn_colored_material = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int abc_btn_default_mtrl_shape = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int abc_btn_radio_material = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int abc_btn_radio_to_on_mtrl_000 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int abc_btn_radio_to_on_mtrl_015 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int abc_btn_rating_star_off_mtrl_alpha = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int abc_btn_rating_star_on_mtrl_alpha = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int abc_btn_switch_to_on_mtrl_00001 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int abc_btn_switch_to_on_mtrl_00012 = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int abc_cab_background_internal_bg = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int abc_cab_background_top_material = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int abc_cab_background_top_mtrl_alpha = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int abc_control_background_material = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int abc_dialog_material_background_dark = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int abc_dialog_material_background_light = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int abc_edit_text_material = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int abc_ic_ab_back_mtrl_am_alpha = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int abc_ic_clear_mtrl_alpha = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int abc_ic_commit_search_api_mtrl_alpha = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int abc_ic_go_search_api_mtrl_alpha = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int abc_ic_menu_cut_mtrl_alpha = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int abc_ic_menu_moreoverflow_mtrl_alpha = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int abc_ic_menu_selectall_mtrl_alpha = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int abc_ic_menu_share_mtrl_alpha = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int abc_ic_search_api_mtrl_alpha = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int abc_ic_voice_search_api_mtrl_alpha = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int abc_item_background_holo_dark = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int abc_item_background_holo_light = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int abc_list_divider_mtrl_alpha = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int abc_list_focused_holo = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int abc_list_longpressed_holo = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int abc_list_pressed_holo_dark = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int abc_list_pressed_holo_light = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int abc_list_selector_background_transition_holo_dark = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int abc_list_selector_background_transition_holo_light = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int abc_list_selector_disabled_holo_dark = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int abc_list_selector_disabled_holo_light = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int abc_list_selector_holo_dark = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int abc_list_selector_holo_light = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int abc_menu_hardkey_panel_mtrl_mult = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int abc_popup_background_mtrl_mult = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int abc_ratingbar_full_material = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int abc_spinner_mtrl_am_alpha = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int abc_spinner_textfield_background_material = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int abc_switch_thumb_material = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int abc_switch_track_mtrl_alpha = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int abc_tab_indicator_material = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int abc_tab_indicator_mtrl_alpha = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int abc_text_cursor_material = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int abc_textfield_activated_mtrl_alpha = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int abc_textfield_default_mtrl_alpha = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int abc_textfield_search_activated_mtrl_alpha = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int abc_textfield_search_default_mtrl_alpha = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int abc_textfield_search_material = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int actionbar_background = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int app_icon = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int app_icon_dev = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int app_icon_stage1 = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int apptheme_progress_bg_holo_light = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int apptheme_progress_horizontal_holo_light = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int apptheme_progress_indeterminate_horizontal_holo_light = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int apptheme_progress_primary_holo_light = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int apptheme_progress_secondary_holo_light = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int apptheme_progressbar_indeterminate_holo1 = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int apptheme_progressbar_indeterminate_holo2 = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int apptheme_progressbar_indeterminate_holo3 = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int apptheme_progressbar_indeterminate_holo4 = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int apptheme_progressbar_indeterminate_holo5 = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int apptheme_progressbar_indeterminate_holo6 = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int apptheme_progressbar_indeterminate_holo7 = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int apptheme_progressbar_indeterminate_holo8 = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int arrow_dropdown = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int avatar_account = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int back_btn = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int bg_input = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int bg_input_selected = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int bg_input_unselected = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int bg_sport_live = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int bgcalendar_day = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int bgcalendar_day_selected = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int bgcolor_state_list_negative_btn = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int bgcolor_state_list_primary_btn = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int border_time = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int bs_dotted_line = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int bs_exclamation = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int btn_negative_mtrl_shape = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int btn_primary_mtrl_shape = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int button_background = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int button_bg = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int button_bg_21 = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int button_bg_pressed = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int button_brand = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int button_brand_pressed = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int button_brand_secondary = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int button_brand_secondary_pressed = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int button_light_background = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int button_toggle_cashout_selector = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int cashout_promo = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int cashout_slider_progress = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int cashout_slider_thumb = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int cashout_stake_tooltip = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int cashout_stake_tooltip_arrow = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int cashoutBtGreen = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int cashoutBtGrey = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int cashoutDragIcon = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int cashoutSliderBarGreen = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int cashoutSliderBarGrey = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int choice_selected = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int choice_unselected = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int clock = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int close_btn = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int color_cursor = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int color_state_list_negative_btn = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int color_state_list_primary_btn = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int color_state_list_tabs = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int common_full_open_on_phone = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int common_google_signin_btn_icon_dark = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int common_google_signin_btn_icon_dark_disabled = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int common_google_signin_btn_icon_dark_focused = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int common_google_signin_btn_icon_dark_normal = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int common_google_signin_btn_icon_dark_pressed = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int common_google_signin_btn_icon_light = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int common_google_signin_btn_icon_light_disabled = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int common_google_signin_btn_icon_light_focused = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int common_google_signin_btn_icon_light_normal = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int common_google_signin_btn_icon_light_pressed = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int common_google_signin_btn_text_dark = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int common_google_signin_btn_text_dark_disabled = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int common_google_signin_btn_text_dark_focused = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int common_google_signin_btn_text_dark_normal = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int common_google_signin_btn_text_dark_pressed = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int common_google_signin_btn_text_light = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int common_google_signin_btn_text_light_disabled = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int common_google_signin_btn_text_light_focused = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int common_google_signin_btn_text_light_normal = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int common_google_signin_btn_text_light_pressed = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int common_ic_googleplayservices = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int common_plus_signin_btn_icon_dark = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int common_plus_signin_btn_icon_dark_disabled = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int common_plus_signin_btn_icon_dark_focused = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int common_plus_signin_btn_icon_dark_normal = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int common_plus_signin_btn_icon_dark_pressed = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int common_plus_signin_btn_icon_light = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int common_plus_signin_btn_icon_light_disabled = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int common_plus_signin_btn_icon_light_focused = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int common_plus_signin_btn_icon_light_normal = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int common_plus_signin_btn_icon_light_pressed = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int common_plus_signin_btn_text_dark = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int common_plus_signin_btn_text_dark_disabled = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int common_plus_signin_btn_text_dark_focused = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int common_plus_signin_btn_text_dark_normal = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int common_plus_signin_btn_text_dark_pressed = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int common_plus_signin_btn_text_light = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int common_plus_signin_btn_text_light_disabled = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int common_plus_signin_btn_text_light_focused = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int common_plus_signin_btn_text_light_normal = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int common_plus_signin_btn_text_light_pressed = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int contact_chat_icon = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int contact_mail_icon = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int contact_phone_icon = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int contact_time_icon = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int custom_btn_disabled_v14 = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int custom_btn_disabled_v21 = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int custom_btn_negative_v14 = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int custom_btn_negative_v21 = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int custom_btn_v14 = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int custom_btn_v21 = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int design_fab_background = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int design_snackbar_background = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int dotted_line = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int dottedLine = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int expand_less = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int expand_more = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int global_account_item = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int global_account_item_normal = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int global_account_item_pressed = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int global_bullet_1 = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int global_bullet_2 = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int global_bullet_3 = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int global_check = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int global_close_popin = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int global_documents_check = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int global_documents_com_bill = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int global_documents_com_id = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int global_documents_com_new_card = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int global_documents_com_new_card_img = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int global_documents_com_other = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int global_documents_document_status_pending = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int global_documents_document_status_refused = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int global_documents_document_status_validated = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int global_documents_fr_rib = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int global_documents_send_help_bill = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int global_documents_send_help_invoice = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int global_documents_sending_arrow = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int global_documents_sending_check = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int global_documents_sending_cloudImage = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int global_error_icon = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int global_flag_atde = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int global_flag_befr = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public const int global_flag_brbr = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int global_flag_czcs = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int global_flag_dede = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int global_flag_eses = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int global_flag_fifi = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int global_flag_frfr = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int global_flag_gben = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int global_flag_grel = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int global_flag_huhu = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int global_flag_nlen = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public const int global_flag_nono = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int global_flag_plpl = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int global_flag_ptpt = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int global_flag_roro = 2130837724;
			
			// aapt resource value: 0x7f0200dd
			public const int global_flag_sesv = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public const int global_footer_banner_looper = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public const int global_header_hamburger = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int global_header_logo = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int global_header_logo_sidemenu = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public const int global_header_profil = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int global_help = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int global_login_border = 2130837732;
			
			// aapt resource value: 0x7f0200e5
			public const int global_popin_title_line = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public const int global_popup_warning = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public const int global_send_documents_com = 2130837735;
			
			// aapt resource value: 0x7f0200e8
			public const int global_sidemenu_icon_alerts = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int global_sidemenu_icon_basket = 2130837737;
			
			// aapt resource value: 0x7f0200ea
			public const int global_sidemenu_icon_cashout = 2130837738;
			
			// aapt resource value: 0x7f0200eb
			public const int global_sidemenu_icon_cup = 2130837739;
			
			// aapt resource value: 0x7f0200ec
			public const int global_sidemenu_icon_endedbets = 2130837740;
			
			// aapt resource value: 0x7f0200ed
			public const int global_sidemenu_icon_favourites = 2130837741;
			
			// aapt resource value: 0x7f0200ee
			public const int global_sidemenu_icon_foot = 2130837742;
			
			// aapt resource value: 0x7f0200ef
			public const int global_sidemenu_icon_hand = 2130837743;
			
			// aapt resource value: 0x7f0200f0
			public const int global_sidemenu_icon_hockey = 2130837744;
			
			// aapt resource value: 0x7f0200f1
			public const int global_sidemenu_icon_languages = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int global_sidemenu_icon_mailbox = 2130837746;
			
			// aapt resource value: 0x7f0200f3
			public const int global_sidemenu_icon_others = 2130837747;
			
			// aapt resource value: 0x7f0200f4
			public const int global_sidemenu_icon_pendingbets = 2130837748;
			
			// aapt resource value: 0x7f0200f5
			public const int global_sidemenu_icon_promotions = 2130837749;
			
			// aapt resource value: 0x7f0200f6
			public const int global_sidemenu_icon_rugby = 2130837750;
			
			// aapt resource value: 0x7f0200f7
			public const int global_sidemenu_icon_tennis = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int global_switch_thumb = 2130837752;
			
			// aapt resource value: 0x7f0200f9
			public const int global_switch_track = 2130837753;
			
			// aapt resource value: 0x7f0200fa
			public const int global_tooltip_arrow = 2130837754;
			
			// aapt resource value: 0x7f0200fb
			public const int global_tooltip_background = 2130837755;
			
			// aapt resource value: 0x7f0200fc
			public const int header = 2130837756;
			
			// aapt resource value: 0x7f0200fd
			public const int ic_delete = 2130837757;
			
			// aapt resource value: 0x7f0200fe
			public const int ic_delete_24dp = 2130837758;
			
			// aapt resource value: 0x7f0200ff
			public const int Icon = 2130837759;
			
			// aapt resource value: 0x7f020100
			public const int icon_arrow = 2130837760;
			
			// aapt resource value: 0x7f020101
			public const int input_text_border = 2130837761;
			
			// aapt resource value: 0x7f020102
			public const int LoadingButton_arrow = 2130837762;
			
			// aapt resource value: 0x7f020103
			public const int marcel_documents_validation = 2130837763;
			
			// aapt resource value: 0x7f020104
			public const int market_category_button = 2130837764;
			
			// aapt resource value: 0x7f020105
			public const int market_category_button_off = 2130837765;
			
			// aapt resource value: 0x7f020106
			public const int market_category_button_on = 2130837766;
			
			// aapt resource value: 0x7f020107
			public const int messages_arjel_v01a = 2130837767;
			
			// aapt resource value: 0x7f020108
			public const int messages_arjel_v01b = 2130837768;
			
			// aapt resource value: 0x7f020109
			public const int notification_icon = 2130837769;
			
			// aapt resource value: 0x7f02010a
			public const int psts_background_tab = 2130837770;
			
			// aapt resource value: 0x7f02010b
			public const int pw_difficulty_1 = 2130837771;
			
			// aapt resource value: 0x7f02010c
			public const int pw_difficulty_2 = 2130837772;
			
			// aapt resource value: 0x7f02010d
			public const int pw_difficulty_3 = 2130837773;
			
			// aapt resource value: 0x7f02010e
			public const int recap_circle = 2130837774;
			
			// aapt resource value: 0x7f02010f
			public const int red_scrubber_progress = 2130837775;
			
			// aapt resource value: 0x7f020110
			public const int RIB = 2130837776;
			
			// aapt resource value: 0x7f020111
			public const int seemore_button = 2130837777;
			
			// aapt resource value: 0x7f020112
			public const int seemore_button_selected = 2130837778;
			
			// aapt resource value: 0x7f020113
			public const int seemore_button_unselected = 2130837779;
			
			// aapt resource value: 0x7f020114
			public const int sidemenu_badge = 2130837780;
			
			// aapt resource value: 0x7f020115
			public const int slider_system_description_bg = 2130837781;
			
			// aapt resource value: 0x7f020116
			public const int splash = 2130837782;
			
			// aapt resource value: 0x7f020117
			public const int splash_centered = 2130837783;
			
			// aapt resource value: 0x7f020118
			public const int sport_arrow_down = 2130837784;
			
			// aapt resource value: 0x7f020119
			public const int sport_arrow_up = 2130837785;
			
			// aapt resource value: 0x7f02011a
			public const int sport_bettingslip_selection_list_choice_selected = 2130837786;
			
			// aapt resource value: 0x7f02011b
			public const int sport_bettingslip_selection_list_choice_unselected = 2130837787;
			
			// aapt resource value: 0x7f02011c
			public const int sport_bettorlogic_bg = 2130837788;
			
			// aapt resource value: 0x7f02011d
			public const int sport_bettorlogic_logo = 2130837789;
			
			// aapt resource value: 0x7f02011e
			public const int sport_bs_arrow_expanded = 2130837790;
			
			// aapt resource value: 0x7f02011f
			public const int sport_bs_arrow_reduced = 2130837791;
			
			// aapt resource value: 0x7f020120
			public const int sport_bs_big_caddie = 2130837792;
			
			// aapt resource value: 0x7f020121
			public const int sport_bs_button = 2130837793;
			
			// aapt resource value: 0x7f020122
			public const int sport_bs_button_disable = 2130837794;
			
			// aapt resource value: 0x7f020123
			public const int sport_bs_button_normal = 2130837795;
			
			// aapt resource value: 0x7f020124
			public const int sport_bs_button_pressed = 2130837796;
			
			// aapt resource value: 0x7f020125
			public const int sport_bs_close = 2130837797;
			
			// aapt resource value: 0x7f020126
			public const int sport_bs_keyboard_confirm = 2130837798;
			
			// aapt resource value: 0x7f020127
			public const int sport_bs_keyboard_confirm_normal = 2130837799;
			
			// aapt resource value: 0x7f020128
			public const int sport_bs_keyboard_confirm_pressed = 2130837800;
			
			// aapt resource value: 0x7f020129
			public const int sport_bs_keyboard_del = 2130837801;
			
			// aapt resource value: 0x7f02012a
			public const int sport_bs_keyboard_other = 2130837802;
			
			// aapt resource value: 0x7f02012b
			public const int sport_bs_keyboard_other_normal = 2130837803;
			
			// aapt resource value: 0x7f02012c
			public const int sport_bs_keyboard_other_pressed = 2130837804;
			
			// aapt resource value: 0x7f02012d
			public const int sport_bs_keyboard_selection = 2130837805;
			
			// aapt resource value: 0x7f02012e
			public const int sport_bs_keyboard_selection_normal = 2130837806;
			
			// aapt resource value: 0x7f02012f
			public const int sport_bs_keyboard_selection_pressed = 2130837807;
			
			// aapt resource value: 0x7f020130
			public const int sport_bs_keyboard_shadow = 2130837808;
			
			// aapt resource value: 0x7f020131
			public const int sport_bs_medium_caddie = 2130837809;
			
			// aapt resource value: 0x7f020132
			public const int sport_bs_nomultiple = 2130837810;
			
			// aapt resource value: 0x7f020133
			public const int sport_bs_slider = 2130837811;
			
			// aapt resource value: 0x7f020134
			public const int sport_bs_slider_mask = 2130837812;
			
			// aapt resource value: 0x7f020135
			public const int sport_bs_slider_separator = 2130837813;
			
			// aapt resource value: 0x7f020136
			public const int sport_bs_slider_thumb = 2130837814;
			
			// aapt resource value: 0x7f020137
			public const int sport_bs_stake_count = 2130837815;
			
			// aapt resource value: 0x7f020138
			public const int sport_cashout = 2130837816;
			
			// aapt resource value: 0x7f020139
			public const int sport_cashout_disabled = 2130837817;
			
			// aapt resource value: 0x7f02013a
			public const int sport_cashout_filter = 2130837818;
			
			// aapt resource value: 0x7f02013b
			public const int sport_cashout_filter_background = 2130837819;
			
			// aapt resource value: 0x7f02013c
			public const int sport_cashout_filter_logo = 2130837820;
			
			// aapt resource value: 0x7f02013d
			public const int sport_cashout_tooltip = 2130837821;
			
			// aapt resource value: 0x7f02013e
			public const int sport_comments_footcornerwon = 2130837822;
			
			// aapt resource value: 0x7f02013f
			public const int sport_comments_footfreekick = 2130837823;
			
			// aapt resource value: 0x7f020140
			public const int sport_comments_footgoal = 2130837824;
			
			// aapt resource value: 0x7f020141
			public const int sport_comments_footgoalagainst = 2130837825;
			
			// aapt resource value: 0x7f020142
			public const int sport_comments_footoffside = 2130837826;
			
			// aapt resource value: 0x7f020143
			public const int sport_comments_footpenalty = 2130837827;
			
			// aapt resource value: 0x7f020144
			public const int sport_comments_footrcard = 2130837828;
			
			// aapt resource value: 0x7f020145
			public const int sport_comments_footsubstitution = 2130837829;
			
			// aapt resource value: 0x7f020146
			public const int sport_comments_footycard = 2130837830;
			
			// aapt resource value: 0x7f020147
			public const int sport_comments_funfact = 2130837831;
			
			// aapt resource value: 0x7f020148
			public const int sport_comments_racket = 2130837832;
			
			// aapt resource value: 0x7f020149
			public const int sport_comments_tennisbreak = 2130837833;
			
			// aapt resource value: 0x7f02014a
			public const int sport_comments_tennisgamewon = 2130837834;
			
			// aapt resource value: 0x7f02014b
			public const int sport_comments_whistle = 2130837835;
			
			// aapt resource value: 0x7f02014c
			public const int sport_competition_item = 2130837836;
			
			// aapt resource value: 0x7f02014d
			public const int sport_favorite_selected = 2130837837;
			
			// aapt resource value: 0x7f02014e
			public const int sport_favorite_unselected = 2130837838;
			
			// aapt resource value: 0x7f02014f
			public const int sport_filter_bg = 2130837839;
			
			// aapt resource value: 0x7f020150
			public const int sport_filter_border = 2130837840;
			
			// aapt resource value: 0x7f020151
			public const int sport_islive = 2130837841;
			
			// aapt resource value: 0x7f020152
			public const int sport_live_stat_bar = 2130837842;
			
			// aapt resource value: 0x7f020153
			public const int sport_live_streaming_filter = 2130837843;
			
			// aapt resource value: 0x7f020154
			public const int sport_live_streaming_filter_background = 2130837844;
			
			// aapt resource value: 0x7f020155
			public const int sport_live_streaming_filter_logo = 2130837845;
			
			// aapt resource value: 0x7f020156
			public const int sport_live_tab = 2130837846;
			
			// aapt resource value: 0x7f020157
			public const int sport_live_tab_selected = 2130837847;
			
			// aapt resource value: 0x7f020158
			public const int sport_match_left_indicator = 2130837848;
			
			// aapt resource value: 0x7f020159
			public const int sport_match_right_indicator = 2130837849;
			
			// aapt resource value: 0x7f02015a
			public const int sport_mboost = 2130837850;
			
			// aapt resource value: 0x7f02015b
			public const int sport_mboost_disabled = 2130837851;
			
			// aapt resource value: 0x7f02015c
			public const int sport_mboost_filter = 2130837852;
			
			// aapt resource value: 0x7f02015d
			public const int sport_mboost_filter_background = 2130837853;
			
			// aapt resource value: 0x7f02015e
			public const int sport_mboost_filter_logo = 2130837854;
			
			// aapt resource value: 0x7f02015f
			public const int sport_mboost_small = 2130837855;
			
			// aapt resource value: 0x7f020160
			public const int sport_preload_scoreboard = 2130837856;
			
			// aapt resource value: 0x7f020161
			public const int sport_slider_bt_wrapper = 2130837857;
			
			// aapt resource value: 0x7f020162
			public const int sport_sport_list_icon1 = 2130837858;
			
			// aapt resource value: 0x7f020163
			public const int sport_sport_list_icon10 = 2130837859;
			
			// aapt resource value: 0x7f020164
			public const int sport_sport_list_icon100 = 2130837860;
			
			// aapt resource value: 0x7f020165
			public const int sport_sport_list_icon101 = 2130837861;
			
			// aapt resource value: 0x7f020166
			public const int sport_sport_list_icon102 = 2130837862;
			
			// aapt resource value: 0x7f020167
			public const int sport_sport_list_icon103 = 2130837863;
			
			// aapt resource value: 0x7f020168
			public const int sport_sport_list_icon104 = 2130837864;
			
			// aapt resource value: 0x7f020169
			public const int sport_sport_list_icon11 = 2130837865;
			
			// aapt resource value: 0x7f02016a
			public const int sport_sport_list_icon12 = 2130837866;
			
			// aapt resource value: 0x7f02016b
			public const int sport_sport_list_icon13 = 2130837867;
			
			// aapt resource value: 0x7f02016c
			public const int sport_sport_list_icon14 = 2130837868;
			
			// aapt resource value: 0x7f02016d
			public const int sport_sport_list_icon15 = 2130837869;
			
			// aapt resource value: 0x7f02016e
			public const int sport_sport_list_icon16 = 2130837870;
			
			// aapt resource value: 0x7f02016f
			public const int sport_sport_list_icon17 = 2130837871;
			
			// aapt resource value: 0x7f020170
			public const int sport_sport_list_icon18 = 2130837872;
			
			// aapt resource value: 0x7f020171
			public const int sport_sport_list_icon19 = 2130837873;
			
			// aapt resource value: 0x7f020172
			public const int sport_sport_list_icon2 = 2130837874;
			
			// aapt resource value: 0x7f020173
			public const int sport_sport_list_icon20 = 2130837875;
			
			// aapt resource value: 0x7f020174
			public const int sport_sport_list_icon21 = 2130837876;
			
			// aapt resource value: 0x7f020175
			public const int sport_sport_list_icon22 = 2130837877;
			
			// aapt resource value: 0x7f020176
			public const int sport_sport_list_icon23 = 2130837878;
			
			// aapt resource value: 0x7f020177
			public const int sport_sport_list_icon24 = 2130837879;
			
			// aapt resource value: 0x7f020178
			public const int sport_sport_list_icon26 = 2130837880;
			
			// aapt resource value: 0x7f020179
			public const int sport_sport_list_icon27 = 2130837881;
			
			// aapt resource value: 0x7f02017a
			public const int sport_sport_list_icon28 = 2130837882;
			
			// aapt resource value: 0x7f02017b
			public const int sport_sport_list_icon29 = 2130837883;
			
			// aapt resource value: 0x7f02017c
			public const int sport_sport_list_icon3 = 2130837884;
			
			// aapt resource value: 0x7f02017d
			public const int sport_sport_list_icon30 = 2130837885;
			
			// aapt resource value: 0x7f02017e
			public const int sport_sport_list_icon31 = 2130837886;
			
			// aapt resource value: 0x7f02017f
			public const int sport_sport_list_icon32 = 2130837887;
			
			// aapt resource value: 0x7f020180
			public const int sport_sport_list_icon33 = 2130837888;
			
			// aapt resource value: 0x7f020181
			public const int sport_sport_list_icon34 = 2130837889;
			
			// aapt resource value: 0x7f020182
			public const int sport_sport_list_icon35 = 2130837890;
			
			// aapt resource value: 0x7f020183
			public const int sport_sport_list_icon36 = 2130837891;
			
			// aapt resource value: 0x7f020184
			public const int sport_sport_list_icon37 = 2130837892;
			
			// aapt resource value: 0x7f020185
			public const int sport_sport_list_icon38 = 2130837893;
			
			// aapt resource value: 0x7f020186
			public const int sport_sport_list_icon39 = 2130837894;
			
			// aapt resource value: 0x7f020187
			public const int sport_sport_list_icon4 = 2130837895;
			
			// aapt resource value: 0x7f020188
			public const int sport_sport_list_icon40 = 2130837896;
			
			// aapt resource value: 0x7f020189
			public const int sport_sport_list_icon41 = 2130837897;
			
			// aapt resource value: 0x7f02018a
			public const int sport_sport_list_icon42 = 2130837898;
			
			// aapt resource value: 0x7f02018b
			public const int sport_sport_list_icon43 = 2130837899;
			
			// aapt resource value: 0x7f02018c
			public const int sport_sport_list_icon44 = 2130837900;
			
			// aapt resource value: 0x7f02018d
			public const int sport_sport_list_icon45 = 2130837901;
			
			// aapt resource value: 0x7f02018e
			public const int sport_sport_list_icon46 = 2130837902;
			
			// aapt resource value: 0x7f02018f
			public const int sport_sport_list_icon47 = 2130837903;
			
			// aapt resource value: 0x7f020190
			public const int sport_sport_list_icon48 = 2130837904;
			
			// aapt resource value: 0x7f020191
			public const int sport_sport_list_icon49 = 2130837905;
			
			// aapt resource value: 0x7f020192
			public const int sport_sport_list_icon5 = 2130837906;
			
			// aapt resource value: 0x7f020193
			public const int sport_sport_list_icon50 = 2130837907;
			
			// aapt resource value: 0x7f020194
			public const int sport_sport_list_icon51 = 2130837908;
			
			// aapt resource value: 0x7f020195
			public const int sport_sport_list_icon52 = 2130837909;
			
			// aapt resource value: 0x7f020196
			public const int sport_sport_list_icon53 = 2130837910;
			
			// aapt resource value: 0x7f020197
			public const int sport_sport_list_icon54 = 2130837911;
			
			// aapt resource value: 0x7f020198
			public const int sport_sport_list_icon55 = 2130837912;
			
			// aapt resource value: 0x7f020199
			public const int sport_sport_list_icon56 = 2130837913;
			
			// aapt resource value: 0x7f02019a
			public const int sport_sport_list_icon57 = 2130837914;
			
			// aapt resource value: 0x7f02019b
			public const int sport_sport_list_icon58 = 2130837915;
			
			// aapt resource value: 0x7f02019c
			public const int sport_sport_list_icon59 = 2130837916;
			
			// aapt resource value: 0x7f02019d
			public const int sport_sport_list_icon6 = 2130837917;
			
			// aapt resource value: 0x7f02019e
			public const int sport_sport_list_icon60 = 2130837918;
			
			// aapt resource value: 0x7f02019f
			public const int sport_sport_list_icon61 = 2130837919;
			
			// aapt resource value: 0x7f0201a0
			public const int sport_sport_list_icon62 = 2130837920;
			
			// aapt resource value: 0x7f0201a1
			public const int sport_sport_list_icon63 = 2130837921;
			
			// aapt resource value: 0x7f0201a2
			public const int sport_sport_list_icon64 = 2130837922;
			
			// aapt resource value: 0x7f0201a3
			public const int sport_sport_list_icon65 = 2130837923;
			
			// aapt resource value: 0x7f0201a4
			public const int sport_sport_list_icon66 = 2130837924;
			
			// aapt resource value: 0x7f0201a5
			public const int sport_sport_list_icon67 = 2130837925;
			
			// aapt resource value: 0x7f0201a6
			public const int sport_sport_list_icon68 = 2130837926;
			
			// aapt resource value: 0x7f0201a7
			public const int sport_sport_list_icon69 = 2130837927;
			
			// aapt resource value: 0x7f0201a8
			public const int sport_sport_list_icon7 = 2130837928;
			
			// aapt resource value: 0x7f0201a9
			public const int sport_sport_list_icon70 = 2130837929;
			
			// aapt resource value: 0x7f0201aa
			public const int sport_sport_list_icon71 = 2130837930;
			
			// aapt resource value: 0x7f0201ab
			public const int sport_sport_list_icon72 = 2130837931;
			
			// aapt resource value: 0x7f0201ac
			public const int sport_sport_list_icon73 = 2130837932;
			
			// aapt resource value: 0x7f0201ad
			public const int sport_sport_list_icon74 = 2130837933;
			
			// aapt resource value: 0x7f0201ae
			public const int sport_sport_list_icon75 = 2130837934;
			
			// aapt resource value: 0x7f0201af
			public const int sport_sport_list_icon76 = 2130837935;
			
			// aapt resource value: 0x7f0201b0
			public const int sport_sport_list_icon77 = 2130837936;
			
			// aapt resource value: 0x7f0201b1
			public const int sport_sport_list_icon78 = 2130837937;
			
			// aapt resource value: 0x7f0201b2
			public const int sport_sport_list_icon79 = 2130837938;
			
			// aapt resource value: 0x7f0201b3
			public const int sport_sport_list_icon8 = 2130837939;
			
			// aapt resource value: 0x7f0201b4
			public const int sport_sport_list_icon80 = 2130837940;
			
			// aapt resource value: 0x7f0201b5
			public const int sport_sport_list_icon81 = 2130837941;
			
			// aapt resource value: 0x7f0201b6
			public const int sport_sport_list_icon82 = 2130837942;
			
			// aapt resource value: 0x7f0201b7
			public const int sport_sport_list_icon83 = 2130837943;
			
			// aapt resource value: 0x7f0201b8
			public const int sport_sport_list_icon84 = 2130837944;
			
			// aapt resource value: 0x7f0201b9
			public const int sport_sport_list_icon85 = 2130837945;
			
			// aapt resource value: 0x7f0201ba
			public const int sport_sport_list_icon86 = 2130837946;
			
			// aapt resource value: 0x7f0201bb
			public const int sport_sport_list_icon87 = 2130837947;
			
			// aapt resource value: 0x7f0201bc
			public const int sport_sport_list_icon88 = 2130837948;
			
			// aapt resource value: 0x7f0201bd
			public const int sport_sport_list_icon89 = 2130837949;
			
			// aapt resource value: 0x7f0201be
			public const int sport_sport_list_icon9 = 2130837950;
			
			// aapt resource value: 0x7f0201bf
			public const int sport_sport_list_icon90 = 2130837951;
			
			// aapt resource value: 0x7f0201c0
			public const int sport_sport_list_icon91 = 2130837952;
			
			// aapt resource value: 0x7f0201c1
			public const int sport_sport_list_icon92 = 2130837953;
			
			// aapt resource value: 0x7f0201c2
			public const int sport_sport_list_icon93 = 2130837954;
			
			// aapt resource value: 0x7f0201c3
			public const int sport_sport_list_icon94 = 2130837955;
			
			// aapt resource value: 0x7f0201c4
			public const int sport_sport_list_icon95 = 2130837956;
			
			// aapt resource value: 0x7f0201c5
			public const int sport_sport_list_icon96 = 2130837957;
			
			// aapt resource value: 0x7f0201c6
			public const int sport_sport_list_icon97 = 2130837958;
			
			// aapt resource value: 0x7f0201c7
			public const int sport_sport_list_icon98 = 2130837959;
			
			// aapt resource value: 0x7f0201c8
			public const int sport_sport_list_icon99 = 2130837960;
			
			// aapt resource value: 0x7f0201c9
			public const int sport_sports_sport_item_background = 2130837961;
			
			// aapt resource value: 0x7f0201ca
			public const int sport_stats_icon = 2130837962;
			
			// aapt resource value: 0x7f0201cb
			public const int sport_stats_icon_off = 2130837963;
			
			// aapt resource value: 0x7f0201cc
			public const int sport_stats_icon_on = 2130837964;
			
			// aapt resource value: 0x7f0201cd
			public const int stake_button = 2130837965;
			
			// aapt resource value: 0x7f0201ce
			public const int streaming_icon = 2130837966;
			
			// aapt resource value: 0x7f0201cf
			public const int streaming_icon_disabled = 2130837967;
			
			// aapt resource value: 0x7f0201d0
			public const int success_icon = 2130837968;
			
			// aapt resource value: 0x7f0201d1
			public const int tabs_header_selector = 2130837969;
			
			// aapt resource value: 0x7f0201d2
			public const int test_custom_progress_bar = 2130837970;
			
			// aapt resource value: 0x7f0201d3
			public const int textfield_bs = 2130837971;
			
			// aapt resource value: 0x7f0201d4
			public const int textfield_bs_activated = 2130837972;
			
			// aapt resource value: 0x7f0201d5
			public const int textfield_bs_disabled = 2130837973;
			
			// aapt resource value: 0x7f0201d6
			public const int textfield_bs_selector = 2130837974;
			
			// aapt resource value: 0x7f0201d7
			public const int title_border = 2130837975;
			
			// aapt resource value: 0x7f0201d8
			public const int title_border_grey = 2130837976;
			
			// aapt resource value: 0x7f0201d9
			public const int title_live_border = 2130837977;
			
			// aapt resource value: 0x7f0201da
			public const int title_popular_border = 2130837978;
			
			// aapt resource value: 0x7f0201db
			public const int warning_popup = 2130837979;
			
			// aapt resource value: 0x7f0201dc
			public const int Warning_red = 2130837980;
			
			// aapt resource value: 0x7f0201dd
			public const int notification_template_icon_bg = 2130837981;
			
			/// <summary>
			/// The static constructor runs once, on the first access to this type that the runtime
			/// treats as initialising it. Reading one of the const fields above never counts. The
			/// compiler inlines those values, so code that only reads Drawable constants never runs
			/// this constructor. Runtime ID fixes therefore cannot be assumed to have happened just
			/// because a constant was used.
			/// </summary>
			static Drawable()
			{
				// ResourceIdManager.UpdateIdValues is the Xamarin.Android hook that copies the
				// application's final resource IDs into the Resource classes of referenced
				// libraries. Libraries such as the support library, ViewPagerIndicator and
				// PagerSlidingTabStrip hold their IDs in static fields. Those fields would
				// otherwise keep the placeholder numbers from the library's own build. It does not
				// change the const values in this class, which are already fixed at compile time.
				// Keeping the call here means any path that initialises this type refreshes the
				// library IDs before they are used.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor stops anyone from creating an instance. The class is only a
			/// holder for constants and its static initialiser, so creating an object has no use.
			/// </summary>
			private Drawable()
			{
			}
		}
	}
}
#pragma warning restore 1591
