/// <summary>
/// Three ways to treat a loop: raise an error, ignore it, or serialize it.
/// </summary>
public enum LoopHandling
{
	Error,
	Ignore,
	Serialize
}
