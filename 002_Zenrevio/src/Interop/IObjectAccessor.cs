/*
 * Gets and sets named members on a target, and formats and compares values.
 */
namespace Interop
{
	public interface IObjectAccessor
	{
		object GetValue(object target, string name);

		string Format(object target, object value);

		bool IsEqual(object first, object second);

		void SetValue(object target, string name, object value);
	}
}
