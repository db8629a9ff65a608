/*
 * Registers a VOR receiver failure entry, numbered 1 for radio id 0 and 2 otherwise. When the
 * marker-beacon flag is true, it also builds a marker beacon failure entry. It exposes the
 * channel's station identifier.
 */
namespace Dispatch
{
    using System.Runtime.CompilerServices;

    internal class VorReceiver : RadioReceiver
    {
        internal bool HasMarkerBeacon;
        private LookupResult markerBeaconFailure;

        internal VorReceiver(RadioChannel v, bool w, IPanelHost x) : base(v, x)
        {
            this.HasMarkerBeacon = w;
            base.AddFailure(new LookupResult("VOR Receiver " + ((((int) v.RadioId) == 0) ? 1 : 2), null, new AlarmCodeSet(new short[] { 0x22, 0x33 }), " ", "VOR Receiver", (((((int) v.RadioId) == 0) ? 1 : 2)).ToString(), new Sequencing[0]));
            if (w)
            {
                // This entry is kept in a field rather than passed to AddFailure like the VOR
                // entry. It stays null when the flag is false.
                this.markerBeaconFailure = new LookupResult("Marker Beacon Receiver", null, new AlarmCodeSet(new short[] { 0x22, 0x20 }), "Marker beacon receiver has failed", "Marker Beacon Receiver", "Receiver", new Sequencing[0]);
            }
        }

        /// <summary>
        /// Read from the channel on every access, so it reflects the channel's current value.
        /// </summary>
        internal string StationIdentifier
        {
            get => 
                this.channel.StationIdent;
        }
    }
}
