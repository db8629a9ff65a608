/*
 * Three landing kinds; ANY is zero and so the default value.
 */
namespace App.Sequences;
internal enum LandingType
{
	ANY,
	FULL_STOP,
	TOUCHDOWN
}
