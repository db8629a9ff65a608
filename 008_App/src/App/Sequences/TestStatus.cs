/*
 * PENDING is zero, so a new status reads as pending until it is set.
 */
namespace App.Sequences;
internal enum TestStatus
{
	PENDING,
	PASSED,
	FAILED
}
