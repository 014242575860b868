/*
 * Stop id and name that travel through an Android Parcel. StopCreator reads Id then Name, the same
 * order WriteToParcel writes them.
 */
using Android.Runtime;
using Android.OS;
using Java.Interop;

namespace TalteTor.Client.Models
{
	public class StopView : Java.Lang.Object, IParcelable
	{
		public int Id { get; set; }
		public string Name { get; set; }

		/// <summary>
		/// Name starts empty, not null.
		/// </summary>
		public StopView()
		{
			this.Name = string.Empty;
		}

		public StopView(int id, string name)
		{
			this.Id = id;
			this.Name = name;
		}

		public int DescribeContents()
		{
			return 0;
		}

		public void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
		{
			dest.WriteInt(this.Id);
			dest.WriteString(this.Name);
		}

		/// <summary>
		/// Exported as the static CREATOR field that Android looks up to rebuild StopView instances
		/// from a parcel.
		/// </summary>
		[ExportField("CREATOR")]
		public static StopCreator InitializeCreator()
		{
			return new StopCreator();
		}
	}

	public class StopCreator : Java.Lang.Object, IParcelableCreator
	{
		public Java.Lang.Object CreateFromParcel(Parcel source)
		{
			return new StopView
			{
				Id = source.ReadInt(),
				Name = source.ReadString()
			};
		}

		public Java.Lang.Object[] NewArray(int size)
		{
			return new Java.Lang.Object[size];
		}
	}
}
