#pragma warning disable 1591

namespace Sport.AppAndroid.Evsavel.Fr
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		
		public partial class Id
		{
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Integer
		{
			
			// aapt resource value: 0x7f090002
			public const int abc_config_activityDefaultDur = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int abc_config_activityShortDur = 2131296259;
			
			// aapt resource value: 0x7f090001
			public const int abc_max_action_buttons = 2131296257;
			
			// aapt resource value: 0x7f090004
			public const int cancel_button_image_alpha = 2131296260;
			
			// aapt resource value: 0x7f090006
			public const int design_snackbar_text_max_lines = 2131296262;
			
			// aapt resource value: 0x7f090000
			public const int google_play_services_version = 2131296256;
			
			// aapt resource value: 0x7f090005
			public const int status_bar_notification_info_maxnum = 2131296261;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_title_item = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int abc_action_bar_up_container = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int abc_action_bar_view_list_nav_layout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int abc_action_menu_item_layout = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int abc_action_menu_layout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int abc_action_mode_bar = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int abc_action_mode_close_item_material = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int abc_activity_chooser_view = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int abc_activity_chooser_view_list_item = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int abc_alert_dialog_material = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int abc_dialog_title_material = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int abc_expanded_menu_layout = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int abc_list_menu_item_checkbox = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int abc_list_menu_item_icon = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int abc_list_menu_item_layout = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int abc_list_menu_item_radio = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int abc_popup_menu_item_layout = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int abc_screen_content_include = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int abc_screen_simple = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int abc_screen_simple_overlay_action_mode = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int abc_screen_toolbar = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int abc_search_dropdown_item_icons_2line = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int abc_search_view = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int abc_select_dialog_material = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int accountfragment = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int accountlistitem = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int accountstatusfragment = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int design_layout_snackbar = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int design_layout_snackbar_include = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int design_layout_tab_icon = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int design_layout_tab_text = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int design_navigation_item = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int design_navigation_item_header = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int design_navigation_item_separator = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int design_navigation_item_subheader = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int design_navigation_menu = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int fragment_card = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int global_account_fees = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int global_account_transaction_filteritem = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int global_account_transactionitem_layout = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int global_account_transactions = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int global_admin_ip_layout = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int global_admin_layout = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int global_change_password_layout = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int global_congratulation_layout = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int global_contactus_fragment = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int global_country_layout = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int global_document_dashboard_empty = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int global_document_dashboard_step1 = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int global_document_dashboard_step2 = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int global_document_dashboard_step3 = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int global_document_dashboard_step4 = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int global_document_information = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int global_document_list_item_layout = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int global_document_send_id_list_item_layout = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int global_documents_layout = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int global_documents_layout_header = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int global_documents_send_help_bank_layout = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int global_documents_send_help_bill_layout = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int global_documents_send_help_credit_card_layout = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int global_documents_send_help_id_passport_layout = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int global_documents_send_help_invoice_layout = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int global_documents_send_help_layout = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int global_documents_send_layout = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int global_documents_sending_layout = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int global_documents_take_picture_layout = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int global_documents_validate_picture_layout = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int global_footer_banner = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int global_footer_bottom_banner = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int global_footer_disclaimers_item = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int global_footer_icons_item = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int global_footer_layout = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int global_footer_layout_fragment = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int global_footer_links_item = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int global_footer_logged_in_user = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int global_forgottenpassword_fragment = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int global_frlimits_fragment = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int global_header_banner = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int global_header_layout = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int global_header_layout_fragment = 2130903119;
			
			// aapt resource value: 0x7f030050
			public const int global_limits_layout = 2130903120;
			
			// aapt resource value: 0x7f030051
			public const int global_login_account_pending = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int global_login_account_rejected = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int global_login_account_validated = 2130903123;
			
			// aapt resource value: 0x7f030054
			public const int global_login_extra_layout = 2130903124;
			
			// aapt resource value: 0x7f030055
			public const int global_login_fragment = 2130903125;
			
			// aapt resource value: 0x7f030056
			public const int global_main_layout = 2130903126;
			
			// aapt resource value: 0x7f030057
			public const int global_migration_pt_login = 2130903127;
			
			// aapt resource value: 0x7f030058
			public const int global_partnerbanner_layout = 2130903128;
			
			// aapt resource value: 0x7f030059
			public const int global_reality_check_layout = 2130903129;
			
			// aapt resource value: 0x7f03005a
			public const int global_recap = 2130903130;
			
			// aapt resource value: 0x7f03005b
			public const int global_recap_activationcode = 2130903131;
			
			// aapt resource value: 0x7f03005c
			public const int global_recap_arjelmessage = 2130903132;
			
			// aapt resource value: 0x7f03005d
			public const int global_recap_arjelmessage_item = 2130903133;
			
			// aapt resource value: 0x7f03005e
			public const int global_recap_arjelmessage_item_details = 2130903134;
			
			// aapt resource value: 0x7f03005f
			public const int global_recap_comlimits = 2130903135;
			
			// aapt resource value: 0x7f030060
			public const int global_recap_contractacceptance = 2130903136;
			
			// aapt resource value: 0x7f030061
			public const int global_recap_datavalidation = 2130903137;
			
			// aapt resource value: 0x7f030062
			public const int global_recap_document_dashboard_step2 = 2130903138;
			
			// aapt resource value: 0x7f030063
			public const int global_recap_patronymicname = 2130903139;
			
			// aapt resource value: 0x7f030064
			public const int global_recap_termsandconditions = 2130903140;
			
			// aapt resource value: 0x7f030065
			public const int global_regulation_layout = 2130903141;
			
			// aapt resource value: 0x7f030066
			public const int global_restricted = 2130903142;
			
			// aapt resource value: 0x7f030067
			public const int global_sidemenu_about_layout = 2130903143;
			
			// aapt resource value: 0x7f030068
			public const int global_sidemenu_contact_category_item_layout = 2130903144;
			
			// aapt resource value: 0x7f030069
			public const int global_sidemenu_contact_faq_item = 2130903145;
			
			// aapt resource value: 0x7f03006a
			public const int global_sidemenu_contact_layout = 2130903146;
			
			// aapt resource value: 0x7f03006b
			public const int global_sidemenu_contact_subcategory_item_layout = 2130903147;
			
			// aapt resource value: 0x7f03006c
			public const int global_sidemenu_faq_layout = 2130903148;
			
			// aapt resource value: 0x7f03006d
			public const int global_sidemenu_item = 2130903149;
			
			// aapt resource value: 0x7f03006e
			public const int global_sidemenu_languages_item_layout = 2130903150;
			
			// aapt resource value: 0x7f03006f
			public const int global_sidemenu_languages_layout = 2130903151;
			
			// aapt resource value: 0x7f030070
			public const int global_sidemenu_layout = 2130903152;
			
			// aapt resource value: 0x7f030071
			public const int global_sidemenu_mailbox_layout = 2130903153;
			
			// aapt resource value: 0x7f030072
			public const int global_sidemenu_mailbox_list_item_canceldata_layout = 2130903154;
			
			// aapt resource value: 0x7f030073
			public const int global_sidemenu_mailbox_list_item_layout = 2130903155;
			
			// aapt resource value: 0x7f030074
			public const int global_sidemenu_mailbox_unread_list_item_layout = 2130903156;
			
			// aapt resource value: 0x7f030075
			public const int global_sidemenu_more_products_item = 2130903157;
			
			// aapt resource value: 0x7f030076
			public const int global_sidemenu_more_products_item_template_layout = 2130903158;
			
			// aapt resource value: 0x7f030077
			public const int global_sidemenu_other_layout = 2130903159;
			
			// aapt resource value: 0x7f030078
			public const int global_sidemenu_other_list_item_layout = 2130903160;
			
			// aapt resource value: 0x7f030079
			public const int global_sidemenu_privacypolicy_layout = 2130903161;
			
			// aapt resource value: 0x7f03007a
			public const int global_sidemenu_promotion_item_layout = 2130903162;
			
			// aapt resource value: 0x7f03007b
			public const int global_sidemenu_promotions_layout = 2130903163;
			
			// aapt resource value: 0x7f03007c
			public const int global_sidemenu_responsiblegaming_layout = 2130903164;
			
			// aapt resource value: 0x7f03007d
			public const int global_sidemenu_termsandconditions_layout = 2130903165;
			
			// aapt resource value: 0x7f03007e
			public const int global_ticket = 2130903166;
			
			// aapt resource value: 0x7f03007f
			public const int global_tooltip = 2130903167;
			
			// aapt resource value: 0x7f030080
			public const int global_version_layout = 2130903168;
			
			// aapt resource value: 0x7f030081
			public const int global_withdraw_check_layout = 2130903169;
			
			// aapt resource value: 0x7f030082
			public const int homefragment = 2130903170;
			
			// aapt resource value: 0x7f030083
			public const int loading_bar = 2130903171;
			
			// aapt resource value: 0x7f030084
			public const int loading_button = 2130903172;
			
			// aapt resource value: 0x7f030085
			public const int notification_media_action = 2130903173;
			
			// aapt resource value: 0x7f030086
			public const int notification_media_cancel_action = 2130903174;
			
			// aapt resource value: 0x7f030087
			public const int notification_template_big_media = 2130903175;
			
			// aapt resource value: 0x7f030088
			public const int notification_template_big_media_narrow = 2130903176;
			
			// aapt resource value: 0x7f030089
			public const int notification_template_lines = 2130903177;
			
			// aapt resource value: 0x7f03008a
			public const int notification_template_media = 2130903178;
			
			// aapt resource value: 0x7f03008b
			public const int notification_template_part_chronometer = 2130903179;
			
			// aapt resource value: 0x7f03008c
			public const int notification_template_part_time = 2130903180;
			
			// aapt resource value: 0x7f03008d
			public const int number_edit_drop_down_control = 2130903181;
			
			// aapt resource value: 0x7f03008e
			public const int psts_tab = 2130903182;
			
			// aapt resource value: 0x7f03008f
			public const int registerfragment = 2130903183;
			
			// aapt resource value: 0x7f030090
			public const int select_dialog_item_material = 2130903184;
			
			// aapt resource value: 0x7f030091
			public const int select_dialog_multichoice_material = 2130903185;
			
			// aapt resource value: 0x7f030092
			public const int select_dialog_singlechoice_material = 2130903186;
			
			// aapt resource value: 0x7f030093
			public const int SplashScreen = 2130903187;
			
			// aapt resource value: 0x7f030094
			public const int sport_bettingslip_footer_layout = 2130903188;
			
			// aapt resource value: 0x7f030095
			public const int sport_bettingslip_header_layout = 2130903189;
			
			// aapt resource value: 0x7f030096
			public const int sport_bettingslip_keyboard_amount_thirdrow = 2130903190;
			
			// aapt resource value: 0x7f030097
			public const int sport_bettingslip_layout = 2130903191;
			
			// aapt resource value: 0x7f030098
			public const int sport_bettingslip_multiple_collapsed_layout = 2130903192;
			
			// aapt resource value: 0x7f030099
			public const int sport_bettingslip_multiple_expanded_layout = 2130903193;
			
			// aapt resource value: 0x7f03009a
			public const int sport_bettingslip_recap_flat_confirmation_footer = 2130903194;
			
			// aapt resource value: 0x7f03009b
			public const int sport_bettingslip_recap_flat_confirmation_header = 2130903195;
			
			// aapt resource value: 0x7f03009c
			public const int sport_bettingslip_recap_flat_confirmation_header_details = 2130903196;
			
			// aapt resource value: 0x7f03009d
			public const int sport_bettingslip_recap_flat_footer_item = 2130903197;
			
			// aapt resource value: 0x7f03009e
			public const int sport_bettingslip_recap_flat_header_item = 2130903198;
			
			// aapt resource value: 0x7f03009f
			public const int sport_bettingslip_recap_flat_secondchance_header = 2130903199;
			
			// aapt resource value: 0x7f0300a0
			public const int sport_bettingslip_recap_flat_secondchance_selection_item = 2130903200;
			
			// aapt resource value: 0x7f0300a1
			public const int sport_bettingslip_recap_flat_selection_item = 2130903201;
			
			// aapt resource value: 0x7f0300a2
			public const int sport_bettingslip_recap_flat_selection_item_btm_line_layout = 2130903202;
			
			// aapt resource value: 0x7f0300a3
			public const int sport_bettingslip_recap_footer_layout = 2130903203;
			
			// aapt resource value: 0x7f0300a4
			public const int sport_bettingslip_recap_header_layout = 2130903204;
			
			// aapt resource value: 0x7f0300a5
			public const int sport_bettingslip_recap_palavv_layout = 2130903205;
			
			// aapt resource value: 0x7f0300a6
			public const int sport_bettingslip_selection_row_layout = 2130903206;
			
			// aapt resource value: 0x7f0300a7
			public const int sport_bettingslip_slider_bt_layout = 2130903207;
			
			// aapt resource value: 0x7f0300a8
			public const int sport_bettingslip_slider_layout = 2130903208;
			
			// aapt resource value: 0x7f0300a9
			public const int sport_bettingslip_slider_section_item = 2130903209;
			
			// aapt resource value: 0x7f0300aa
			public const int sport_bettingslip_slider_section_overlay_item = 2130903210;
			
			// aapt resource value: 0x7f0300ab
			public const int sport_bettingslip_slider_section_overlay_separator = 2130903211;
			
			// aapt resource value: 0x7f0300ac
			public const int sport_bettingslip_slider_section_separator = 2130903212;
			
			// aapt resource value: 0x7f0300ad
			public const int sport_bettingslip_small_mode_layout = 2130903213;
			
			// aapt resource value: 0x7f0300ae
			public const int sport_bettingslip_stake_control = 2130903214;
			
			// aapt resource value: 0x7f0300af
			public const int sport_bettingslip_system_collapsed_layout = 2130903215;
			
			// aapt resource value: 0x7f0300b0
			public const int sport_bettingslip_system_expanded_layout = 2130903216;
			
			// aapt resource value: 0x7f0300b1
			public const int sport_bettingslip_system_spinner_item = 2130903217;
			
			// aapt resource value: 0x7f0300b2
			public const int sport_bs_recap_flat_confirmation_header_details_cnt_l = 2130903218;
			
			// aapt resource value: 0x7f0300b3
			public const int sport_bs_recap_footer_bottom_line_layout = 2130903219;
			
			// aapt resource value: 0x7f0300b4
			public const int sport_calendar_flat_x1_item = 2130903220;
			
			// aapt resource value: 0x7f0300b5
			public const int sport_calendar_flat_x2_item = 2130903221;
			
			// aapt resource value: 0x7f0300b6
			public const int sport_calendar_flat_x2_no_event_item = 2130903222;
			
			// aapt resource value: 0x7f0300b7
			public const int sport_calendar_flat_x3_item = 2130903223;
			
			// aapt resource value: 0x7f0300b8
			public const int sport_calendar_flat_x3_no_event_item = 2130903224;
			
			// aapt resource value: 0x7f0300b9
			public const int sport_calendar_layout = 2130903225;
			
			// aapt resource value: 0x7f0300ba
			public const int sport_cashout_bet_detail_layout = 2130903226;
			
			// aapt resource value: 0x7f0300bb
			public const int sport_cashout_layout = 2130903227;
			
			// aapt resource value: 0x7f0300bc
			public const int sport_cashout_nobets_layout = 2130903228;
			
			// aapt resource value: 0x7f0300bd
			public const int sport_cashout_slider_layout = 2130903229;
			
			// aapt resource value: 0x7f0300be
			public const int sport_cashout_title_layout = 2130903230;
			
			// aapt resource value: 0x7f0300bf
			public const int sport_competition_layout = 2130903231;
			
			// aapt resource value: 0x7f0300c0
			public const int sport_composition_player_item = 2130903232;
			
			// aapt resource value: 0x7f0300c1
			public const int sport_container_detail_layout = 2130903233;
			
			// aapt resource value: 0x7f0300c2
			public const int sport_container_layout = 2130903234;
			
			// aapt resource value: 0x7f0300c3
			public const int sport_container_tabs_title = 2130903235;
			
			// aapt resource value: 0x7f0300c4
			public const int sport_date_competition_header_item = 2130903236;
			
			// aapt resource value: 0x7f0300c5
			public const int sport_date_filter_item = 2130903237;
			
			// aapt resource value: 0x7f0300c6
			public const int sport_date_filter_layout = 2130903238;
			
			// aapt resource value: 0x7f0300c7
			public const int sport_date_filter_selected_item = 2130903239;
			
			// aapt resource value: 0x7f0300c8
			public const int sport_discover_cashout_layout = 2130903240;
			
			// aapt resource value: 0x7f0300c9
			public const int sport_empty = 2130903241;
			
			// aapt resource value: 0x7f0300ca
			public const int sport_event_title = 2130903242;
			
			// aapt resource value: 0x7f0300cb
			public const int sport_flat_bettorlogic_item = 2130903243;
			
			// aapt resource value: 0x7f0300cc
			public const int sport_flat_live_comment_item = 2130903244;
			
			// aapt resource value: 0x7f0300cd
			public const int sport_flat_market_bet_now_item = 2130903245;
			
			// aapt resource value: 0x7f0300ce
			public const int sport_flat_market_bet_now_no_event_item = 2130903246;
			
			// aapt resource value: 0x7f0300cf
			public const int sport_flat_market_header_item = 2130903247;
			
			// aapt resource value: 0x7f0300d0
			public const int sport_flat_market_layout = 2130903248;
			
			// aapt resource value: 0x7f0300d1
			public const int sport_flat_market_see_less_item = 2130903249;
			
			// aapt resource value: 0x7f0300d2
			public const int sport_flat_market_see_more_item = 2130903250;
			
			// aapt resource value: 0x7f0300d3
			public const int sport_flat_market_suspended_layout = 2130903251;
			
			// aapt resource value: 0x7f0300d4
			public const int sport_flat_market_triple_selection_carousel_layout = 2130903252;
			
			// aapt resource value: 0x7f0300d5
			public const int sport_flat_market_type_categories_filter_item = 2130903253;
			
			// aapt resource value: 0x7f0300d6
			public const int sport_flat_market_x1_item = 2130903254;
			
			// aapt resource value: 0x7f0300d7
			public const int sport_flat_market_x2_item = 2130903255;
			
			// aapt resource value: 0x7f0300d8
			public const int sport_flat_market_x3_item = 2130903256;
			
			// aapt resource value: 0x7f0300d9
			public const int sport_flat_match_header = 2130903257;
			
			// aapt resource value: 0x7f0300da
			public const int sport_grids_layout = 2130903258;
			
			// aapt resource value: 0x7f0300db
			public const int sport_home_carousel_item = 2130903259;
			
			// aapt resource value: 0x7f0300dc
			public const int sport_home_carousel_item_live = 2130903260;
			
			// aapt resource value: 0x7f0300dd
			public const int sport_home_carousel_item_one_selection = 2130903261;
			
			// aapt resource value: 0x7f0300de
			public const int sport_home_carousel_item_three_selections = 2130903262;
			
			// aapt resource value: 0x7f0300df
			public const int sport_home_carousel_item_two_selections = 2130903263;
			
			// aapt resource value: 0x7f0300e0
			public const int sport_home_carousel_layout = 2130903264;
			
			// aapt resource value: 0x7f0300e1
			public const int sport_home_header_item = 2130903265;
			
			// aapt resource value: 0x7f0300e2
			public const int sport_home_layout = 2130903266;
			
			// aapt resource value: 0x7f0300e3
			public const int sport_home_nocontent = 2130903267;
			
			// aapt resource value: 0x7f0300e4
			public const int sport_live_flat_competition_item = 2130903268;
			
			// aapt resource value: 0x7f0300e5
			public const int sport_live_flat_liteScore_item = 2130903269;
			
			// aapt resource value: 0x7f0300e6
			public const int sport_live_layout = 2130903270;
			
			// aapt resource value: 0x7f0300e7
			public const int sport_live_statistic_item = 2130903271;
			
			// aapt resource value: 0x7f0300e8
			public const int sport_live_teamcompositon = 2130903272;
			
			// aapt resource value: 0x7f0300e9
			public const int sport_lives_header_item = 2130903273;
			
			// aapt resource value: 0x7f0300ea
			public const int sport_lives_layout = 2130903274;
			
			// aapt resource value: 0x7f0300eb
			public const int sport_lives_row_layout = 2130903275;
			
			// aapt resource value: 0x7f0300ec
			public const int sport_lives_see_more_item = 2130903276;
			
			// aapt resource value: 0x7f0300ed
			public const int sport_market_type_categories_item = 2130903277;
			
			// aapt resource value: 0x7f0300ee
			public const int sport_market_type_categories_layout = 2130903278;
			
			// aapt resource value: 0x7f0300ef
			public const int sport_match_layout = 2130903279;
			
			// aapt resource value: 0x7f0300f0
			public const int sport_no_event_available = 2130903280;
			
			// aapt resource value: 0x7f0300f1
			public const int sport_normal_header_item = 2130903281;
			
			// aapt resource value: 0x7f0300f2
			public const int sport_outrights_bet_now_item = 2130903282;
			
			// aapt resource value: 0x7f0300f3
			public const int sport_popular_header_item = 2130903283;
			
			// aapt resource value: 0x7f0300f4
			public const int sport_prelives_see_more_item = 2130903284;
			
			// aapt resource value: 0x7f0300f5
			public const int sport_sidemenu_alerts_item_layout = 2130903285;
			
			// aapt resource value: 0x7f0300f6
			public const int sport_sidemenu_alerts_layout = 2130903286;
			
			// aapt resource value: 0x7f0300f7
			public const int sport_sidemenu_item = 2130903287;
			
			// aapt resource value: 0x7f0300f8
			public const int sport_sidemenu_item_label = 2130903288;
			
			// aapt resource value: 0x7f0300f9
			public const int sport_sport_filter_item = 2130903289;
			
			// aapt resource value: 0x7f0300fa
			public const int sport_sport_filter_layout = 2130903290;
			
			// aapt resource value: 0x7f0300fb
			public const int sport_sport_filter_selected_item = 2130903291;
			
			// aapt resource value: 0x7f0300fc
			public const int sport_sports_competition_item = 2130903292;
			
			// aapt resource value: 0x7f0300fd
			public const int sport_sports_footer_container_layout = 2130903293;
			
			// aapt resource value: 0x7f0300fe
			public const int sport_sports_layout = 2130903294;
			
			// aapt resource value: 0x7f0300ff
			public const int sport_sports_sport_item = 2130903295;
			
			// aapt resource value: 0x7f030100
			public const int support_simple_spinner_dropdown_item = 2130903296;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Raw
		{
			
			// aapt resource value: 0x7f070000
			public const int gtm_analytics = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int gtm_pwm7nl = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int gtm_wlc2mh = 2131165186;
			
			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f08004d
			public const int ApiTimeoutInSeconds = 2131230797;
			
			// aapt resource value: 0x7f080042
			public const int ApplicationName = 2131230786;
			
			// aapt resource value: 0x7f080052
			public const int AppsFlyerKey = 2131230802;
			
			// aapt resource value: 0x7f080043
			public const int ChannelId = 2131230787;
			
			// aapt resource value: 0x7f080044
			public const int ChannelIdTablet = 2131230788;
			
			// aapt resource value: 0x7f08004e
			public const int FenbeTixPushAppId = 2131230798;
			
			// aapt resource value: 0x7f08004f
			public const int FenbeTixPushToken = 2131230799;
			
			// aapt resource value: 0x7f080050
			public const int FenbeTixSubscriberKey = 2131230800;
			
			// aapt resource value: 0x7f080051
			public const int GcmSenderId = 2131230801;
			
			// aapt resource value: 0x7f080053
			public const int GtmContainerId = 2131230803;
			
			// aapt resource value: 0x7f080054
			public const int GtmResourceId = 2131230804;
			
			// aapt resource value: 0x7f080032
			public const int Hello = 2131230770;
			
			// aapt resource value: 0x7f08005f
			public const int IsMultipleBonusActivated = 2131230815;
			
			// aapt resource value: 0x7f080059
			public const int MaximumLiveStakeAmount = 2131230809;
			
			// aapt resource value: 0x7f08005a
			public const int MaximumNumberOfStakes = 2131230810;
			
			// aapt resource value: 0x7f080058
			public const int MaximumPreLiveStakeAmount = 2131230808;
			
			// aapt resource value: 0x7f080055
			public const int MinimumOddsLimit = 2131230805;
			
			// aapt resource value: 0x7f080056
			public const int MinimumOddsLimitLive = 2131230806;
			
			// aapt resource value: 0x7f080057
			public const int MinimumStakeAmount = 2131230807;
			
			// aapt resource value: 0x7f08005b
			public const int OddsFormat = 2131230811;
			
			// aapt resource value: 0x7f08005c
			public const int OddsSeparator = 2131230812;
			
			// aapt resource value: 0x7f08005e
			public const int RefreshTimeBSLive = 2131230814;
			
			// aapt resource value: 0x7f08005d
			public const int RefreshTimeBSPreLive = 2131230813;
			
			// aapt resource value: 0x7f080045
			public const int UniverseId = 2131230789;
			
			// aapt resource value: 0x7f080048
			public const int WebApiBaseUrlGlobal = 2131230792;
			
			// aapt resource value: 0x7f080047
			public const int WebApiBaseUrlUniverse = 2131230791;
			
			// aapt resource value: 0x7f08004a
			public const int WebAppBaseUrlGlobal = 2131230794;
			
			// aapt resource value: 0x7f080049
			public const int WebAppBaseUrlUniverse = 2131230793;
			
			// aapt resource value: 0x7f08004b
			public const int WebAppSsoBaseUrlUniverse = 2131230795;
			
			// aapt resource value: 0x7f08004c
			public const int XamarinInsightKey = 2131230796;
			
			// aapt resource value: 0x7f08001f
			public const int abc_action_bar_home_description = 2131230751;
			
			// aapt resource value: 0x7f080020
			public const int abc_action_bar_home_description_format = 2131230752;
			
			// aapt resource value: 0x7f080021
			public const int abc_action_bar_home_subtitle_description_format = 2131230753;
			
			// aapt resource value: 0x7f080022
			public const int abc_action_bar_up_description = 2131230754;
			
			// aapt resource value: 0x7f080023
			public const int abc_action_menu_overflow_description = 2131230755;
			
			// aapt resource value: 0x7f080024
			public const int abc_action_mode_done = 2131230756;
			
			// aapt resource value: 0x7f080025
			public const int abc_activity_chooser_view_see_all = 2131230757;
			
			// aapt resource value: 0x7f080026
			public const int abc_activitychooserview_choose_application = 2131230758;
			
			// aapt resource value: 0x7f080027
			public const int abc_search_hint = 2131230759;
			
			// aapt resource value: 0x7f080028
			public const int abc_searchview_description_clear = 2131230760;
			
			// aapt resource value: 0x7f080029
			public const int abc_searchview_description_query = 2131230761;
			
			// aapt resource value: 0x7f08002a
			public const int abc_searchview_description_search = 2131230762;
			
			// aapt resource value: 0x7f08002b
			public const int abc_searchview_description_submit = 2131230763;
			
			// aapt resource value: 0x7f08002c
			public const int abc_searchview_description_voice = 2131230764;
			
			// aapt resource value: 0x7f08002d
			public const int abc_shareactionprovider_share_with = 2131230765;
			
			// aapt resource value: 0x7f08002e
			public const int abc_shareactionprovider_share_with_application = 2131230766;
			
			// aapt resource value: 0x7f08002f
			public const int abc_toolbar_collapse_description = 2131230767;
			
			// aapt resource value: 0x7f080046
			public const int app_name = 2131230790;
			
			// aapt resource value: 0x7f080031
			public const int appbar_scrolling_view_behavior = 2131230769;
			
			// aapt resource value: 0x7f080001
			public const int auth_google_play_services_client_facebook_display_name = 2131230721;
			
			// aapt resource value: 0x7f080000
			public const int auth_google_play_services_client_google_display_name = 2131230720;
			
			// aapt resource value: 0x7f080040
			public const int back = 2131230784;
			
			// aapt resource value: 0x7f08003f
			public const int brandColorString = 2131230783;
			
			// aapt resource value: 0x7f080018
			public const int common_google_play_services_api_unavailable_text = 2131230744;
			
			// aapt resource value: 0x7f08000a
			public const int common_google_play_services_enable_button = 2131230730;
			
			// aapt resource value: 0x7f080009
			public const int common_google_play_services_enable_text = 2131230729;
			
			// aapt resource value: 0x7f080008
			public const int common_google_play_services_enable_title = 2131230728;
			
			// aapt resource value: 0x7f080007
			public const int common_google_play_services_install_button = 2131230727;
			
			// aapt resource value: 0x7f080005
			public const int common_google_play_services_install_text_phone = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int common_google_play_services_install_text_tablet = 2131230726;
			
			// aapt resource value: 0x7f080004
			public const int common_google_play_services_install_title = 2131230724;
			
			// aapt resource value: 0x7f080013
			public const int common_google_play_services_invalid_account_text = 2131230739;
			
			// aapt resource value: 0x7f080012
			public const int common_google_play_services_invalid_account_title = 2131230738;
			
			// aapt resource value: 0x7f080011
			public const int common_google_play_services_network_error_text = 2131230737;
			
			// aapt resource value: 0x7f080010
			public const int common_google_play_services_network_error_title = 2131230736;
			
			// aapt resource value: 0x7f080003
			public const int common_google_play_services_notification_ticker = 2131230723;
			
			// aapt resource value: 0x7f08001c
			public const int common_google_play_services_restricted_profile_text = 2131230748;
			
			// aapt resource value: 0x7f08001b
			public const int common_google_play_services_restricted_profile_title = 2131230747;
			
			// aapt resource value: 0x7f08001a
			public const int common_google_play_services_sign_in_failed_text = 2131230746;
			
			// aapt resource value: 0x7f080019
			public const int common_google_play_services_sign_in_failed_title = 2131230745;
			
			// aapt resource value: 0x7f080002
			public const int common_google_play_services_unknown_issue = 2131230722;
			
			// aapt resource value: 0x7f080015
			public const int common_google_play_services_unsupported_text = 2131230741;
			
			// aapt resource value: 0x7f080014
			public const int common_google_play_services_unsupported_title = 2131230740;
			
			// aapt resource value: 0x7f080016
			public const int common_google_play_services_update_button = 2131230742;
			
			// aapt resource value: 0x7f08000c
			public const int common_google_play_services_update_text = 2131230732;
			
			// aapt resource value: 0x7f08000b
			public const int common_google_play_services_update_title = 2131230731;
			
			// aapt resource value: 0x7f08000f
			public const int common_google_play_services_updating_text = 2131230735;
			
			// aapt resource value: 0x7f08000e
			public const int common_google_play_services_updating_title = 2131230734;
			
			// aapt resource value: 0x7f08000d
			public const int common_google_play_services_wear_update_text = 2131230733;
			
			// aapt resource value: 0x7f080017
			public const int common_open_on_phone = 2131230743;
			
			// aapt resource value: 0x7f08001d
			public const int common_signin_button_text = 2131230749;
			
			// aapt resource value: 0x7f08001e
			public const int common_signin_button_text_long = 2131230750;
			
			// aapt resource value: 0x7f08003e
			public const int isMultipleBonusActivated = 2131230782;
			
			// aapt resource value: 0x7f080033
			public const int library_name = 2131230771;
			
			// aapt resource value: 0x7f080038
			public const int maximumLiveStakeAmount = 2131230776;
			
			// aapt resource value: 0x7f080039
			public const int maximumNumberOfStakes = 2131230777;
			
			// aapt resource value: 0x7f080037
			public const int maximumPreLiveStakeAmount = 2131230775;
			
			// aapt resource value: 0x7f080034
			public const int minimumOddsLimit = 2131230772;
			
			// aapt resource value: 0x7f080035
			public const int minimumOddsLimitLive = 2131230773;
			
			// aapt resource value: 0x7f080036
			public const int minimumStakeAmount = 2131230774;
			
			// aapt resource value: 0x7f08003a
			public const int oddsFormat = 2131230778;
			
			// aapt resource value: 0x7f08003b
			public const int oddsSeparator = 2131230779;
			
			// aapt resource value: 0x7f08003d
			public const int refreshTimeBSLive = 2131230781;
			
			// aapt resource value: 0x7f08003c
			public const int refreshTimeBSPreLive = 2131230780;
			
			// aapt resource value: 0x7f080030
			public const int status_bar_notification_info_overflow = 2131230768;
			
			// aapt resource value: 0x7f080041
			public const int updateManagementIdentity = 2131230785;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
