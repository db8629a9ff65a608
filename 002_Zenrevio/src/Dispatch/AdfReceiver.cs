/*
 * Registers one ADF receiver failure entry, numbered 1 when the channel's radio is ADF1 and 2 for
 * any other radio.
 */
namespace Dispatch
{
    internal class AdfReceiver : RadioReceiver
    {
        internal AdfReceiver(RadioChannel v, IPanelHost w) : base(v, w)
        {
            base.AddFailure(new LookupResult("ADF Receiver " + ((v.RadioId == BeldaLor.RadioIDEnum.ADF1) ? 1 : 2), null, new AlarmCodeSet(new short[] { 0x22, 0x39 }), " ", "ADF Receiver", ((v.RadioId == BeldaLor.RadioIDEnum.ADF1) ? 1 : 2).ToString(), new Sequencing[0]));
        }
    }
}
