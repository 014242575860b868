/*
 * Route for display, passed between Android components as a Parcelable, holding its two end stops
 * and a Direction that picks which one is the start. RouteCreator rebuilds a RouteView from a
 * parcel by reading fields in exactly the order WriteToParcel writes them. The start and end
 * properties index EndStops with Direction and OppositeDirection, so ChangeDirection swaps start
 * and end without touching the list.
 */
using System.Collections.Generic;

using Android.Runtime;
using Android.OS;
using Java.Interop;

namespace TalteTor.Client.Models
{
	public class RouteView : Java.Lang.Object, IParcelable
	{
		public int Id { get; set; }
		public int Type { get; set; }
        public int Color { get; set; }
        public string Name { get; set; }
        public List<StopView> EndStops { get; set; }
		public int Direction { get; set; }
		public bool Selected { get; set; }

		/// <summary>
		/// Two placeholder stops are made so EndStops always has indices 0 and 1. WriteToParcel,
		/// RouteCreator and the start and end properties all index those directly.
		/// </summary>
		public RouteView()
		{
            List<StopView> stops = new List<StopView>();
			
            stops.Add(new StopView());
            stops.Add(new StopView());

            this.EndStops = stops;
		}

		public int DescribeContents()
		{
			return 0;
		}

		public void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
		{
			dest.WriteInt(this.Id);
			dest.WriteInt(this.Type);
			dest.WriteInt(this.Color);
			dest.WriteInt(this.Direction);
			dest.WriteString(this.Name);

			// Writes exactly two end stops. Changing this count or the field order above needs the
			// same change in RouteCreator.CreateFromParcel.
			for (int i = 0; i < 2; i++)
			{
                dest.WriteInt(this.EndStops[i].Id);
                dest.WriteString(this.EndStops[i].Name);
			}
		}

		/// <summary>
		/// Exported as the static CREATOR field that Android looks up to unparcel this type.
		/// </summary>
		[ExportField("CREATOR")]
		public static RouteCreator InitializeCreator()
		{
			return new RouteCreator();
		}

        public string StartStopName
        {
            get
            {
                return this.EndStops[this.Direction].Name;
            }
        }

        public string EndStopName
        {
            get
            {
                return this.EndStops[this.OppositeDirection].Name;
            }
        }

        public int StartStopId
        {
            get
            {
                return this.EndStops[this.Direction].Id;
            }
        }

        public int EndStopId
        {
            get
            {
                return this.EndStops[this.OppositeDirection].Id;
            }
        }

        /// <summary>
        /// Maps 0 to 1 and 1 to 0.
        /// </summary>
        public int OppositeDirection
        {
            get
            {
                return (this.Direction + 1) % 2;
            }
        }

        public bool IsEndStop(int id)
		{
			return id == this.StartStopId || id == this.EndStopId;
		}

		public void ChangeDirection()
		{
			this.Direction = this.OppositeDirection;
		}
    }

	public class RouteCreator : Java.Lang.Object, IParcelableCreator
	{
		public Java.Lang.Object CreateFromParcel(Parcel source)
		{
			RouteView route = new RouteView();

			route.Id = source.ReadInt();
			route.Type = source.ReadInt();
			route.Color = source.ReadInt();
			route.Direction = source.ReadInt();
			route.Name = source.ReadString();

			for (int i = 0; i < 2; i++)
			{
				route.EndStops[i].Id = source.ReadInt();
                route.EndStops[i].Name = source.ReadString();
			}

			return route;
		}

		public Java.Lang.Object[] NewArray(int size)
		{
			return new Java.Lang.Object[size];
		}
	}
}
