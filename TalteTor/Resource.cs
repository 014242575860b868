#pragma warning disable 1591

namespace TalteTor
{
	public partial class Resource
	{
		/// <summary>
		/// Identifiers for the mipmap images: map direction arrows and backgrounds, vehicle markers
		/// and menu icons. Each value follows the Android layout 0xPPTTEEEE: package 0x7f, type
		/// byte 0x03 for every mipmap here, then a 16-bit entry index. For example, arr_e is
		/// 0x7f030000, which is 2130903040 (type 0x03, entry 0). Values are assigned at build time,
		/// so a number must never be stored or persisted; use the named constant each time.
		/// </summary>
		public class Mipmap
		{
			// aapt resource value: 0x7f030000
			public const int arr_e = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int arr_n = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int arr_ne = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int arr_nw = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int arr_s = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int arr_se = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int arr_sw = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int arr_w = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int bg_c = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int bg_e = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int bg_n = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int bg_ne = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int bg_nw = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int bg_s = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int bg_se = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int bg_sw = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int bg_w = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int bus = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int bus_black = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int find_way_destination = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int find_way_source = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int ralritec = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int ic_add_white_24dp = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int ic_arrow_back_black_24dp = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int ic_arrow_back_white_24dp = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int ic_arrow_forward_black_24dp = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int ic_assignment_white_24dp = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int ic_bus_black_24dp = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int ic_bus_white_24dp = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int ic_call_black_24dp = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int ic_call_black_36dp = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int ic_clear_black_24dp = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int ic_create_white_24dp = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int ic_delete_white_24dp = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int ic_done_white_24dp = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int ic_flash_off_white_24dp = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int ic_flash_on_white_24dp = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int ic_gps_fixed_black_24dp = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int ic_gps_fixed_white_24dp = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int ic_info_outline_black_24dp = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int ic_label_off_white_24dp = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int ic_label_white_24dp = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int ic_language_black_24dp = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int ic_launcher = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int ic_mail_outline_black_24dp = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int ic_mail_outline_black_36dp = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int ic_mail_outline_white_24dp = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int ic_map_black_24dp = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int ic_map_white_24dp = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int ic_menu_white_24dp = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int ic_my_location_white_18dp = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int ic_notifications_none_black_24dp = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int ic_notifications_none_white_24dp = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int ic_palette_white_24dp = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int ic_payment_black_24dp = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int ic_playlist_add_check_white_24dp = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int ic_refresh_black_24dp = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int ic_routes_black_24dp = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int ic_scan_white_24 = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int ic_scan_white_24dp = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int ic_schedule_black_24dp = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int ic_search_black_24dp = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int ic_search_white_24dp = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int ic_settings_black_24dp = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int ic_stop_outline_black_24dp = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int ic_subject_white_24dp = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int ic_swap_horiz_black_24dp = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int ic_swap_horiz_white_24dp = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int ic_trip_add_white_24dp = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int ic_trip_add_white_24dp_sm = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int ic_trips_black_24dp = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int ic_trolley_black_24dp = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int ic_trolley_white_24dp = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int ic_visibility_off_white_24dp = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int ic_visibility_white_24dp = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int ic_volume_up_black_24dp = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int my_location = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int onay_tickets_bg = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int scan_hint = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int trips_bg = 2130903119;
			
			// aapt resource value: 0x7f030050
			public const int trolley = 2130903120;
			
			// aapt resource value: 0x7f030051
			public const int trolley_black = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int ic_filter = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int ic_filter_white = 2130903123;
			
			/// <summary>
			/// The static constructor runs before the first access to a non-constant member.
			/// Reading a const field is compiled into the caller as a literal, so such a read never
			/// triggers this constructor. Code that uses only these constants gets the build-time
			/// numbers.
			/// </summary>
			static Mipmap()
			{
				// The Xamarin.Android runtime uses this call to bring library resource identifiers
				// in line with the application's final values. Every nested class in this file
				// makes the same call, so whichever class is first initialised does the update.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor keeps the class from being instantiated; it exists only as a
			/// holder for constants.
			/// </summary>
			private Mipmap()
			{
			}
		}
		
