/*
 * Models an air duct whose PressureReading field feeds a PSI gauge built in the constructor; the
 * gauge reads the field live through a lambda.
 */
using AlteLin;

namespace AlteLin
{
    /// <summary>
    /// Represents an air duct
    /// </summary>
    class AirDuctPressure : Element
    {
        [DisplayText]
        public double PressureReading = 0;

        public AirDuctPressure(string name, ObdeTro.GlobalEntityEnum entity)
            : base("Airduct " + name)
        {
            // The gauge is not kept in a field; its getter holds this instance, so later writes to
            // PressureReading appear on it.
            new GaugeElement("Pressure " + name, ElementCategory._NN8MHRd5X4rnzodYNwOjb1qdJEi, EntityResolver.ToEntityId(entity), "{0:0.00} PSI", new GaugeElement.ValueGetter(() => PressureReading), 0, 40, 80);
        }


        public override void OnClose()
        {

        }
    }


}
