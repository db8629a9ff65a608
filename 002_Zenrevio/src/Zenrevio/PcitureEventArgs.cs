/*
 * A priority-1 callout triggered by SolutionContext.NavigateConnection, with the longest post-play
 * pause of the callouts shown.
 */
namespace ZenreVio
{
	internal sealed class PcitureEventArgs : MenuEventArgs
	{
		internal PcitureEventArgs() : base(NetworkConverter.AttachTemplate(104240), NetworkConverter.AttachTemplate(104259), 1)
		{
		}

		internal override float EditRegistry() // 5 seconds before next run
        {
            return 5;
        }

		internal override bool IncreaseQueue()
		{
			return SolutionContext.NavigateConnection();
		}
	}
}