		/// <summary>
		/// Identifiers for raw files: the horn sound and the two map style files. All three share
		/// type byte 0x09. For example, horn is 0x7f090000, which is 2131296256, and each following
		/// entry adds one. A raw resource is opened by identifier as an unprocessed stream, so the
		/// map style names here must match the file names in the raw resource folder.
		/// </summary>
		public class Raw
		{
			// aapt resource value: 0x7f090000
			public const int horn = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int Map_Style_No_Stops = 2131296257;
			
			// aapt resource value: 0x7f090002
			public const int Map_Style_Silver = 2131296258;
			
			/// <summary>
			/// Const reads of horn or the map styles are inlined, as in Mipmap, and do not run this
			/// constructor.
			/// </summary>
			static Raw()
			{
				// Same identifier update as in Mipmap. The order in which the nested classes are
				// first touched does not matter, because each makes the same call.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Instances are not allowed; only the constants are meant to be used.
			/// </summary>
			private Raw()
			{
			}
		}
		
		/// <summary>
		/// Identifiers for string entries. These include app text for routes, stops, trips, cards,
		/// balances, settings and the about screen, plus entries from the support, design and Play
		/// Services libraries (the abc_, mtrl_, common_ and behavior names). Every entry has type
		/// byte 0x0b. The fields are listed by name, not by value, so the numbers do not increase
		/// down the list: abc_font_family_body_1_material is 0x7f0b002e, but the entry after it is
		/// abc_menu_alt_shortcut_label at 0x7f0b001a. No code should assume ordering or contiguity
		/// between neighbouring names. For example, cancel is 0x7f0b0062, which is 2131427426
		/// (entry 0x62, or 98). The day names, monday at 0x75 through sunday at 0x7b, do happen to
		/// be consecutive, but nothing here guarantees that.
		/// </summary>
		public class String
		{
			// aapt resource value: 0x7f0b0012
			public const int abc_action_bar_home_description = 2131427346;
			
			// aapt resource value: 0x7f0b0013
			public const int abc_action_bar_up_description = 2131427347;
			
			// aapt resource value: 0x7f0b0014
			public const int abc_action_menu_overflow_description = 2131427348;
			
			// aapt resource value: 0x7f0b0015
			public const int abc_action_mode_done = 2131427349;
			
			// aapt resource value: 0x7f0b0016
			public const int abc_activity_chooser_view_see_all = 2131427350;
			
			// aapt resource value: 0x7f0b0017
			public const int abc_activitychooserview_choose_application = 2131427351;
			
			// aapt resource value: 0x7f0b0018
			public const int abc_capital_off = 2131427352;
			
			// aapt resource value: 0x7f0b0019
			public const int abc_capital_on = 2131427353;
			
			// aapt resource value: 0x7f0b002e
			public const int abc_font_family_body_1_material = 2131427374;
			
			// aapt resource value: 0x7f0b002f
			public const int abc_font_family_body_2_material = 2131427375;
			
			// aapt resource value: 0x7f0b0030
			public const int abc_font_family_button_material = 2131427376;
			
			// aapt resource value: 0x7f0b0031
			public const int abc_font_family_caption_material = 2131427377;
			
			// aapt resource value: 0x7f0b0032
			public const int abc_font_family_display_1_material = 2131427378;
			
			// aapt resource value: 0x7f0b0033
			public const int abc_font_family_display_2_material = 2131427379;
			
			// aapt resource value: 0x7f0b0034
			public const int abc_font_family_display_3_material = 2131427380;
			
			// aapt resource value: 0x7f0b0035
			public const int abc_font_family_display_4_material = 2131427381;
			
			// aapt resource value: 0x7f0b0036
			public const int abc_font_family_headline_material = 2131427382;
			
