/*
 * Runs a trip-planning wizard as a STAGE state machine that Next, Back and SelectWayOption move
 * between start point, end point, option search, option list and a single option. Setting a point
 * can start a background lookup of its address. Leaving END_POINT through Next starts
 * FindWayOptions, which asks the server for options and adds walking distance from local stop
 * coordinates. It then loads routes and stop names from the local database, and sorts and filters
 * the results into WayOptions, RouteInfoMap and StopMap. Address searches can be cancelled through
 * a shared CancellationTokenSource, and every result is reported through IFindWayListener
 * callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using TalteTor.Helpers;
using TalteTor.PlatformSpecific;
using TalteTor.Protocol.Thrift;
using LiteDB;

namespace TalteTor.Client.Models
{
	public class FindWay : IDisposable
	{
		/// <summary>
		/// Holds the source of the latest address search so that a newer search can cancel it.
		/// </summary>
		CancellationTokenSource cts;
		readonly CertificateManager certManager;

		public static int MIN_WAY_POINT_DISTANCE_METERS = 200; // 200 meters

		public enum STAGE { START_POINT, END_POINT, WAY_OPTIONS_SEARCH, WAY_OPTIONS_LIST, WAY_OPTION };
		/// <summary>
		/// Records the stage that was current before the most recent transition.
		/// </summary>
		public STAGE LastStage { get; set; }
		public STAGE Stage { get; set; }
		public WayPoint StartPoint { get; set; }
		public WayPoint EndPoint { get; set; }
		IFindWayListener Listener { get; set; }
		/// <summary>
		/// A value of -1 means no option is selected.
		/// </summary>
		int wayOptionIndex = -1;
		public List<WayOption> WayOptions { get; set; }
		public Dictionary<Int32, Route> RouteInfoMap { get; set; }
		public Dictionary<Int32, String> StopMap { get; set; }
		Context Context { get; set; }

		public FindWay(Context context, IFindWayListener listener)
		{
			Context = context;
			Listener = listener;
			certManager = CertificateManager.Instance(Context);

			Init();
		}

		void Init()
		{
			Stage = STAGE.START_POINT;
			LastStage = STAGE.START_POINT;
			WayOptions = new List<WayOption>();
			RouteInfoMap = new Dictionary<int, Route>();
			StopMap = new Dictionary<int, String>();
		}

		/// <summary>
		/// Only END_POINT to WAY_OPTIONS_SEARCH starts work, namely the option search. In
		/// WAY_OPTION there is no case, so Next does nothing there.
		/// </summary>
		public void Next()
		{
			switch (Stage)
			{
				case STAGE.START_POINT:
					LastStage = STAGE.START_POINT;
					Stage = STAGE.END_POINT;
					break;
				case STAGE.END_POINT:
					LastStage = STAGE.END_POINT;
					Stage = STAGE.WAY_OPTIONS_SEARCH;
					FindWayOptions();
					break;
				case STAGE.WAY_OPTIONS_SEARCH:
					LastStage = STAGE.WAY_OPTIONS_SEARCH;
					Stage = STAGE.WAY_OPTIONS_LIST;
					break;
				case STAGE.WAY_OPTIONS_LIST:
					LastStage = STAGE.WAY_OPTIONS_LIST;
					Stage = STAGE.WAY_OPTION;
					break;
			}
		}

		/// <summary>
		/// Both the search stage and the list stage step back to END_POINT. In START_POINT, Back
		/// does nothing.
		/// </summary>
		public void Back()
		{
			switch (Stage)
			{
				case STAGE.END_POINT:
					LastStage = STAGE.END_POINT;
					Stage = STAGE.START_POINT;
					break;
				case STAGE.WAY_OPTIONS_SEARCH:
					LastStage = STAGE.WAY_OPTIONS_SEARCH;
					Stage = STAGE.END_POINT;
					break;
				case STAGE.WAY_OPTIONS_LIST:
					LastStage = STAGE.WAY_OPTIONS_LIST;
					Stage = STAGE.END_POINT;
					break;
				case STAGE.WAY_OPTION:
					LastStage = STAGE.WAY_OPTION;
					Stage = STAGE.WAY_OPTIONS_LIST;
					break;
			}
		}

		/// <summary>
		/// Acts only in the two point stages and builds a new WayPoint each time, so any earlier
		/// name is dropped. When findName is true, a non-empty looked-up address later replaces the
		/// name passed in.
		/// </summary>
		public void SetPoint(Point point, string name = null, bool findName = true)
		{
			if (Stage == STAGE.START_POINT)
			{
				StartPoint = new WayPoint { X = point.X, Y = point.Y };
				if (!string.IsNullOrEmpty(name))
					StartPoint.Name = name;
				if (findName)
					FindWayPointName();
			}
			else if (Stage == STAGE.END_POINT)
			{
				EndPoint = new WayPoint { X = point.X, Y = point.Y };
				if (!string.IsNullOrEmpty(name))
					EndPoint.Name = name;
				if (findName)
					FindWayPointName();
			}
		}

		public WayPoint GetPoint(STAGE stage)
		{
			if (stage == STAGE.START_POINT)
				return StartPoint;
			if (stage == STAGE.END_POINT)
				return EndPoint;
			return null;
		}

		/// <summary>
		/// Follows the current Stage and gives an empty string outside the point stages or when no
		/// point is set; the setter does nothing in other stages.
		/// </summary>
		public string WayPointName
		{
			get
			{
				if (Stage == STAGE.START_POINT)
					return StartPoint?.Name ?? string.Empty;
				if (Stage == STAGE.END_POINT)
					return EndPoint?.Name ?? string.Empty;
				return string.Empty;
			}
			set
			{
				SetWayPointName(value, Stage);
			}
		}

		public void SetWayPointName(string name, STAGE stage)
		{
			if (stage == STAGE.START_POINT)
			{
				if (StartPoint != null)
					StartPoint.Name = name;
			}
			else if (stage == STAGE.END_POINT)
			{
				if (EndPoint != null)
					EndPoint.Name = name;
			}
		}

		/// <summary>
		/// Builds a new list on every read. Only the first item's route fills the main fields, and
		/// the second item's route fills the transit fields; later items are not shown.
		/// </summary>
		public List<WayOptionView> WayOptionViews
		{
			get
			{
				List<WayOptionView> result = new List<WayOptionView>();
				foreach (WayOption wayOption in WayOptions)
				{
					if (wayOption.Items.Count > 0)
					{
						WayOptionView wayOptionView = new WayOptionView();
						wayOptionView.Length = wayOption.Length;
						Route route = RouteInfoMap.GetValueOrDefault(wayOption.Items[0].RouteId);
						if (route != null)
						{
							wayOptionView.RouteName = route.Name;
							wayOptionView.RouteType = (RouteType)route.Type;
							if (wayOption.Items.Count > 1)
							{
								route = RouteInfoMap.GetValueOrDefault(wayOption.Items[1].RouteId);
								if (route != null)
								{
									wayOptionView.TransitRouteName = route.Name;
									wayOptionView.TransitRouteType = (RouteType)route.Type;
								}
							}
							result.Add(wayOptionView);
						}
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Copies Stage before awaiting, so an address that arrives after the wizard has moved on
		/// is still stored for the stage that asked for it. Each lookup opens its own session and
		/// closes it in finally. Errors are logged, and a null or empty address changes nothing.
		/// </summary>
		async void FindWayPointName()
		{
			STAGE stage = Stage;
			string address = string.Empty;
			try
			{
				await Task.Run(() =>
				{
					Point point = GetPoint(stage);
					if (point != null)
					{
						CommunicationManager comm = new CommunicationManager();
						comm.OpenSession(certManager);
						try
						{
							address = comm.GetPlaceInfo(point, App.Language.ToLocaleString()) ?? string.Empty;
						}
						catch (Exception ex)
						{
							App.Trace(ex.ToString());
						}
						finally
						{
							comm.CloseSession();
						}
					}
				});
			}
			catch
			{ }
			if (address != string.Empty)
			{
				SetWayPointName(address, stage);
				if (Listener != null)
					Listener.OnWayPointNameRetrieved(address, stage);
			}
		}

		/// <summary>
		/// An index outside WayOptions is ignored; otherwise the stage moves to WAY_OPTION and
		/// LastStage keeps the previous stage.
		/// </summary>
		public void SelectWayOption(Int32 index)
		{
			if (index > -1 && index < WayOptions.Count)
			{
				LastStage = Stage;
				Stage = STAGE.WAY_OPTION;
				WayOptionIndex = index;
			}
		}

		public Int32 SelectedWayOptionIndex
		{
			get
			{
				return WayOptionIndex;
			}
		}

		public WayOption SelectedWayOption
		{
			get
			{
				if (WayOptionIndex > -1 && WayOptionIndex < WayOptions.Count)
					return WayOptions[WayOptionIndex];
				return null;
			}
		}

		/// <summary>
		/// The setter accepts any value; SelectedWayOption checks the range before indexing.
		/// </summary>
		public Int32 WayOptionIndex { get => wayOptionIndex; set => wayOptionIndex = value; }

		/// <summary>
		/// Fills local variables on a worker thread and touches the shared collections only after
		/// the await. On failure options stays null, the collections end up empty and the listener
		/// is told false.
		/// </summary>
		async void FindWayOptions()
		{
			List<WayOption> options = null;
			List<Route> routeInfo = new List<Route>();
			Dictionary<Int32, String> stopMap = new Dictionary<int, string>();
			try
			{
				await Task.Run(() =>
				{
					CommunicationManager comm = new CommunicationManager();
					comm.OpenSession(certManager);
					try
					{
						options = comm.GetRouteOptions(StartPoint, EndPoint).Select(o => o.ToModel()).ToList();
						if (options != null && options.Count > 0)
						{
							// Gathers distinct route ids so that all routes load with one Query.In
							// lookup.
							BsonArray routeArray = new BsonArray();
							foreach (WayOption wayOption in options)
							{
								foreach (RouteOptionItem optionItem in wayOption.Items)
								{
									if (!routeArray.Contains(optionItem.RouteId))
										routeArray.Add(optionItem.RouteId);
									Stop stop = DatabaseRepository.Instance.GetStop(optionItem.StartStopId);
									// Only the item starting at the option's first stop adds the
									// walk from the start point; a transfer is boarded by riding.
									if (stop != null && optionItem.StartStopId == wayOption.StartStopId)
									{
										// The cast to Int32 drops the fraction of the distance.
										wayOption.WalkingDistance += (Int32)LocationManager.DistanceBetween(StartPoint, new Point(stop.X, stop.Y));
									}
									// The walk to the end point is added for the item that leaves
									// at the option's end stop.
									if (optionItem.EndStopId == wayOption.EndStopId)
									{
										stop = DatabaseRepository.Instance.GetStop(optionItem.EndStopId);
										if (stop != null)
										{
											wayOption.WalkingDistance += (Int32)LocationManager.DistanceBetween(EndPoint, new Point(stop.X, stop.Y));
										}
									}
								}
							}
							stopMap = DatabaseRepository.Instance.GetStopMap(App.Language);
							routeInfo = DatabaseRepository.Instance.GetRoutes(Query.In("_id", routeArray));
						}
					}
					catch (Exception ex)
					{
						App.Trace(ex.ToString());
					}
					finally
					{
						comm.CloseSession();
					}
				});
			}
			catch
			{ }
			WayOptions.Clear();
			RouteInfoMap.Clear();
			StopMap.Clear();
			if (options != null && options.Count > 0)
			{
				// Options with fewer items, meaning fewer transfers, come first, and ties are
				// ranked by length plus three times the walking distance. For example, length 5000
				// with a 400 walk scores 6200, and length 5500 with a 200 walk scores 6100, so the
				// second option comes first.
				WayOptions.AddRange(options.OrderBy(o => o.Items.Count).ThenBy(o => o.Length + o.WalkingDistance * 3));
				// If a route id appears twice, the first route is kept.
				foreach (Route route in routeInfo)
					if (!RouteInfoMap.ContainsKey(route.Id))
						RouteInfoMap.Add(route.Id, route);
				// Options the list leaves out are dropped, so a list position indexes WayOptions.
				WayOptions.RemoveAll(o => o.Items.Count == 0 || !RouteInfoMap.ContainsKey(o.Items[0].RouteId));
				foreach (var stop in stopMap)
					StopMap.Add(stop.Key, stop.Value);
			}
			// Always called; the argument is true only when some option survived the filtering.
			if (Listener != null)
				Listener.OnWayOptionsSearchComplete(WayOptions.Count > 0);
		}

		/// <summary>
		/// Cancels the search still running and starts a new one; skipExisting leaves out the
		/// local stops.
		/// </summary>
		public void SearchAddressPoints(string address, LANGUAGE lang, bool skipExisting = false)
		{
			cts?.Cancel();
			cts = new CancellationTokenSource();
			SearchAddressPoints(address, lang, false, !skipExisting, cts.Token);
		}

		/// <summary>
		/// crossRoadsOnly is passed to the server query, and includeStops adds local stop matches
		/// ahead of the server results. If the token is already cancelled, Task.Run throws, the
		/// empty catch absorbs it and nothing is reported.
		/// </summary>
		async void SearchAddressPoints(string address, LANGUAGE lang, bool crossRoadsOnly, bool includeStops, CancellationToken token)
		{
			bool cancelled = token.IsCancellationRequested;
			List<AddressPoint> lpoints = new List<AddressPoint>();
			try
			{
				await Task.Run(() =>
				{
					CommunicationManager comm = new CommunicationManager();
					comm.OpenSession(certManager);
					try
					{
						lpoints = comm.GetAddressPoints(address, lang.ToLocaleString(), crossRoadsOnly);
					}
					catch (OperationCanceledException)
					{
						cancelled = true;
					}
					catch (Exception ex)
					{
						App.Trace(ex.ToString());
					}
					finally
					{
						comm.CloseSession();
					}
					// Runs even when the server call failed, so local stop matches can still be
					// reported.
					if (includeStops)
					{
						List<Stop> stops = DatabaseRepository.Instance.GetStops(address, lang);
						if (stops != null && stops.Count > 0)
							lpoints.InsertRange(0, stops.Select(s => new AddressPoint { Latitude = s.Y, Longitude = s.X, Name = s.GetName(lang) }));
					}
				}, token);
			}
			catch (Exception)
			{ }
			// A search cancelled meanwhile neither reports nor drops the newer search's source.
			if (cts?.Token == token)
				cts = null;
			if (!cancelled && !token.IsCancellationRequested && Listener != null)
				Listener.OnPointsRetrieved(lpoints);
		}

		public void Dispose()
		{

		}

	}
}
