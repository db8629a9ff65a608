/// <summary>
/// Numeric element types coded as negative values -1 to -6, with INVALID as 0.
/// </summary>
public enum ElementDataType
{
	INVALID,
	INT8 = -1,
	INT16 = -2,
	INT32 = -3,
	INT64 = -4,
	FLOAT32 = -5,
	FLOAT64 = -6
}
