/// <summary>
/// Six ways to combine sets, with Replace as the default value 0.
/// </summary>
public enum SetOperation
{
	Replace,
	Intersect,
	Union,
	Xor,
	Exclude,
	Complement
}
