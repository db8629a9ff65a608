/*
 * Data type codes for simulator variables, numbered consecutively from INVALID at 0 to MAX at 19.
 */
namespace AircraftSystems
{
	internal enum SimDataType
	{
		INVALID		= 0,                                    
		INT32		= 1,                                
		INT64		= 2,                                
		FLOAT32		= 3,                                
		FLOAT64		= 4,                                
		/// <summary>
		/// STRING8 through STRING260 are fixed-length strings whose numeric suffix gives the size
		/// in bytes.
		/// </summary>
		STRING8		= 5,                                
		STRING32	= 6,                                
		STRING64	= 7,                                  
		STRING128	= 8,                                  
		STRING256	= 9,                                  
		STRING260	= 10,                                 
		/// <summary>
		/// STRINGV is the variable-length string type, so its size is not fixed.
		/// </summary>
		STRINGV		= 11,                                 
		/// <summary>
		/// From INITPOSITION onward, the codes name structured types instead of scalars.
		/// </summary>
		INITPOSITION	= 12,                             
		MARKERSTATE	= 13,                               
		WAYPOINT	= 14,                               
		LATLONALT	= 15,                               
		XYZ			= 16,                                   
		PBH			= 17,                                   
		LATLONALTPBH= 18,                               
		/// <summary>
		/// MAX is one past the last real type code, so it can bound ranges or serve as a count.
		/// </summary>
		MAX			= 19,                                  

	}
}
