/*
 * Display row for one setting: caption, value text, icon id and SettingType.
 */
using TalteTor.Protocol;

namespace TalteTor.Client.Models
{
	public class SettingView
	{
		public string Caption { get; set; }

		public string Value { get; set; }

		public int IconId { get; set; }

		public SettingType Type { get; set; }
	}
}
