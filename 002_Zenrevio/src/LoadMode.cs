/// <summary>
/// Two-way switch between Ignore, the default value 0, and Load.
/// </summary>
public enum LoadMode
{
	Ignore,
	Load
}
