/// <summary>
/// Four kinds of check: a value being true, false, null or not null.
/// </summary>
internal enum ConditionCheck
{
	IS_TRUE,
	IS_FALSE,
	IS_NULL,
	IS_NOT_NULL
}
