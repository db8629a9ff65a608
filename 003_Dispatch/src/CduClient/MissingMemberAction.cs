/*
 * Three choices, Error, Ignore or Serialize, with explicit values 0 to 2.
 */
using CduClient;


#nullable disable
namespace CduClient;

internal enum MissingMemberAction
{
	Error = 0,
	Ignore = 1,
	Serialize = 2
}
