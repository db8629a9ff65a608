/*
 * Holds one resolved result: a name and text pair, start and end Navaid values, a NavPoint kind, a
 * label and the root TextNode, all set by the internal constructor. ToString turns these into
 * three lines separated by CRLF: a heading, a departure line and a transition line.
 */
using System.Text;

public partial class LayoutEngine
{
    public class ResolveResult
    {
        public TextNode Root;
        public string Name, Text;
        public Navaid Start;
        public Navaid End;
        public NavPoint Kind;
        public string Label;
        /// <summary>
        /// Parameters arrive in a different order from the fields: departure goes to Name, arrival
        /// to Text, flightnr to Label and brs to Root.
        /// </summary>
        internal ResolveResult(string departure, string arrival, Navaid adesp, string flightnr, NavPoint fltype, Navaid adesa, TextNode brs)
        {
            Name = departure;
            Text = arrival;
            Root = brs;
            Start = adesp;
            Label = flightnr;
            End = adesa;
            Kind = fltype;
        }
        public override string ToString()
        {
            var sb = new StringBuilder();
            // Kind is checked against three NavPoint members in turn, and any other value falls
            // through to "Ferry".
            sb.AppendFormat("{0} {1} {2}-{3}", Label, Kind == NavPoint._ZELCkT9EO76eVFJiytMxdAcAefHr ? "Airline" : Kind == NavPoint._AgPIrHXoc8ueqo5xoXPfvkqWa7K ? "Trainer" : Kind == NavPoint._ewIyYeGbB7XWEwyjvbNgpyJ1eSm ? "Simulator" : "Ferry", Name, Text);
            sb.Append("\r\n");
            // Root is printed only when Start equals that one Navaid member; any other Start gives
            // the fixed current-position text.
            sb.Append(Start == Navaid._2eBsSznQPd3UuMK39kQWRetwe6d2 ? $"Departure Runway {Root}" : "Take off from current position");
            sb.Append("\r\n");
            sb.Append(End == Navaid._2eBsSznQPd3UuMK39kQWRetwe6d2 ? "Transition to Runway" : "Transition to current position");
            return sb.ToString();
        }

        /// <summary>
        /// Pairs an offset with a word; TextNode.CollectSpans yields one Span per index it finds.
        /// </summary>
        public class Span
        {
            public int Offset;
            public string Word;
            public Span(int offset, string word)
            {
                Offset = offset;
                Word = word;
            }
        }
    }
}
