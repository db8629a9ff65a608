/*
 * Registers one ILS receiver failure entry, numbered 1 when the radio id's integer value is 0 and
 * 2 otherwise.
 */
namespace Dispatch
{
    internal class IlsReceiver : RadioReceiver
    {
        internal IlsReceiver(RadioChannel v, IPanelHost w) : base(v, w)
        {
            base.AddFailure(new LookupResult("ILS Receiver " + ((((int) v.RadioId) == 0) ? 1 : 2), null, new AlarmCodeSet(new short[] { 0x22, 0x1f }), " ", "ILS Receiver", (((((int) v.RadioId) == 0) ? 1 : 2)).ToString(), new Sequencing[0]));
        }
    }
}
