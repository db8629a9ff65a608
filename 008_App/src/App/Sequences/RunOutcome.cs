/*
 * FAILED is zero, so an outcome that is never set reads as FAILED.
 */
namespace App.Sequences;
internal enum RunOutcome
{
	FAILED,
	CRASHED,
	SUCCEEDED
}
