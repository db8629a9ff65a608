namespace BeldaLor
{
    /// <summary>
    /// The server's name for Dispatch.Coordinate: a local plane around a reference point, whose
    /// positions give distances, bearings and the point at a distance on a course.
    /// </summary>
    internal class Reference : Dispatch.Coordinate
    {
        public Reference(double lat, double lon) : base(lat, lon)
        {
        }

        public Position getPosition(double lat, double lon) => ToPosition(lat, lon);
    }
}
