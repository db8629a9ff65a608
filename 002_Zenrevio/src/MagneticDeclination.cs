/*
 * Reads magdec.bgl from the database folder into memory when the object is constructed.
 * Declination, dated declination and annual change for a position are each answered by a delegate
 * obtained from Module1.Invoke, which receives this instance. Instance is also produced by such a
 * delegate, and ResetInstance only sets the static _instance field to null.
 */
using System.IO;
using System.Web;

public class MagneticDeclination
{
    private static MagneticDeclination _instance;
    private byte[] _data;

    /// <summary>
    /// This is evaluated on every access by calling a delegate that takes no arguments.
    /// </summary>
    public static MagneticDeclination Instance =>
        ((InstanceFactory)Module1.Invoke.Invoke(12634)).Invoke();

    public MagneticDeclination()
    {
        try
        {
            // A failed read is swallowed, which leaves _data null, and IsLoaded then reports
            // false.
            _data =
                System.IO.File.ReadAllBytes(DataPaths.GetFolder(DataPaths.Folder.Database) +
                                            "/magdec.bgl");
        }
        catch
        {
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ResetInstance()
    {
        _instance = null;
    }

    /// <summary>
    /// True only when the constructor's file read succeeded.
    /// </summary>
    public bool IsLoaded { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => _data != null; }

    public float GetDeclination(double latitude, double longitude)
    {
        try
        {
            return ((DeclinationQuery)Module1.Invoke.Invoke(12635)).Invoke(this, latitude, longitude);
        }
        catch
        {
            throw;
        }
    }

    public float GetDeclinationOnDate(double latitude, double longitude, double date)
    {
        try
        {
            // The date is forwarded unchanged as a double, alongside the coordinates.
            return ((DeclinationOnDateQuery)Module1.Invoke.Invoke(12636)).Invoke(this, latitude, longitude, date);
        }
        catch
        {
            throw;
        }
    }

    public float GetAnnualChange(double latitude, double longitude, double date)
    {
        try
        {
            // This takes the same arguments as the dated query but goes to a separate delegate
            // key.
            return ((AnnualChangeQuery)Module1.Invoke.Invoke(12637)).Invoke(this, latitude, longitude, date);
        }
        catch
        {
            throw;
        }
    }

    private delegate MagneticDeclination InstanceFactory();

    private delegate float DeclinationQuery(MagneticDeclination instance, double latitude, double longitude);

    private delegate float DeclinationOnDateQuery(MagneticDeclination instance, double latitude, double longitude,
        double date);

    private delegate float AnnualChangeQuery(MagneticDeclination instance, double latitude, double longitude,
        double date);
}
