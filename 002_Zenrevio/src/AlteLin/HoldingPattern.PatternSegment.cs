namespace AlteLin
{
    public partial class HoldingPattern
    {
        private partial class PatternSegment
        {
            /// <summary>A copy of the segment, of its own kind (the copy constructors of ArcSegment and StraightSegment).</summary>
            internal static PatternSegment Wrap(PatternSegment segment)
            {
                ArcSegment arc = segment as ArcSegment;
                return arc != null ? new ArcSegment(arc) : (PatternSegment)new StraightSegment((StraightSegment)segment);
            }
        }
    }
}
