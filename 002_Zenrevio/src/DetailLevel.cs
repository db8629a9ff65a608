/// <summary>
/// Two levels of detail, with Simple as the default value 0.
/// </summary>
public enum DetailLevel
{
	Simple,
	Full
}
