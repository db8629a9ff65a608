/*
 * Delegate invoked with the FailureDetails of an armed failure.
 */
namespace App.Pipeline
{
	internal delegate void FailureHandler(FailureDetails armedFailure);
}
