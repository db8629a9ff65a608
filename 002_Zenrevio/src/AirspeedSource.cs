/*
 * Airspeed source element whose AirspeedValue comes from a delegate fetched from Module1.Invoke
 * under key 430 and called with this instance; exceptions propagate unchanged.
 */
using BeldaLor.Zentenor429;
using AlteLin;

class AirspeedSource : Element
{
    private Aircraft aircraft;
    public NetworkElement sourceFailure;
    private Expression airspeedExpression;

    public double AirspeedValue
    {
        get
        {
            try
            {
                return ((AirspeedSource.AirspeedValueGetter)Module1.Invoke.Invoke(430))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    private delegate double AirspeedValueGetter(AirspeedSource p0);
}
