/*
 * Enums for language, map and zoom options, map modes, notifications and z-indices.
 */
using LiteDB;

namespace TalteTor
{
    public enum LANGUAGE
    {
        /// <summary>
        /// NOT_SET is -1, so ENGLISH, KAZAKH and RUSSIAN take 0, 1 and 2.
        /// </summary>
        NOT_SET = -1, ENGLISH, KAZAKH, RUSSIAN
    }

    public enum MAP_TYPE
    {
        GOOGLE_MAPS_SILVER, GOOGLE_MAPS_STANDARD, MAP_KIT_MAPS_STANDARD
    }

    public enum ZOOM_LEVEL_VIEW
    {
        ZOOM_VIEW_LINES_ONLY, ZOOM_VIEW_MINI, ZOOM_VIEW_NORMAL
    }

    public enum MAP_MODE
    {
        ROUTE, CONTROL_STOPS, TRIP, FIND_WAY, STOPS, EDIT
    }

    public enum NOTIFICATION_TYPE
    {
        OTHER, STANDARD, SYSTEM, CUSTOM
    }

    public enum Z_INDICES
    {
        /// <summary>
        /// Members without a value follow the previous one: VEHICLE 23, MY_LOCATION 24, WAY_POINT
        /// 25, STOP_INFO_SELECTED 120.
        /// </summary>
        STOP = 19, STOP_SELECTED = 22, VEHICLE, MY_LOCATION, WAY_POINT, STOP_RANGE=101,
        STOP_INFO=119, STOP_INFO_SELECTED
    }
}
