/*
 * Element whose enabled state says whether any of its cards is enabled. When the index names a
 * known crew position, it also registers a fault annotation about that card.
 */
using System;
using System.Linq;

namespace AlteLin
{
    class ReuCardFault : Element
    {
        private Element[] _cards;
        private int _index;

        public override bool IsEnabled()
        {
            // Any single enabled card is enough, and an empty array gives false.
            return _cards.Where((card) => card.IsEnabled()).Count() > 0;
        }

        internal ReuCardFault(int index, BeldaLor.GlobalEntityId entityId, Element[] cards)
        {
            _index = index;
            _cards = cards;
            string[] positions = new[] { "CAPT", "F/O", "OBS" };
            // Indexes 0, 1 and 2 select CAPT, F/O and OBS. Higher indexes register no annotation.
            if (index <= 2)
            {
                NotifyAnnotation(new NetworkElement(string.Concat("REU card ", positions[index]), entityId, new CyvoTor.ATA(23), string.Concat("REU card ", positions[index], " failed. ASP is now on degraded mode."), "REU Cards", positions[index]));
            }
        }
    }
}
