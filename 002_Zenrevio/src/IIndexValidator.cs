/// <summary>
/// Contract that answers whether a given integer index is valid.
/// </summary>
internal interface IIndexValidator
{
	bool IsValidIndex(int index);
}
