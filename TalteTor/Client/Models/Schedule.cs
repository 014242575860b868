/*
 * Carries a TripSchedule through an Android Parcel. WriteToParcel writes Id, Name, HourStart,
 * HourEnd, MinuteStart, MinuteEnd, then DaysOfWeek, and ScheduleCreator reads them back in the
 * same order into a new TripSchedule.
 */
using TalteTor.Helpers;

using Android.Runtime;
using Android.OS;
using Java.Interop;

namespace TalteTor.Client.Models
{
	public class Schedule : Java.Lang.Object, IParcelable
	{
		public TripSchedule TripSchedule { get; set; }

		public Schedule()
		{
			this.TripSchedule = new TripSchedule();
		}

		public Schedule(TripSchedule schedule)
		{
			this.TripSchedule = schedule;
		}

		public int DescribeContents()
		{
			return 0;
		}

		public void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
		{
			// Nothing is written when TripSchedule is null.
			if (TripSchedule != null)
			{
				dest.WriteInt(TripSchedule.Id);
				dest.WriteString(TripSchedule.Name);
				dest.WriteInt(TripSchedule.HourStart);
				dest.WriteInt(TripSchedule.HourEnd);
				dest.WriteInt(TripSchedule.MinuteStart);
				dest.WriteInt(TripSchedule.MinuteEnd);
				dest.WriteInt(TripSchedule.DaysOfWeek);
			}
		}

		[ExportField("CREATOR")]
		public static ScheduleCreator InitializeCreator()
		{
			return new ScheduleCreator();
		}
	}

	public class ScheduleCreator : Java.Lang.Object, IParcelableCreator
	{
		public Java.Lang.Object CreateFromParcel(Parcel source)
		{
			// Object initializers run top to bottom, so these reads follow the write order above.
			// DaysOfWeek travels as an int and is narrowed back to a byte.
			return new Schedule(new TripSchedule()
			{
				Id = source.ReadInt(),
				Name = source.ReadString(),
				HourStart = source.ReadInt(),
				HourEnd = source.ReadInt(),
				MinuteStart = source.ReadInt(),
				MinuteEnd = source.ReadInt(),
				DaysOfWeek = (byte) source.ReadInt()
			});
		}

		public Java.Lang.Object[] NewArray(int size)
		{
			return new Java.Lang.Object[size];
		}
	}
}
