/*
 * Receives progress as integers through Report; no range is imposed here.
 */
namespace App.Errors
{
	internal interface IProgressReporter
	{
		void Report(int value);
	}
}
