/*
 * Stored trip schedule with start and end times as hour and minute, where -1 means unset.
 * DaysOfWeek is a bit mask in which bit n stands for DayOfWeek value n, with Sunday as 0.
 */
using System;
using LiteDB;

namespace TalteTor.Client.Models
{
	public class TripSchedule
	{
		public int Id { get; set; }

		[BsonField("Nm")]
		public string Name { get; set; }

		[BsonField("Dw")]
		public byte DaysOfWeek { get; set; }

		[BsonField("Hs")]
		public int HourStart { get; set; }

		[BsonField("Ms")]
		public int MinuteStart { get; set; }

		[BsonField("He")]
		public int HourEnd { get; set; }

		[BsonField("Me")]
		public int MinuteEnd { get; set; }

		public TripSchedule()
		{
			this.Name = string.Empty;
			this.HourStart = -1;
			this.HourEnd = -1;

			this.MinuteStart = -1;
			this.MinuteEnd = -1;
		}

		public bool ScheduleIsSet()
		{
			return this.HourStart > -1 && this.MinuteStart > -1;
		}

		public bool StartTimeIsSet()
		{
			return this.HourStart > -1 && this.MinuteStart > -1;
		}

		public bool EndTimeIsSet()
		{
			return this.HourEnd > -1 && this.MinuteEnd > -1;
		}

		/// <summary>
		/// Example: 8, 5, 17, 30 gives "08:05 - 17:30". The end part is added only when the start
		/// is set, and an unset start gives an empty string.
		/// </summary>
		public string GetScheduleString()
		{
			string result = string.Empty;

			if (this.HourStart > -1 && this.MinuteStart > -1)
			{
				result = string.Format("{0:D2}:{1:D2}",
					HourStart,
					MinuteStart
				);

				if (this.HourEnd > -1 && this.MinuteEnd > -1)
				{
					result += string.Format(" - {0:D2}:{1:D2}",
						HourEnd,
						MinuteEnd
					);
				}
			}

			return result;
		}

		public string GetDaysOfWeekString(TalteTor.LANGUAGE language, string weekdays, string weekend, string daily, string[] weekDayAbbreviations)
		{
			string result = string.Empty;

			// 62 has bits 1 to 5, Monday to Friday; 65 has bits 0 and 6, Sunday and Saturday; 127
			// has all seven.
			if (DaysOfWeek == 62)
			{
				result = weekdays;
			}
			else if (DaysOfWeek == 65)
			{
				result = weekend;
			}
			else if (DaysOfWeek == 127)
			{
				result = daily;
			}
			else
			{
				string[] weekDayArr = weekDayAbbreviations;

				// idx runs 1 to 6 and then 0, so Sunday is listed last. weekDayAbbreviations is
				// indexed by DayOfWeek value and needs seven entries.
				for (int i = 1; i <= 7; i++)
				{
					int idx = i % 7;

					if (DayIsSet((DayOfWeek) idx))
					{
						if (result == string.Empty)
						{
							result += weekDayArr[idx];
						}
						else
						{
							result += string.Concat(", ", weekDayArr[idx]);
						}
					}
				}
			}

			return result;
		}

		public bool DayIsSet(DayOfWeek dayOfWeek)
		{
			return (DaysOfWeek & (1 << (int) dayOfWeek)) != 0;
		}

		/// <summary>
		/// Example: SetDay(Monday, true) on 0 gives 2, and SetDay(Monday, false) then gives 0
		/// again.
		/// </summary>
		public void SetDay(DayOfWeek dayOfWeek, bool set)
		{
			if (set)
			{
				DaysOfWeek |= (byte)((1) << (int)dayOfWeek);
			}
			else
			{
				DaysOfWeek &= (byte) (~((1) << (int) dayOfWeek));
			}
		}
	}
}