			// aapt resource value: 0x7f0b0037
			public const int abc_font_family_menu_material = 2131427383;
			
			// aapt resource value: 0x7f0b0038
			public const int abc_font_family_subhead_material = 2131427384;
			
			// aapt resource value: 0x7f0b0039
			public const int abc_font_family_title_material = 2131427385;
			
			// aapt resource value: 0x7f0b001a
			public const int abc_menu_alt_shortcut_label = 2131427354;
			
			// aapt resource value: 0x7f0b001b
			public const int abc_menu_ctrl_shortcut_label = 2131427355;
			
			// aapt resource value: 0x7f0b001c
			public const int abc_menu_delete_shortcut_label = 2131427356;
			
			// aapt resource value: 0x7f0b001d
			public const int abc_menu_enter_shortcut_label = 2131427357;
			
			// aapt resource value: 0x7f0b001e
			public const int abc_menu_function_shortcut_label = 2131427358;
			
			// aapt resource value: 0x7f0b001f
			public const int abc_menu_meta_shortcut_label = 2131427359;
			
			// aapt resource value: 0x7f0b0020
			public const int abc_menu_shift_shortcut_label = 2131427360;
			
			// aapt resource value: 0x7f0b0021
			public const int abc_menu_space_shortcut_label = 2131427361;
			
			// aapt resource value: 0x7f0b0022
			public const int abc_menu_sym_shortcut_label = 2131427362;
			
			// aapt resource value: 0x7f0b0023
			public const int abc_prepend_shortcut_label = 2131427363;
			
			// aapt resource value: 0x7f0b0024
			public const int abc_search_hint = 2131427364;
			
			// aapt resource value: 0x7f0b0025
			public const int abc_searchview_description_clear = 2131427365;
			
			// aapt resource value: 0x7f0b0026
			public const int abc_searchview_description_query = 2131427366;
			
			// aapt resource value: 0x7f0b0027
			public const int abc_searchview_description_search = 2131427367;
			
			// aapt resource value: 0x7f0b0028
			public const int abc_searchview_description_submit = 2131427368;
			
			// aapt resource value: 0x7f0b0029
			public const int abc_searchview_description_voice = 2131427369;
			
			// aapt resource value: 0x7f0b002a
			public const int abc_shareactionprovider_share_with = 2131427370;
			
			// aapt resource value: 0x7f0b002b
			public const int abc_shareactionprovider_share_with_application = 2131427371;
			
			// aapt resource value: 0x7f0b002c
			public const int abc_toolbar_collapse_description = 2131427372;
			
			// aapt resource value: 0x7f0b0050
			public const int about = 2131427408;
			
			// aapt resource value: 0x7f0b006c
			public const int activate_automatically = 2131427436;
			
			// aapt resource value: 0x7f0b0057
			public const int add_card = 2131427415;
			
			// aapt resource value: 0x7f0b0084
			public const int add_trip = 2131427460;
			
			// aapt resource value: 0x7f0b00bd
			public const int address_hint = 2131427517;
			
			// aapt resource value: 0x7f0b0048
			public const int app_name = 2131427400;
			
			// aapt resource value: 0x7f0b003a
			public const int appbar_scrolling_view_behavior = 2131427386;
			
			// aapt resource value: 0x7f0b00a6
			public const int back = 2131427494;
			
			// aapt resource value: 0x7f0b003b
			public const int bottom_sheet_behavior = 2131427387;
			
			// aapt resource value: 0x7f0b00ba
			public const int browse = 2131427514;
			
			// aapt resource value: 0x7f0b0062
			public const int cancel = 2131427426;
			
			// aapt resource value: 0x7f0b0093
			public const int card_delete_confirm = 2131427475;
			
			// aapt resource value: 0x7f0b008f
			public const int card_exists = 2131427471;
			
			// aapt resource value: 0x7f0b0067
			public const int card_number = 2131427431;
			
			// aapt resource value: 0x7f0b0068
			public const int card_number_hint = 2131427432;
			
