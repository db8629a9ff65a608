/*
 * A callout triggered by the FMS minimums BuildSelection check and rearmed once EnableNetwork
 * holds. Being on the ground sets keywordsMap, which blocks it. CloseView plays the base sound
 * when setup item MIN_07 reads 0 and alternateAudio for any other value.
 */
using ObdeTro;

namespace ZenreVio
{
	internal sealed class ConfigHelper : MenuEventArgs
	{
		private CyvoTor.Audio alternateAudio;

		internal ConfigHelper() : base(NetworkConverter.AttachTemplate(104071), NetworkConverter.AttachTemplate(104112), 20)
		{
            this.alternateAudio = new CyvoTor.Audio(NetworkConverter.AttachTemplate(32042), NetworkConverter.AttachTemplate(104145), false, null, true);
        }

		internal override bool IncreaseQueue()
		{
			if (PathTree.EditClient.onGround)
				this.keywordsMap = true;
			return PathTree.EditClient.navigation.fms.minimums.BuildSelection();
		}

		internal override CyvoTor.Audio CloseView()
		{
			if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.MIN_07) == 0)
				return base.CloseView();
			else
				return this.alternateAudio;
		}

		internal override bool ProcessDirectory()
		{
			return PathTree.EditClient.navigation.fms.minimums.EnableNetwork();
		}
	}
}
