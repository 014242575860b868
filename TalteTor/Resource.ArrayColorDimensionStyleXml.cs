#pragma warning disable 1591

namespace TalteTor {
	public partial class Resource {
		public class Array {
			
			// aapt resource value: 0x7f050000
			public const int cards_tripsleft = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int CardTypeColors = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int CardTypeNames = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int check_balance_intervals = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int Choose_language_buttons = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int Choose_language_titles = 2131034117;
			
			// aapt resource value: 0x7f050006
			public const int days_of_week_array = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int languages = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int map_types = 2131034120;
			
			// aapt resource value: 0x7f050009
			public const int notification_types = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int NotifyNames = 2131034122;
			
			// aapt resource value: 0x7f05000b
			public const int TALTETOR_LANGS = 2131034123;
			
			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f060000
			public const int accent = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int accent_light_blue = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int accent_orange = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int AndColor = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int cardBlue200 = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int cardGreen300 = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int cardRed300 = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int color_route_name = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int colorLightGray = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int colorLowBalance = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public const int dark_blue = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int dark_orange = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int iconColorDark = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int light_blue = 2131099661;
			
			// aapt resource value: 0x7f06000e
			public const int light_green = 2131099662;
			
			// aapt resource value: 0x7f06000f
			public const int orange = 2131099663;
			
			// aapt resource value: 0x7f060010
			public const int pink = 2131099664;
			
			// aapt resource value: 0x7f060011
			public const int primary = 2131099665;
			
			// aapt resource value: 0x7f060012
			public const int primaryDark = 2131099666;
			
			// aapt resource value: 0x7f060013
			public const int primaryLight = 2131099667;
			
			// aapt resource value: 0x7f060014
			public const int refresher_dark = 2131099668;
			
			// aapt resource value: 0x7f060015
			public const int separator = 2131099669;
			
			// aapt resource value: 0x7f060016
			public const int stop_border = 2131099670;
			
			// aapt resource value: 0x7f060017
			public const int stop_border_selected = 2131099671;
			
			// aapt resource value: 0x7f060018
			public const int stop_foreground = 2131099672;
			
			// aapt resource value: 0x7f060019
			public const int stop_range_stroke = 2131099673;
			
			// aapt resource value: 0x7f06001a
			public const int tablayout_icons = 2131099674;
			
			// aapt resource value: 0x7f06001b
			public const int textColorPrimary = 2131099675;
			
			// aapt resource value: 0x7f06001c
			public const int transparent = 2131099676;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Dimension {
			
			// aapt resource value: 0x7f0c0000
			public const int color_item_form_size = 2131492864;
			
			// aapt resource value: 0x7f0c0001
			public const int stopSize = 2131492865;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		
		public partial class Style {
			
			// aapt resource value: 0x7f0d0000
			public const int AlertDialogCustom = 2131558400;
			
			// aapt resource value: 0x7f0d0001
			public const int AlertDialogTheme = 2131558401;
			
			// aapt resource value: 0x7f0d0002
			public const int AppTheme_RoutesArrival_Info = 2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int CardTextStyle = 2131558403;
			
			// aapt resource value: 0x7f0d0004
			public const int CardUnlimitedStyle = 2131558404;
			
			// aapt resource value: 0x7f0d0005
			public const int PanelText_Hint = 2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int PanelText_Title = 2131558406;
			
			// aapt resource value: 0x7f0d0007
			public const int SplashTheme = 2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int TalteTorTextAppearance_Medium = 2131558408;
			
			// aapt resource value: 0x7f0d0009
			public const int TalteTorTextAppearance_Subtitle1 = 2131558409;
			
			// aapt resource value: 0x7f0d000a
			public const int TalteTorTheme = 2131558410;
			
			// aapt resource value: 0x7f0d000b
			public const int TransparentTheme = 2131558411;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public class Xml {
			
			// aapt resource value: 0x7f080000
			public const int searchable = 2131230720;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
