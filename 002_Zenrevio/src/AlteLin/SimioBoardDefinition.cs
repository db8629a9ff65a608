/*
 * Describes the "Simio" board type: it returns fixed identity strings, hands panel view creation
 * to a hook fetched by key, and lists the ports a hardware entry offers for a given element type.
 * Port listing yields the built-in main ports first. It then walks the boards the driver reports
 * for the entry's serial ID, choosing each board's kind from the range its number falls in. Every
 * option carries a running index from one shared counter, so indices stay consecutive across main
 * and attached boards within one enumeration.
 */
using System.Collections.Generic;

namespace AlteLin
{
    partial class SimioBoardDefinition : BoardDefinitionBase
    {
        /// <summary>
        /// Static and not readonly, so assigning it changes what DisplayName returns for every
        /// instance.
        /// </summary>
        internal static string BoardName = "Simio";

        public override IPanelView createImplementor(int e)
        {
            // The hook is looked up by an integer key and cast. If the lookup returns a different
            // delegate type, the cast throws InvalidCastException.
            return ((CreateImplementorHook)Module1.Invoke.Invoke(5348)).Invoke(this, e);
        }
        public override string TypeKey()
        { return "simio"; }
        public override string DisplayName()
        { return BoardName; }
        public override string CategoryName()
        { return "SimIO boards"; }
        public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry e)
        { return CyvoTor.GateSelectorEnum.DROPDOWN; }
        public override IEnumerable<CyvoTor.PortOption> GetPortOptions(CyvoTor.HardwareEntry e, bool f, CyvoTor.IOElementType g)
        {
            // Shared by every loop below and incremented once per yielded option. Because the
            // method is an iterator, it starts again at 0 each time the sequence is enumerated.
            int nextPortIndex = 0;
            if (g == CyvoTor.IOElementType.SWITCH)
            {
                // Main-board digital ports put 0xff in the high byte and the port in the low byte;
                // for example, input 3 (index 2) gives 0xff02.
                for (int index = 0; index < 16; index++)
                    yield return new CyvoTor.PortOption("Main input " + (index + 1), 0xff00 | index, nextPortIndex++);
            }
            if (g == CyvoTor.IOElementType.GATE || g == CyvoTor.IOElementType.INDICATOR)
            {
                for (int index = 0; index < 16; index++)
                    yield return new CyvoTor.PortOption("Main output " + (index + 1), 0xff00 | index, nextPortIndex++);
            }
            if (g == CyvoTor.IOElementType.ANALOG)
            {
                // Only the ADC channels use the bare index as the value, so channel 1 is 0, with
                // no high-byte marker.
                for (int index = 0; index < 5; index++)
                    yield return new CyvoTor.PortOption("Main ADC channel " + (index + 1), index, nextPortIndex++);
            }
            if (g == CyvoTor.IOElementType.ENCODER)
            {
                // Encoders use inputs in pairs, so the step is 2 and each value points at the
                // pair's first input: 8 options, the last being inputs 15 and 16 at 0xff0e.
                for (int index = 0; index < 16; index += 2)
                    yield return new CyvoTor.PortOption("Main input pair " + (index + 1) + " and " + (index + 2), 0xff00 | index, nextPortIndex++);
            }
            // The board number sets both the board's kind (ranges 0–4, 5–9, 10–14, 15–19, 20–24)
            // and the high byte of its values. Numbers above 24, or negative ones, match no branch
            // and add no options.
            foreach (int board in SimIoDriver.Instance.GetAttachedBoards(e.serialID))
            {
                // Within a range, the label number is the board's offset from the range start plus
                // one; for example, board 12 shows as "#3".
                if (board <= 4)
                {
                    if (g == CyvoTor.IOElementType.SWITCH)
                    {
                        for (int port = 0; port < 64; port++)
                            yield return new CyvoTor.PortOption("64 input #" + (board + 1) + " input " + (port + 1), board << 8 | port, nextPortIndex++);
                    }
                    if (g == CyvoTor.IOElementType.ENCODER)
                    {
                        for (int port = 0; port < 64; port += 2)
                            yield return new CyvoTor.PortOption("64 input #" + (board + 1) + " input " + (port + 1) + " and " + (port + 2), board << 8 | port, nextPortIndex++);
                    }
                }
                else if (board <= 9)
                {
                    if (g == CyvoTor.IOElementType.GATE || g == CyvoTor.IOElementType.INDICATOR)
                    {
                        for (int port = 0; port < 64; port++)
                            yield return new CyvoTor.PortOption("64 outputs #" + (board - 5 + 1) + " output " + (port + 1), board << 8 | port, nextPortIndex++);
                    }
                }
                else if (board <= 14)
                {
                    if (g == CyvoTor.IOElementType.SWITCH)
                    {
                        for (int port = 0; port < 32; port++)
                            yield return new CyvoTor.PortOption("32 in + 32 out #" + (board - 10 + 1) + " input " + (port + 1), board << 8 | port, nextPortIndex++);
                    }
                    if (g == CyvoTor.IOElementType.GATE || g == CyvoTor.IOElementType.INDICATOR)
                    {
                        for (int port = 0; port < 32; port++)
                            yield return new CyvoTor.PortOption("32 in + 32 out #" + (board - 10 + 1) + " output " + (port + 1), board << 8 | port, nextPortIndex++);
                    }
                    if (g == CyvoTor.IOElementType.ENCODER)
                    {
                        for (int port = 0; port < 32; port += 2)
                            yield return new CyvoTor.PortOption("32 in + 32 out #" + (board - 10 + 1) + " input " + (port + 1) + " and " + (port + 2), board << 8 | port, nextPortIndex++);
                    }
                }
                else if (board <= 19)
                {
                    if (g == CyvoTor.IOElementType.NUMERICAL)
                    {
                        for (int port = 0; port < 32; port++)
                            yield return new CyvoTor.PortOption("32 display #" + (board - 15 + 1) + " ending digit " + (port + 1), board << 8 | port, nextPortIndex++);
                    }
                }
                else if (board <= 24)
                {
                    if (g == CyvoTor.IOElementType.ANALOG)
                    {
                        for (int port = 0; port < 16; port++)
                            yield return new CyvoTor.PortOption("16 ADC #" + (board - 20 + 1) + " channel " + (port + 1), board << 8 | port, nextPortIndex++);
                    }
                    // ANALOG and GAUGE on the same board yield the same values 0 to 15 in the low
                    // byte; only the label differs by element type.
                    if (g == CyvoTor.IOElementType.GAUGE)
                    {
                        for (int port = 0; port < 16; port++)
                            yield return new CyvoTor.PortOption("16 Servo #" + (board - 20 + 1) + " channel " + (port + 1), board << 8 | port, nextPortIndex++);
                    }
                }
            }
        }
    }
}
