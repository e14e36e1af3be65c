#pragma warning disable 1591

namespace Sport.AppAndroid.Core
{
	// The resource ids that this library's code reads, with the values of the app's resources
	// (Sport.AppAndroid.Evsavel.Fr.Resource), as Xamarin.Android gives a library the app's ids.
	public partial class Resource
	{
		public partial class Animation
		{
			public const int LoadingButton_arrow_spin = 2130968578;
			public const int slide_out_bottom = 2130968579;
			public const int sport_details_slide_in_right = 2130968580;
			public const int sport_details_slide_out_right = 2130968581;
			public const int sport_details_stand_still = 2130968582;
			public const int sport_viewpager_indicator_fadeout = 2130968583;
		}
		public partial class Color
		{
			public const int brandColor = 2131361876;
			public const int drawerShadow = 2131361900;
			public const int errorBs = 2131362048;
			public const int liveButtonNotSelected = 2131362049;
			public const int liveButtonSelected = 2131362050;
			public const int liveButtonTextNotSelected = 2131362051;
			public const int liveButtonTextSelected = 2131362052;
			public const int oddsBackgroundNotSelected = 2131362053;
			public const int oddsBackgroundSelected = 2131362054;
			public const int oddsTextNotSelected = 2131362055;
			public const int oddsTextSelected = 2131362056;
			public const int preliveButtonNotSelected = 2131362057;
			public const int preliveButtonSelected = 2131362058;
			public const int preliveButtonTextNotSelected = 2131362059;
			public const int preliveButtonTextSelected = 2131362060;
			public const int sliderGrey = 2131362061;
			public const int white = 2131361885;
		}
		public partial class Drawable
		{
			public const int global_popup_warning = 2130837734;
			public const int sport_favorite_selected = 2130837837;
			public const int sport_favorite_unselected = 2130837838;
			public const int sport_stats_icon_off = 2130837963;
			public const int sport_stats_icon_on = 2130837964;
		}
		public partial class Id
		{
			public const int betting_slip_slider_section_overlay_text = 2131493537;
			public const int btn11 = 2131493444;
			public const int btn112 = 2131493459;
			public const int btn12 = 2131493448;
			public const int btn122 = 2131493463;
			public const int btn13 = 2131493452;
			public const int btn132 = 2131493430;
			public const int btn14 = 2131493456;
			public const int btn142 = 2131493467;
			public const int btn21 = 2131493445;
			public const int btn212 = 2131493460;
			public const int btn22 = 2131493449;
			public const int btn222 = 2131493464;
			public const int btn23 = 2131493453;
			public const int btn232 = 2131493431;
			public const int btn24 = 2131493457;
			public const int btn242 = 2131493468;
			public const int btn31 = 2131493446;
			public const int btn312 = 2131493461;
			public const int btn32 = 2131493450;
			public const int btn322 = 2131493465;
			public const int btn33 = 2131493454;
			public const int btn332 = 2131493432;
			public const int btn41 = 2131493447;
			public const int btn412 = 2131493462;
			public const int btn42 = 2131493451;
			public const int btn422 = 2131493466;
			public const int btn43 = 2131493455;
			public const int btn432 = 2131493433;
			public const int carousel_home_selection_indicator = 2131493809;
			public const int carousel_home_selection_viewPager = 2131493808;
			public const int caroussel_market_selection_indicator = 2131493737;
			public const int caroussel_market_selection_viewPager = 2131493736;
			public const int cashout_confirm_no = 2131493634;
			public const int cashout_confirm_text = 2131493632;
			public const int cashout_confirm_text2 = 2131493633;
			public const int cashout_confirm_title = 2131493631;
			public const int cashout_confirm_yes = 2131493635;
			public const int cashout_dialog_close = 2131493640;
			public const int cashout_dialog_text = 2131493637;
			public const int cashout_dialog_text2 = 2131493639;
			public const int cashout_dialog_title = 2131493636;
			public const int cashout_loading_container = 2131493642;
			public const int cashout_loading_image_view = 2131493643;
			public const int cashout_success_message_layout = 2131493638;
			public const int cashout_vms_list = 2131493628;
			public const int cashout_warning_area = 2131493629;
			public const int cashout_warning_text = 2131493630;
			public const int delete_mode_btn = 2131493420;
			public const int discover_cashout_progressBar = 2131493716;
			public const int discover_cashout_webview = 2131493715;
			public const int empty_zone = 2131493408;
			public const int frame_multi = 2131493473;
			public const int frame_slider = 2131493530;
			public const int frame_system = 2131493547;
			public const int fullSizeVideoLayout = 2131493717;
			public const int global_container = 2131493223;
			public const int grids_colossus_webview = 2131493774;
			public const int live_scoreboard_webview_id = 2131493822;
			public const int live_scoreboard_webview_loading_img = 2131493820;
			public const int live_scoreboard_webview_loading_progress_bar = 2131493821;
			public const int outsideOfKeyboard = 2131493440;
			public const int smallSizeVideoLayout = 2131493714;
			public const int sport_bet_reasonstobet = 2131493730;
			public const int sport_bettingslip_selections_swipe_list = 2131493436;
			public const int sport_bettingslip_smallmode_animation_selection_button = 2131493542;
			public const int sport_bettingslip_smallmode_open_bettingslip_button = 2131493540;
			public const int sport_bettingslip_smallmode_wrapper = 2131493539;
			public const int sport_bs_bullet = 2131493389;
			public const int sport_bs_close_bt = 2131493435;
			public const int sport_bs_live_bt = 2131493415;
			public const int sport_bs_multiple_collapsed = 2131493377;
			public const int sport_bs_multiple_expanded = 2131493378;
			public const int sport_bs_multiple_title_expanded = 2131493474;
			public const int sport_bs_recap_multipleboost_more_selections = 2131493394;
			public const int sport_bs_recap_tooltip = 2131493397;
			public const int sport_bs_recapbetplacementzone_flat_recap_list = 2131493439;
			public const int sport_bs_slider = 2131493382;
			public const int sport_bs_slider_bt_wrapper = 2131493419;
			public const int sport_bs_slider_sections_layout = 2131493531;
			public const int sport_bs_slider_sections_overlay = 2131493532;
			public const int sport_bs_slider_seekbar = 2131493533;
			public const int sport_bs_slider_separator = 2131493538;
			public const int sport_bs_small_frag = 2131493693;
			public const int sport_bs_stake_edit_text = 2131493513;
			public const int sport_bs_system_collapsed = 2131493380;
			public const int sport_bs_system_expanded = 2131493381;
			public const int sport_bs_system_title_expanded = 2131493548;
			public const int sport_bs_upcoming_bt = 2131493414;
			public const int sport_calendar_date_filter = 2131493603;
			public const int sport_calendar_event_market_list = 2131493613;
			public const int sport_calendar_filters = 2131493602;
			public const int sport_calendar_filters_collapse = 2131493610;
			public const int sport_calendar_filters_expand = 2131493605;
			public const int sport_calendar_sport_filter = 2131493604;
			public const int sport_cashout_slider = 2131493655;
			public const int sport_compet_favorite_icon = 2131493768;
			public const int sport_competition_event_market_list = 2131493669;
			public const int sport_container_detail_left_indicator = 2131493691;
			public const int sport_container_detail_right_indicator = 2131493692;
			public const int sport_content_simplecontainer_detail = 2131493686;
			public const int sport_date_filter = 2131493709;
			public const int sport_flat_live_match_list = 2131493824;
			public const int sport_flat_match_list = 2131493865;
			public const int sport_footer_container_detail = 2131493690;
			public const int sport_header_container = 2131493696;
			public const int sport_header_container_detail = 2131493685;
			public const int sport_home_markets_list = 2131493812;
			public const int sport_live_labelteams_separator = 2131493823;
			public const int sport_live_page = 2131493818;
			public const int sport_live_upcoming_events_list = 2131493856;
			public const int sport_lives_filters = 2131493850;
			public const int sport_lives_filters_collapse = 2131493854;
			public const int sport_lives_filters_expand = 2131493852;
			public const int sport_lives_sport_filter = 2131493851;
			public const int sport_main_id = 2131493694;
			public const int sport_main_menu_container = 2131493699;
			public const int sport_remaining_cashout = 2131493656;
			public const int sport_slider_block = 2131493652;
			public const int sport_sport_filter = 2131493885;
			public const int sport_sports_accordion = 2131493892;
			public const int sport_sports_footer_container = 2131493891;
			public const int sport_statistic_libelle = 2131493826;
			public const int sport_statistic_team_one_bar = 2131493828;
			public const int sport_statistic_team_one_progress = 2131493827;
			public const int sport_statistic_team_two_bar = 2131493832;
			public const int sport_statistic_team_two_progress = 2131493831;
			public const int sport_tabs = 2131493688;
			public const int sport_viewpager = 2131493697;
			public const int sport_viewpager_detail = 2131493687;
			public const int stake_edit_text_control = 2131493543;
			public const int superkeyboard1 = 2131493442;
			public const int superkeyboard2 = 2131493458;
			public const int textView = 2131493006;
		}
		public partial class Layout
		{
			public const int fragment_card = 2130903076;
			public const int global_footer_layout = 2130903111;
			public const int global_partnerbanner_layout = 2130903128;
			public const int sport_bettingslip_footer_layout = 2130903188;
			public const int sport_bettingslip_header_layout = 2130903189;
			public const int sport_bettingslip_layout = 2130903191;
			public const int sport_bettingslip_recap_flat_confirmation_footer = 2130903194;
			public const int sport_bettingslip_recap_flat_confirmation_header = 2130903195;
			public const int sport_bettingslip_recap_flat_confirmation_header_details = 2130903196;
			public const int sport_bettingslip_recap_flat_footer_item = 2130903197;
			public const int sport_bettingslip_recap_flat_header_item = 2130903198;
			public const int sport_bettingslip_recap_flat_secondchance_header = 2130903199;
			public const int sport_bettingslip_recap_flat_secondchance_selection_item = 2130903200;
			public const int sport_bettingslip_recap_flat_selection_item = 2130903201;
			public const int sport_bettingslip_recap_footer_layout = 2130903203;
			public const int sport_bettingslip_recap_header_layout = 2130903204;
			public const int sport_bettingslip_selection_row_layout = 2130903206;
			public const int sport_bettingslip_slider_section_item = 2130903209;
			public const int sport_bettingslip_slider_section_overlay_item = 2130903210;
			public const int sport_bettingslip_slider_section_overlay_separator = 2130903211;
			public const int sport_bettingslip_slider_section_separator = 2130903212;
			public const int sport_bettingslip_small_mode_layout = 2130903213;
			public const int sport_calendar_flat_x1_item = 2130903220;
			public const int sport_calendar_flat_x2_item = 2130903221;
			public const int sport_calendar_flat_x2_no_event_item = 2130903222;
			public const int sport_calendar_flat_x3_item = 2130903223;
			public const int sport_calendar_flat_x3_no_event_item = 2130903224;
			public const int sport_calendar_layout = 2130903225;
			public const int sport_cashout_bet_detail_layout = 2130903226;
			public const int sport_cashout_layout = 2130903227;
			public const int sport_cashout_nobets_layout = 2130903228;
			public const int sport_cashout_slider_layout = 2130903229;
			public const int sport_cashout_title_layout = 2130903230;
			public const int sport_competition_layout = 2130903231;
			public const int sport_container_detail_layout = 2130903233;
			public const int sport_container_layout = 2130903234;
			public const int sport_container_tabs_title = 2130903235;
			public const int sport_date_competition_header_item = 2130903236;
			public const int sport_date_filter_item = 2130903237;
			public const int sport_date_filter_layout = 2130903238;
			public const int sport_date_filter_selected_item = 2130903239;
			public const int sport_discover_cashout_layout = 2130903240;
			public const int sport_empty = 2130903241;
			public const int sport_event_title = 2130903242;
			public const int sport_flat_bettorlogic_item = 2130903243;
			public const int sport_flat_market_bet_now_item = 2130903245;
			public const int sport_flat_market_bet_now_no_event_item = 2130903246;
			public const int sport_flat_market_header_item = 2130903247;
			public const int sport_flat_market_see_less_item = 2130903249;
			public const int sport_flat_market_see_more_item = 2130903250;
			public const int sport_flat_market_suspended_layout = 2130903251;
			public const int sport_flat_market_triple_selection_carousel_layout = 2130903252;
			public const int sport_flat_market_type_categories_filter_item = 2130903253;
			public const int sport_flat_market_x1_item = 2130903254;
			public const int sport_flat_market_x2_item = 2130903255;
			public const int sport_flat_market_x3_item = 2130903256;
			public const int sport_flat_match_header = 2130903257;
			public const int sport_grids_layout = 2130903258;
			public const int sport_home_carousel_item = 2130903259;
			public const int sport_home_carousel_item_live = 2130903260;
			public const int sport_home_carousel_item_one_selection = 2130903261;
			public const int sport_home_carousel_item_three_selections = 2130903262;
			public const int sport_home_carousel_item_two_selections = 2130903263;
			public const int sport_home_carousel_layout = 2130903264;
			public const int sport_home_layout = 2130903266;
			public const int sport_home_nocontent = 2130903267;
			public const int sport_live_flat_competition_item = 2130903268;
			public const int sport_live_flat_liteScore_item = 2130903269;
			public const int sport_live_layout = 2130903270;
			public const int sport_lives_header_item = 2130903273;
			public const int sport_lives_layout = 2130903274;
			public const int sport_lives_see_more_item = 2130903276;
			public const int sport_match_layout = 2130903279;
			public const int sport_no_event_available = 2130903280;
			public const int sport_normal_header_item = 2130903281;
			public const int sport_outrights_bet_now_item = 2130903282;
			public const int sport_popular_header_item = 2130903283;
			public const int sport_prelives_see_more_item = 2130903284;
			public const int sport_sidemenu_item = 2130903287;
			public const int sport_sidemenu_item_label = 2130903288;
			public const int sport_sport_filter_item = 2130903289;
			public const int sport_sport_filter_layout = 2130903290;
			public const int sport_sport_filter_selected_item = 2130903291;
			public const int sport_sports_footer_container_layout = 2130903293;
			public const int sport_sports_layout = 2130903294;
		}
		public partial class String
		{
			public const int brandColorString = 2131230783;
			public const int isMultipleBonusActivated = 2131230782;
			public const int maximumLiveStakeAmount = 2131230776;
			public const int maximumNumberOfStakes = 2131230777;
			public const int maximumPreLiveStakeAmount = 2131230775;
			public const int minimumOddsLimit = 2131230772;
			public const int minimumOddsLimitLive = 2131230773;
			public const int minimumStakeAmount = 2131230774;
			public const int oddsFormat = 2131230778;
			public const int oddsSeparator = 2131230779;
			public const int refreshTimeBSLive = 2131230781;
			public const int refreshTimeBSPreLive = 2131230780;
		}
		public partial class Style
		{
			public const int multipleBoostTextHighlight = 2131623936;
			public const int sport_bettinglsip_dialog_animation = 2131623937;
			public const int sport_bettinglsip_dialog_theme = 2131623938;
		}
	}
}
