/*
 * Reads, writes, compares and describes member values on any target object, addressing each member
 * by its string name.
 */
namespace CduClient;

internal interface IPropertyAccessor
{
	object GetValue(object target, string name);

	string Describe(object target, object value);

	bool IsEqual(object left, object right);

	void SetValue(object target, string name, object value);
}
