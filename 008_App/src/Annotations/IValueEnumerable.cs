namespace Annotations
{
	/// <summary>
	/// CreateValue returns a struct enumerator by value, where T is covariant and the enumerator
	/// must implement IStepEnumerator&lt;T&gt;.
	/// </summary>
	internal interface IValueEnumerable<out T, TEnumerator> where TEnumerator : struct, IStepEnumerator<T>
	{
		TEnumerator CreateValue();
	}
}