			// aapt resource value: 0x7f0b0091
			public const int card_number_wrong = 2131427473;
			
			// aapt resource value: 0x7f0b0092
			public const int card_number_wrong_desc = 2131427474;
			
			// aapt resource value: 0x7f0b0090
			public const int card_same_name = 2131427472;
			
			// aapt resource value: 0x7f0b0069
			public const int card_type = 2131427433;
			
			// aapt resource value: 0x7f0b006a
			public const int card_type_hint = 2131427434;
			
			// aapt resource value: 0x7f0b004d
			public const int cards = 2131427405;
			
			// aapt resource value: 0x7f0b0094
			public const int cards_delete_confirm = 2131427476;
			
			// aapt resource value: 0x7f0b003c
			public const int character_counter_content_description = 2131427388;
			
			// aapt resource value: 0x7f0b003d
			public const int character_counter_pattern = 2131427389;
			
			// aapt resource value: 0x7f0b00b5
			public const int check_balance = 2131427509;
			
			// aapt resource value: 0x7f0b00c0
			public const int checking_balance = 2131427520;
			
			// aapt resource value: 0x7f0b005f
			public const int choose_color = 2131427423;
			
			// aapt resource value: 0x7f0b0001
			public const int common_google_play_services_enable_button = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int common_google_play_services_enable_text = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int common_google_play_services_enable_title = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int common_google_play_services_install_button = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int common_google_play_services_install_text = 2131427333;
			
			// aapt resource value: 0x7f0b0006
			public const int common_google_play_services_install_title = 2131427334;
			
			// aapt resource value: 0x7f0b0007
			public const int common_google_play_services_notification_channel_name = 2131427335;
			
			// aapt resource value: 0x7f0b0008
			public const int common_google_play_services_notification_ticker = 2131427336;
			
			// aapt resource value: 0x7f0b0000
			public const int common_google_play_services_unknown_issue = 2131427328;
			
			// aapt resource value: 0x7f0b0009
			public const int common_google_play_services_unsupported_text = 2131427337;
			
			// aapt resource value: 0x7f0b000a
			public const int common_google_play_services_update_button = 2131427338;
			
			// aapt resource value: 0x7f0b000b
			public const int common_google_play_services_update_text = 2131427339;
			
			// aapt resource value: 0x7f0b000c
			public const int common_google_play_services_update_title = 2131427340;
			
			// aapt resource value: 0x7f0b000d
			public const int common_google_play_services_updating_text = 2131427341;
			
			// aapt resource value: 0x7f0b000e
			public const int common_google_play_services_wear_update_text = 2131427342;
			
			// aapt resource value: 0x7f0b000f
			public const int common_open_on_phone = 2131427343;
			
			// aapt resource value: 0x7f0b0010
			public const int common_signin_button_text = 2131427344;
			
			// aapt resource value: 0x7f0b0011
			public const int common_signin_button_text_long = 2131427345;
			
			// aapt resource value: 0x7f0b0087
			public const int control_stop = 2131427463;
			
			// aapt resource value: 0x7f0b006d
			public const int control_stops = 2131427437;
			
			// aapt resource value: 0x7f0b004a
			public const int current_location = 2131427402;
			
			// aapt resource value: 0x7f0b007e
			public const int daily = 2131427454;
			
			// aapt resource value: 0x7f0b0074
			public const int days_of_week = 2131427444;
			
			// aapt resource value: 0x7f0b0052
			public const int delete = 2131427410;
			
			// aapt resource value: 0x7f0b0080
			public const int destination_point = 2131427456;
			
			// aapt resource value: 0x7f0b0082
			public const int destination_point_desc = 2131427458;
			
			// aapt resource value: 0x7f0b00ab
			public const int developer = 2131427499;
			
			// aapt resource value: 0x7f0b00ac
			public const int developer_value = 2131427500;
			
			// aapt resource value: 0x7f0b00b9
			public const int display_all_vehicles = 2131427513;
			
