/*
 * Unless its inhibit switch reads 1, this callout fires when the gear handle is not up, radio
 * altitude is strictly between 30 and 245, airspeed is below 159, RemoveAssistant is false and the
 * aircraft is descending.
 */
using CyvoTor;

namespace ZenreVio
{
	internal sealed class GroupStream : MenuEventArgs
	{
		private CyvoTor.ISwitch inhibitSwitch;

		internal GroupStream(CyvoTor.ISwitch inhibit) : base(NetworkConverter.AttachTemplate(104286), NetworkConverter.AttachTemplate(104311), 15)
		{
			this.inhibitSwitch = inhibit;
		}

		internal override bool IncreaseQueue()
		{
			if (this.inhibitSwitch.getState() == 1) // inhibited
				return false;
			else
				return !PathTree.EditClient.landingGear.gear.gearHandleUp && PathTree.EditClient.getRadioAlt > 30 && PathTree.EditClient.getRadioAlt < 245 && PathTree.EditClient.airspeed < 159 && !PathTree.EditClient.RemoveAssistant() && PathTree.EditClient.verticalSpeed < 0;
		}
	}
}
