/*
 * Lists the data formats Json, Xml and None, numbered 0 to 2.
 */
using CduClient;


#nullable disable
namespace CduClient;

internal enum DataFormat
{
	Json,
	Xml,
	None
}
