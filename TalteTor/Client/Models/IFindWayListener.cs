/*
 * Callbacks for a way search: a named point per stage, search completion, and retrieved address
 * points.
 */
using System.Collections.Generic;
using TalteTor.Protocol.Thrift;

namespace TalteTor.Client.Models
{
    public interface IFindWayListener
    {
        void OnWayPointNameRetrieved(string name, FindWay.STAGE stage);
        void OnWayOptionsSearchComplete(bool optionsFound);
        void OnPointsRetrieved(List<AddressPoint> points);
    }
}