			// aapt resource value: 0x7f0b00a5
			public const int done = 2131427493;
			
			// aapt resource value: 0x7f0b0054
			public const int edit = 2131427412;
			
			// aapt resource value: 0x7f0b0058
			public const int edit_card = 2131427416;
			
			// aapt resource value: 0x7f0b0056
			public const int edit_stop_name = 2131427414;
			
			// aapt resource value: 0x7f0b0085
			public const int edit_trip = 2131427461;
			
			// aapt resource value: 0x7f0b005c
			public const int email = 2131427420;
			
			// aapt resource value: 0x7f0b00b1
			public const int email_value = 2131427505;
			
			// aapt resource value: 0x7f0b00a2
			public const int enable_location_service = 2131427490;
			
			// aapt resource value: 0x7f0b00a3
			public const int enable_location_service_desc = 2131427491;
			
			// aapt resource value: 0x7f0b003e
			public const int fab_transformation_scrim_behavior = 2131427390;
			
			// aapt resource value: 0x7f0b003f
			public const int fab_transformation_sheet_behavior = 2131427391;
			
			// aapt resource value: 0x7f0b0095
			public const int failed_loading_card_info = 2131427477;
			
			// aapt resource value: 0x7f0b0096
			public const int failed_loading_cards_info = 2131427478;
			
			// aapt resource value: 0x7f0b009b
			public const int failed_loading_routes = 2131427483;
			
			// aapt resource value: 0x7f0b00ce
			public const int find_stops_hint = 2131427534;
			
			// aapt resource value: 0x7f0b004e
			public const int find_way = 2131427406;
			
			// aapt resource value: 0x7f0b0079
			public const int friday = 2131427449;
			
			// aapt resource value: 0x7f0b0040
			public const int hide_bottom_view_on_scroll_behavior = 2131427392;
			
			// aapt resource value: 0x7f0b00c8
			public const int hide_menu = 2131427528;
			
			// aapt resource value: 0x7f0b00c4
			public const int hide_stop_names = 2131427524;
			
			// aapt resource value: 0x7f0b00bf
			public const int hide_vehicles = 2131427519;
			
			// aapt resource value: 0x7f0b00a0
			public const int km = 2131427488;
			
			// aapt resource value: 0x7f0b005e
			public const int language = 2131427422;
			
			// aapt resource value: 0x7f0b00c1
			public const int low_card_balance = 2131427521;
			
			// aapt resource value: 0x7f0b00c2
			public const int low_cards_balance = 2131427522;
			
			// aapt resource value: 0x7f0b00b3
			public const int map = 2131427507;
			
			// aapt resource value: 0x7f0b00b4
			public const int map_style = 2131427508;
			
			// aapt resource value: 0x7f0b0075
			public const int monday = 2131427445;
			
			// aapt resource value: 0x7f0b0065
			public const int monthly_pass = 2131427429;
			
			// aapt resource value: 0x7f0b0041
			public const int mtrl_chip_close_icon_content_description = 2131427393;
			
			// aapt resource value: 0x7f0b0049
			public const int my_location = 2131427401;
			
			// aapt resource value: 0x7f0b00b6
			public const int my_location_color = 2131427510;
			
			// aapt resource value: 0x7f0b0066
			public const int name = 2131427430;
			
			// aapt resource value: 0x7f0b00b7
			public const int notify_sound = 2131427511;
			
			// aapt resource value: 0x7f0b0083
			public const int notify_trips_left = 2131427459;
			
			// aapt resource value: 0x7f0b00b8
			public const int notify_volume = 2131427512;
			
			// aapt resource value: 0x7f0b0059
			public const int ok = 2131427417;
			
			// aapt resource value: 0x7f0b0042
			public const int password_toggle_content_description = 2131427394;
			
			// aapt resource value: 0x7f0b0043
			public const int path_password_eye = 2131427395;
			
