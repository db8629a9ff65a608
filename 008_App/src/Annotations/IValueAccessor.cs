namespace Annotations
{
	/// <summary>
	/// Reads and writes named members of a target object, formats a value for a target, and
	/// compares two objects for equivalence.
	/// </summary>
	internal interface IValueAccessor
	{
		object GetValue(object target, string memberName);

		string FormatValue(object target, object value);

		bool AreEquivalent(object first, object second);

		void SetValue(object target, string memberName, object value);
	}
}
