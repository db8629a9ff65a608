/*
 * Gives typed access to a base setting, casting its stored value to T0 on read.
 */
namespace CduClient;

internal class Setting<T0> : Setting
{
	public T0 Value
	{
		get
		{
			// Throws if the stored value isn't a T0.
			return (T0)base.Value;
		}
		set
		{
			 base.Value = value;
		}
	}

	public Setting(string name, SettingOptions options)
		: base(name, options)
	{
	}

	public Setting(string name, int id, SettingOptions options)
		: base(name, id, options, writable: true)
	{
	}
}
