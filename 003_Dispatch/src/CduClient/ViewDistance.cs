/*
 * Three view distances, with Near at zero, then Center and Far.
 */
using CduClient;


#nullable disable
namespace CduClient;

internal enum ViewDistance
{
	Near,
	Center,
	Far
}
