/*
 * Runtime member access on a target object: get, set, test and format values by name.
 */
namespace App.Sequences;
internal interface IDynamicBinder
{
	object GetMember(object target, string name);

	string FormatValue(object target, object value);

	bool HasMember(object target, object member);

	void SetMember(object target, string name, object value);
}
