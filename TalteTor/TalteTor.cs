/*
 * Enums for route types, including ALL, and route direction states.
 */
using TalteTor.Interfaces;
using TalteTor.Client.Models;
using TalteTor.Client;
using LiteDB;

namespace TalteTor
{
    public enum RouteType
    {
        BUS, TROLLEYBUS, TRAM, ALL
    }

    public enum RouteDirectionState
    {
        NORMAL, BIASED, REVERSED
    }
}
