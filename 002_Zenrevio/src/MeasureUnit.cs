/// <summary>
/// Unit tag numbered implicitly: RADIANS is 0, DEGREES 1 and METERS 2.
/// </summary>
internal enum MeasureUnit

{

    RADIANS,

    DEGREES,

    METERS

}
