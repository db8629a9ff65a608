/*
 * Ignore is zero and so the default; Error is 1.
 */
namespace App.Sequences;
internal enum MissingMemberAction
{
	Ignore,
	Error
}
