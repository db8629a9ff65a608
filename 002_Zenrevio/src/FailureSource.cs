/// <summary>
/// Where armed failure sets come from (the web server's failure page; FailureSet.DefaultSource).
/// </summary>
public interface FailureSource
{
}