			// aapt resource value: 0x7f0b0044
			public const int path_password_eye_mask_strike_through = 2131427396;
			
			// aapt resource value: 0x7f0b0045
			public const int path_password_eye_mask_visible = 2131427397;
			
			// aapt resource value: 0x7f0b0046
			public const int path_password_strike_through = 2131427398;
			
			// aapt resource value: 0x7f0b005b
			public const int phone_numbers = 2131427419;
			
			// aapt resource value: 0x7f0b00b2
			public const int privacy_policy = 2131427506;
			
			// aapt resource value: 0x7f0b008e
			public const int route = 2131427470;
			
			// aapt resource value: 0x7f0b009a
			public const int route_already_added = 2131427482;
			
			// aapt resource value: 0x7f0b0086
			public const int route_color = 2131427462;
			
			// aapt resource value: 0x7f0b00cb
			public const int route_scheme_changed = 2131427531;
			
			// aapt resource value: 0x7f0b00cc
			public const int route_schemes_changed = 2131427532;
			
			// aapt resource value: 0x7f0b00cd
			public const int route_working_hours = 2131427533;
			
			// aapt resource value: 0x7f0b004c
			public const int routes = 2131427404;
			
			// aapt resource value: 0x7f0b006e
			public const int routes_not_selected = 2131427438;
			
			// aapt resource value: 0x7f0b00cf
			public const int routes_reloaded = 2131427535;
			
			// aapt resource value: 0x7f0b007a
			public const int saturday = 2131427450;
			
			// aapt resource value: 0x7f0b0055
			public const int save = 2131427413;
			
			// aapt resource value: 0x7f0b006b
			public const int scan = 2131427435;
			
			// aapt resource value: 0x7f0b00c9
			public const int scan_hint = 2131427529;
			
			// aapt resource value: 0x7f0b0071
			public const int schedule = 2131427441;
			
			// aapt resource value: 0x7f0b006f
			public const int schedule_not_set = 2131427439;
			
			// aapt resource value: 0x7f0b0051
			public const int search = 2131427409;
			
			// aapt resource value: 0x7f0b002d
			public const int search_menu_title = 2131427373;
			
			// aapt resource value: 0x7f0b0060
			public const int select = 2131427424;
			
			// aapt resource value: 0x7f0b008a
			public const int select_trip_routes = 2131427466;
			
			// aapt resource value: 0x7f0b005d
			public const int send_email = 2131427421;
			
			// aapt resource value: 0x7f0b004f
			public const int settings = 2131427407;
			
			// aapt resource value: 0x7f0b0061
			public const int setup = 2131427425;
			
			// aapt resource value: 0x7f0b00c6
			public const int show_all_routes = 2131427526;
			
			// aapt resource value: 0x7f0b00c7
			public const int show_menu = 2131427527;
			
			// aapt resource value: 0x7f0b00c5
			public const int show_selected_routes = 2131427525;
			
			// aapt resource value: 0x7f0b00c3
			public const int show_stop_names = 2131427523;
			
			// aapt resource value: 0x7f0b00be
			public const int show_vehicles = 2131427518;
			
			// aapt resource value: 0x7f0b008c
			public const int specify_days_of_week = 2131427468;
			
			// aapt resource value: 0x7f0b008b
			public const int specify_start_time = 2131427467;
			
			// aapt resource value: 0x7f0b0089
			public const int specify_trip_name = 2131427465;
			
			// aapt resource value: 0x7f0b007f
			public const int starting_point = 2131427455;
			
			// aapt resource value: 0x7f0b0081
			public const int starting_point_desc = 2131427457;
			
			// aapt resource value: 0x7f0b0047
			public const int status_bar_notification_info_overflow = 2131427399;
			
			// aapt resource value: 0x7f0b00bb
			public const int stop_visited = 2131427515;
			
			// aapt resource value: 0x7f0b00ca
			public const int stops = 2131427530;
			
			// aapt resource value: 0x7f0b0070
			public const int stops_not_selected = 2131427440;
			
