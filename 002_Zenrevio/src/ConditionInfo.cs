/// <summary>
/// The answer a web value binding gives to a value sent back from a page (BoundValue.Dispatch,
/// the web panels' GetConditionInfo); its members are in no file.
/// </summary>
public class ConditionInfo
{
}
