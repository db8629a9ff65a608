/// <summary>
/// Contract that produces a value, typed only as object, when asked.
/// </summary>
internal interface IValueProvider
{
	object GetValue();
}
