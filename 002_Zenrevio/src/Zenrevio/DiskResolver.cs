/*
 * An altitude callout for one calloutAltitude, enabled when its setup item reads 1. It fires in
 * the 20 below the callout with the gear down and locked and no climb, so a callout of 500 fires
 * above 480 and at or below 500. It rearms only above callout+50. The pause after it is 2 s for
 * 2500, 1 s from 100 up, and 0.5 s below 100.
 */
using ObdeTro;

namespace ZenreVio
{
	internal sealed class DiskResolver : MenuEventArgs
	{
		private int calloutAltitude;
		private CockpitSetupItemsEnum setupItem;

		internal DiskResolver(int altitude, CockpitSetupItemsEnum item) : base(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(103959), altitude), DialogFactory.DisableDisk(altitude, NetworkConverter.AttachTemplate(103970)), 13)
		{
			this.setupItem = item;
			this.calloutAltitude = altitude;
		}

		internal override bool ViewResource
		{
			get
			{
				return OptionsOptions.DetachPciture.OrderMenuItem(setupItem) == 1;
			}
		}

		internal override bool ProcessDirectory()
		{
			return PathTree.EditClient.getRadioAlt > (double)this.calloutAltitude + 50;
		}

		internal override bool IncreaseQueue()
		{
			if (PathTree.EditClient.onGround)
				this.keywordsMap = true;

			return PathTree.EditClient.getRadioAlt <= (double)this.calloutAltitude && PathTree.EditClient.getRadioAlt > (double)this.calloutAltitude - 20 && PathTree.EditClient.landingGear.gear.gearDownLocked && PathTree.EditClient.verticalSpeed <= 0;
		}

		internal override float EditRegistry()
		{
			if (this.calloutAltitude == 2500)
				return 2;
			else if (this.calloutAltitude >= 100)
				return 1;
			else
				return 0.5f;
		}
	}
}
