/// <summary>
/// Timeline of thrust reduction profiles whose SetLabel override ignores any label it is given.
/// </summary>
internal class MessageFormatter : Timeline<ThrustReductionProfile>
{
    public MessageFormatter()
    {

	}
	
	public override void SetLabel(string label)
	{
	}
}
