/*
 * Contract for objects that chain with another IChainable and return the result.
 */
namespace App.Pipeline
{
	internal interface IChainable
	{
		IChainable Chain(IChainable value);
	}
}
