/*
 * A bank-angle callout whose threshold lives in bankLimit. It fires when |bank| reaches the limit
 * above 30 radio altitude, and the limit drops to 10 between 30 and 130. Each play raises the
 * limit by 5, or resets 10 to 35, so 35 becomes 40 and then 45. At 45 ProcessDirectory stops
 * rearming until |bank| falls under 30.
 */
using System;

namespace ZenreVio
{
	internal sealed class ComponentFactory : MenuEventArgs
	{
		private int bankLimit = 35;

		internal ComponentFactory() : base(NetworkConverter.AttachTemplate(103979), NetworkConverter.AttachTemplate(104000), 21)
		{
		}

		internal override bool ProcessDirectory()
		{
			if (Math.Abs(PathTree.EditClient.bank) < 30)
				this.bankLimit = 35;
			return bankLimit < 45;
		}

		internal override void HideNetwork()
		{
			base.HideNetwork();
			if (this.bankLimit == 10)
				this.bankLimit = 35;
			else
				this.bankLimit += 5;
		}

		internal override bool IncreaseQueue()
		{
			double alt = PathTree.EditClient.getRadioAlt;
			if (alt > 30 && alt <= 130)
				this.bankLimit = 10;
			else if (bankLimit == 10)
				this.bankLimit = 35;
			return Math.Abs(PathTree.EditClient.bank) >= this.bankLimit && alt > 30;
		}
	}
}
