/*
 * Error codes numbered implicitly from NONE = 0 to BLOCK_TIMEOUT = 38, so each value depends on
 * its position; inserting, removing or reordering a member shifts every later code and breaks any
 * comparison with stored numeric codes.
 */
namespace Aircraft_Systems
{
    internal enum SimConnectError
    {
        NONE,
        ERROR,
        SIZE_MISMATCH,
        UNRECOGNIZED_ID,
        UNOPENED,
        VERSION_MISMATCH,
        TOO_MANY_GROUPS,
        NAME_UNRECOGNIZED,
        TOO_MANY_EVENT_NAMES,
        EVENT_ID_DUPLICATE,
        TOO_MANY_MAPS,
        TOO_MANY_OBJECTS,
        TOO_MANY_REQUESTS,
        /// <summary>
        /// The weather codes run from 13 to 17, and INVALID_DATA_TYPE follows at 18.
        /// </summary>
        WEATHER_INVALID_PORT,
        WEATHER_INVALID_METAR,
        WEATHER_UNABLE_TO_GET_OBSERVATION,
        WEATHER_UNABLE_TO_CREATE_STATION,
        WEATHER_UNABLE_TO_REMOVE_STATION,
        INVALID_DATA_TYPE,
        INVALID_DATA_SIZE,
        DATA_ERROR,
        INVALID_ARRAY,
        CREATE_OBJECT_FAILED,
        LOAD_FLIGHTPLAN_FAILED,
        OPERATION_INVALID_FOR_OBJECT_TYPE,
        ILLEGAL_OPERATION,
        ALREADY_SUBSCRIBED,
        INVALID_ENUM,
        DEFINITION_ERROR,
        DUPLICATE_ID,
        DATUM_ID,
        OUT_OF_BOUNDS,
        ALREADY_CREATED,
        OBJECT_OUTSIDE_REALITY_BUBBLE,
        OBJECT_CONTAINER,
        OBJECT_AI,
        OBJECT_ATC,
        OBJECT_SCHEDULE,
        BLOCK_TIMEOUT
    }
}
