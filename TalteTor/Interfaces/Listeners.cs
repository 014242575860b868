/*
 * Listener contracts for dialog results, route lists, trip service events, route update completion
 * and location updates.
 */
using System.Collections.Generic;
using TalteTor.Client.Models;
using TalteTor.Protocol.Thrift;
using Point = TalteTor.Client.Models.Point;

namespace TalteTor.Interfaces
{
    public interface IDialogListener
    {
        void OnDialogPositiveResult(int dialogId, int choice, bool confirmed);
        void OnDialogNegativeResult(int dialogId);
    }

    public interface IRouteListView
    {
        void SetRoutes(IEnumerable<RouteView> routes, bool selectable);
        void InvokeFilter(string filterString);
        /// <summary>
        /// Reports a route's id, whether it is now selected, and a direction number.
        /// </summary>
        void RouteStateChanged(int id, bool selected, int direction);
    }

    public interface ITripServiceListener
    {
        void OnStatesUpdated();
        void OnTripChanged(int tripId);
        void OnStopVisited(List<StopVisitView> visits);
    }

    public interface IRouteUpdateListener
    {
        void OnUpdateComplete(bool success, List<string> routesChanged);
    }

    public interface ILocationUpdateListener
    {
        void OnLocationUpdated(Point location);
        void OnProviderDisabled();
    }
}
