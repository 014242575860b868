/*
 * Stop with the routes that visit it, sent through an Android Parcel. WriteToParcel writes Id,
 * Name and RouteNames, then a count followed by that many route ids. StopVisitCreator reads them
 * back in that order.
 */
using System.Collections.Generic;
using Android.Runtime;
using Android.OS;
using Java.Interop;

namespace TalteTor.Client.Models
{
    public class StopVisitView : Java.Lang.Object, IParcelable
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public List<int> RouteIds { get; set; }
        public string RouteNames { get; set; }

        public StopVisitView()
        {
			this.Name = string.Empty;
            this.RouteIds = new List<int>();
        }

        public StopVisitView(int id, string name)
        {
			this.Id = id;
			this.Name = name;
            this.RouteIds = new List<int>();
        }

        public int DescribeContents()
        {
            return 0;
        }

        public void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
        {
            dest.WriteInt(this.Id);
            dest.WriteString(this.Name);
            dest.WriteString(this.RouteNames);

            dest.WriteInt(RouteIds.Count);
            foreach (int routeId in this.RouteIds)
            {
                dest.WriteInt(routeId);
            }
        }

        [ExportField("CREATOR")]
        public static StopVisitCreator InitializeCreator()
        {
            return new StopVisitCreator();
        }

		/// <summary>
		/// Skips ids already present, so the list keeps each route once. The check scans the whole
		/// list.
		/// </summary>
		public void AddRoute(int routeId)
		{
			if (!this.RouteIds.Contains(routeId))
			{
				this.RouteIds.Add(routeId);
			}
		}
    }

    public class StopVisitCreator : Java.Lang.Object, IParcelableCreator
    {
        public Java.Lang.Object CreateFromParcel(Parcel source)
        {
            // Arguments evaluate left to right, so Id is read before Name, matching the write
            // order.
            StopVisitView stop = new StopVisitView(source.ReadInt(), source.ReadString());
            stop.RouteNames = source.ReadString();

            int routeCount = source.ReadInt();

            for (var i = 0; i < routeCount; i++)
            {
                // Reading back through AddRoute drops repeats. A written list 3, 7, 3 is sent with
                // count 3 but comes back as 3, 7.
                stop.AddRoute(source.ReadInt());
            }

            return stop;
        }

        public Java.Lang.Object[] NewArray(int size)
        {
            return new Java.Lang.Object[size];
        }
    }
}
