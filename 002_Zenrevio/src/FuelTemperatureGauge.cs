/*
 * Registers a fuel temperature group gauge, fed by the active mode's second gauge source, that
 * reads its value from GetTemperature and shows it rounded to whole degrees, so 12.6 shows as "13
 * C".
 */
using ObdeTro;


using System.Security.Cryptography;
using System.Windows.Forms;
using System.Media;
using System.Runtime;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using AlteLin;


internal partial class FuelTemperatureGauge : Element {
	private double lastTemperature;
	/// <summary>
	/// Starts as NaN until a value is assigned.
	/// </summary>
	public double displayedTemperature = double.NaN;
	
	public FuelTemperatureGauge(Aircraft aircraft) {
		new GroupGauge("Fuel Temperature", ElementCategory.Fuel, EntityResolver.ToEntityId(GlobalEntityEnum.G_OH_FUEL_TEMP), "{0:0} C", new Element[] {
                    aircraft.ActiveMode.GaugeSources[1]}, new GaugeElement.ValueGetter(new GaugeElement.ValueGetter(this.GetTemperature)), new int[] {
                    -56,
                    -40,
                    0,
                    40,
                    56});
	}
}
