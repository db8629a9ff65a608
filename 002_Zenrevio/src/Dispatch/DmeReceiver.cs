/*
 * Registers one DME receiver failure entry, numbered 1 when the radio id's integer value is 0 and
 * 2 otherwise.
 */
namespace Dispatch
{
    internal class DmeReceiver : RadioReceiver
    {
        internal DmeReceiver(RadioChannel v, IPanelHost w) : base(v, w)
        {
            base.AddFailure(new LookupResult("DME Receiver " + ((((int) v.RadioId) == 0) ? 1 : 2), null, new AlarmCodeSet(new short[] { 0x22, 0x37 }), " ", "DME Receiver", (((((int) v.RadioId) == 0) ? 1 : 2)).ToString(), new Sequencing[0]));
        }
    }
}
