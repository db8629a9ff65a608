/*
 * Builds a "Radio Altimeter" data source publishing words from the bridge's first two air-data
 * channels.
 */
namespace Dispatch
{
    class RadioAltimeterSource: ZentenorDataSource
    {
        public ZentenorWordPublisher[] publishers;
        public RadioAltimeterSource(PilotInputBridge b) : base("Radio Altimeter")
        {
            // Needs at least two channels; only channel 0's publisher gets true.
            publishers = new ZentenorWordPublisher[]
            {
                new ZentenorWordPublisher(b, b.AirData.Channels[0], true),
                new ZentenorWordPublisher(b, b.AirData.Channels[1], false)
            };
        }
    }
}
