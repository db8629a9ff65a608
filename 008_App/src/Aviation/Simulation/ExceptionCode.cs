using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	/// <summary>
	/// Codes are implicit and sequential from NONE = 0, so each member's position is its numeric
	/// value. New codes belong only at the end; removing or reordering one shifts every later code.
	/// </summary>
	internal enum ExceptionCode
	{
		/// <summary>
		/// no error
		/// </summary>
		NONE,
		/// <summary>
		/// for future use
		/// </summary>
		ERROR,
		/// <summary>
		/// Size mismatch
		/// </summary>
		SIZE_MISMATCH,
		/// <summary>
		/// Unrecognized ID
		/// </summary>
		UNRECOGNIZED_ID,
		/// <summary>
		/// Unopened
		/// </summary>
		UNOPENED,
		/// <summary>
		/// Version mismatch
		/// </summary>
		VERSION_MISMATCH,
		/// <summary>
		/// Too many groups
		/// </summary>
		TOO_MANY_GROUPS,
		/// <summary>
		/// Name unrecognized
		/// </summary>
		NAME_UNRECOGNIZED,
		/// <summary>
		/// Too many event names
		/// </summary>
		TOO_MANY_EVENT_NAMES,
		/// <summary>
		/// Duplicate event id
		/// </summary>
		EVENT_ID_DUPLICATE,
		/// <summary>
		/// Too many maps
		/// </summary>
		TOO_MANY_MAPS,
		/// <summary>
		/// Too many objects
		/// </summary>
		TOO_MANY_OBJECTS,
		/// <summary>
		/// Too many requests
		/// </summary>
		TOO_MANY_REQUESTS,
		/// <summary>
		/// Weather Invalid Port
		/// </summary>
		WEATHER_INVALID_PORT,
		/// <summary>
		/// Weather Invalid Metar
		/// </summary>
		WEATHER_INVALID_METAR,
		/// <summary>
		/// Weather Unable to Get Observation
		/// </summary>
		WEATHER_UNABLE_TO_GET_OBSERVATION,
		/// <summary>
		/// Weather Unable to Create Station
		/// </summary>
		WEATHER_UNABLE_TO_CREATE_STATION,
		/// <summary>
		/// Weather Unable to Remove Station
		/// </summary>
		WEATHER_UNABLE_TO_REMOVE_STATION,
		/// <summary>
		/// Invalid data type
		/// </summary>
		INVALID_DATA_TYPE,
		/// <summary>
		/// Invalid data size
		/// </summary>
		INVALID_DATA_SIZE,
		/// <summary>
		/// Data error
		/// </summary>
		DATA_ERROR,
		/// <summary>
		/// Invalid array
		/// </summary>
		INVALID_ARRAY,
		/// <summary>
		/// Create object failed
		/// </summary>
		CREATE_OBJECT_FAILED,
		/// <summary>
		/// Load flightplan failed
		/// </summary>
		LOAD_FLIGHTPLAN_FAILED,
		/// <summary>
		/// Operation Invalid For Object Type
		/// </summary>
		OPERATION_INVALID_FOR_OBJECT_TYPE,
		/// <summary>
		/// Illegal Operation
		/// </summary>
		ILLEGAL_OPERATION,
		/// <summary>
		/// Already subscribed
		/// </summary>
		ALREADY_SUBSCRIBED,
		/// <summary>
		/// Invalid Enum
		/// </summary>
		INVALID_ENUM,
		/// <summary>
		/// Definition Error
		/// </summary>
		DEFINITION_ERROR,
		/// <summary>
		/// Duplicate ID
		/// </summary>
		DUPLICATE_ID,
		/// <summary>
		/// Datum ID
		/// </summary>
		DATUM_ID,
		/// <summary>
		/// Out of bounds
		/// </summary>
		OUT_OF_BOUNDS,
		/// <summary>
		/// Object Already Created
		/// </summary>
		ALREADY_CREATED,
		/// <summary>
		/// Object Outside Reality Bubble
		/// </summary>
		OBJECT_OUTSIDE_REALITY_BUBBLE,
		/// <summary>
		/// Object Container
		/// </summary>
		OBJECT_CONTAINER,
		/// <summary>
		/// Object AI
		/// </summary>
		OBJECT_AI,
		/// <summary>
		/// Object ATC
		/// </summary>
		OBJECT_ATC,
		/// <summary>
		/// Object Schedule
		/// </summary>
		OBJECT_SCHEDULE,
		/// <summary>
		/// Requested Block is not Available
		/// </summary>
		BLOCK_TIMEOUT,
	}
}
