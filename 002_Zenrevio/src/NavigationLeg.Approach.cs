using AlteLin;

public partial class NavigationLeg
{
    public NavigationLeg(string identifier, string kind, float course, float speed, bool isFlyOver, int index,
        double latitude, double longitude, double altitude, bool isHoldingFix, int category, Airport airport,
        Airport.Runway runway) : this(identifier, kind, course, speed, isFlyOver, latitude, longitude)
    {
        // Duration takes the altitude value here, so in this constructor the two fields always
        // hold the same number.
        Altitude = Duration = altitude;
        IsHoldingFix = isHoldingFix;
        Category = category;
        Index = index;

        // The procedure link is kept only when both airport and runway are given; one without the
        // other is dropped.
        if (runway != null && airport != null)
        {
            Procedure = airport;
            ProcedureLeg = runway;
        }

        // Runway data overrides the position and course only when the aircraft controller reports
        // empty and a runway is given.
        if (AircraftController.Instance
                .IsEmpty() && runway != null)
        {
            if (runway.Ils !=
                null)
            {
                // With an ILS on the runway its geometry and limits replace the values passed in;
                // Altitude, Index and Category stay as passed.
                Distance = runway.Ils.Distance;
                TurnRadius = runway.Ils.TurnRadius;
                Latitude = runway.Ils.Latitude;
                Longitude = runway.Ils.Longitude;
                Course = runway.Ils.Course;
                LowerLimit = runway.Ils.LowerLimit;
                UpperLimit = runway.Ils.UpperLimit;
                IsFlyOver = runway.Ils.IsFlyOver;
                Precision = runway.Ils.Precision;
                Heading = runway.Ils.Heading;
                Track = runway.Ils.Track;
            }
            else
            {
                // Without an ILS the leg moves to the runway point, takes the runway heading as
                // course and is always a fly-over.
                Latitude = runway.Latitude;
                Longitude = runway.Longitude;
                Course = runway.Heading;
                IsFlyOver = true;
            }
        }
    }
}
