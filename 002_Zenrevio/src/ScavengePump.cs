/*
 * Holds a scavenge pump element tied to one aircraft and one fuel pump; both references are fixed
 * at construction, alongside two numeric constants.
 */
using ObdeTro;


using System.Security.Cryptography;
using System.Windows.Forms;
using System.Media;
using System.Runtime;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using AlteLin;


internal class ScavengePump : Element {
	private readonly Aircraft aircraft;
	private readonly FuelPump pump;
	private const double DiameterConstant = 0.0416;
	private const double DensityConstant = 1990;
	
	internal ScavengePump(Aircraft aircraft, FuelPump pump) : 
			base("Scavenge Pump") {
		this.aircraft = aircraft;
		this.pump = pump;
	}
}