			// aapt resource value: 0x7f0b00bc
			public const int stops_visited = 2131427516;
			
			// aapt resource value: 0x7f0b007b
			public const int sunday = 2131427451;
			
			// aapt resource value: 0x7f0b0053
			public const int swap = 2131427411;
			
			// aapt resource value: 0x7f0b0063
			public const int tenge = 2131427427;
			
			// aapt resource value: 0x7f0b00aa
			public const int terminate = 2131427498;
			
			// aapt resource value: 0x7f0b0078
			public const int thursday = 2131427448;
			
			// aapt resource value: 0x7f0b0073
			public const int time_end = 2131427443;
			
			// aapt resource value: 0x7f0b0072
			public const int time_start = 2131427442;
			
			// aapt resource value: 0x7f0b009c
			public const int too_many_routes = 2131427484;
			
			// aapt resource value: 0x7f0b005a
			public const int transport_company = 2131427418;
			
			// aapt resource value: 0x7f0b00a7
			public const int trip_activated = 2131427495;
			
			// aapt resource value: 0x7f0b0097
			public const int trip_delete_confirm = 2131427479;
			
			// aapt resource value: 0x7f0b00a8
			public const int trip_options = 2131427496;
			
			// aapt resource value: 0x7f0b009d
			public const int trip_routes_limit_desc = 2131427485;
			
			// aapt resource value: 0x7f0b0088
			public const int trip_stops_limit_desc = 2131427464;
			
			// aapt resource value: 0x7f0b004b
			public const int trips = 2131427403;
			
			// aapt resource value: 0x7f0b0098
			public const int trips_delete_confirm = 2131427480;
			
			// aapt resource value: 0x7f0b0064
			public const int trips_left = 2131427428;
			
			// aapt resource value: 0x7f0b009f
			public const int try_again = 2131427487;
			
			// aapt resource value: 0x7f0b0076
			public const int tuesday = 2131427446;
			
			// aapt resource value: 0x7f0b00a4
			public const int turn_on = 2131427492;
			
			// aapt resource value: 0x7f0b008d
			public const int unknown_stop = 2131427469;
			
			// aapt resource value: 0x7f0b00ad
			public const int version = 2131427501;
			
			// aapt resource value: 0x7f0b00ae
			public const int version_value = 2131427502;
			
			// aapt resource value: 0x7f0b00a9
			public const int view_on_map = 2131427497;
			
			// aapt resource value: 0x7f0b00a1
			public const int way_options = 2131427489;
			
			// aapt resource value: 0x7f0b009e
			public const int way_options_not_found = 2131427486;
			
			// aapt resource value: 0x7f0b00af
			public const int website = 2131427503;
			
			// aapt resource value: 0x7f0b00b0
			public const int website_value = 2131427504;
			
			// aapt resource value: 0x7f0b0077
			public const int wednesday = 2131427447;
			
			// aapt resource value: 0x7f0b007c
			public const int weekdays = 2131427452;
			
			// aapt resource value: 0x7f0b007d
			public const int weekend = 2131427453;
			
			// aapt resource value: 0x7f0b0099
			public const int wrong_end_time = 2131427481;
			
			// aapt resource value: 0x7f0b00d0
			public const int ChooseEmailApp = 2131427536;
			
			// aapt resource value: 0x7f0b00d1
			public const int lblRouteFinishedConfirm = 2131427537;
			
			// aapt resource value: 0x7f0b00d2
			public const int lblRouteFinishedFormat = 2131427538;
			
			// aapt resource value: 0x7f0b00d3
			public const int TransportTitle = 2131427539;
			
			/// <summary>
			/// As with the other nested classes, const reads do not trigger this constructor. It
			/// runs only when something else first initialises the class.
			/// </summary>
			static String()
			{
				// Updates the resource identifiers at runtime in the same way as Mipmap and Raw.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Instantiation is blocked so the class is used only for its constants.
			/// </summary>
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
