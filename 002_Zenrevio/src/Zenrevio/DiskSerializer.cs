/*
 * A minimums callout triggered by IncreaseCommand, blocked on the ground until EnableNetwork lets
 * it rearm, with a 1-second pause after playing.
 */
namespace ZenreVio
{
	internal sealed class DiskSerializer : MenuEventArgs
	{
		internal DiskSerializer() : base(NetworkConverter.AttachTemplate(104029), NetworkConverter.AttachTemplate(104046), 9)
		{
		}

		internal override bool IncreaseQueue()
		{
			if (PathTree.EditClient.onGround)
				this.keywordsMap = true;
			return PathTree.EditClient.navigation.fms.minimums.IncreaseCommand();
		}

		internal override bool ProcessDirectory()
		{
			return PathTree.EditClient.navigation.fms.minimums.EnableNetwork();
		}

		internal override float EditRegistry()
		{
			return 1;
		}
	}
}
