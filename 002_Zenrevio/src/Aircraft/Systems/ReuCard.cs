/*
 * An REU card binding that stores its index and monitored components. It adds a failure named for
 * its crew position only for indices up to 2.
 */
namespace Aircraft_Systems
{
	class ReuCard : EntityBinding
	{
		private EntityBinding[] components;
        private int index;

		internal ReuCard(int cardIndex, EntityBinding[] monitored)
		{
            index = cardIndex;
			components = monitored;

			string[] positions = new string[] { "CAPT", "F/O", "OBS" };

			// Indices above 2 have no entry in positions, so those cards return before any failure
			// is added.
			if(cardIndex > 2)
			{
				return;
			}

			AddFailure(new CallbackObject("REU card " + positions[cardIndex], null, new ActionScope(new short[] { 23 }), "REU card " + positions[cardIndex] + " failed. ASP is now on degraded mode.", "REU Cards"
                , positions[cardIndex]));
		}
	}
}
