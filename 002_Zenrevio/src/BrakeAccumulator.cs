/*
 * Models a brake accumulator element that keeps temperature state for each side, a small random
 * offset for each side, a BRAKE TEMP lamp driven by GetBrakeTempState, and two failure entries for
 * the left and right gear. Capacity starts at 1000 and is exposed both by a method and by a
 * read-only property.
 */
using ObdeTro;


using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Media;
using System.Runtime;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using AlteLin;


internal partial class BrakeAccumulator : Element {
	private double[] randomOffsets;
	private const double CapacityConstant = 85491;
	private Element parent;
	private Element brakes;
	private bool isCharged;
	private NetworkElement[] failures;
	private double capacity = 1000;
	private double[] temperatures = new double[2];
	private double[] indicatedTemperatures = new double[2];
	private double[] thresholds = new double[] {
            15,
            15,
            15,
            15};
	
	public BrakeAccumulator(Element parent, Element brakes) : 
			base("brake accumulator") {
		this.parent = parent;
		this.brakes = brakes;
		System.Random random = new System.Random();
		// Each offset is (NextDouble() - 0.5) / 50, so it lies in [-0.01, 0.01); a draw of 0.75
		// gives 0.005.
		this.randomOffsets = new double[] {
                ((random.NextDouble() - 0.5) 
                / 50), 
                ((random.NextDouble() - 0.5) 
                / 50)};
		new IndicatorLamp("Brake Temp", "BRAKE TEMP", EntityResolver.ToEntityId(GlobalEntityEnum.I_MIP_BRAKE_TEMP), ElementCategory.Brakes, new IndicatorLamp.IndicatorStateGetter(new IndicatorLamp.IndicatorStateGetter(this.GetBrakeTempState)), BeldaLor.IndicatorColor.YELLOW);
		// Index 0 holds the left gear failure and index 1 the right, matching their LEFT and RIGHT
		// labels.
		this.failures = new NetworkElement[] {
                new NetworkElement("Left Gear brake temp increase.", ((BeldaLor.GlobalEntityId)(null)), new CyvoTor.ATA(new short[] {
                                ((short)(32))}), "Left Gear temperature will increase abnormally", "Brake Temp", "LEFT", new Interop.GenerationMode[1]), new NetworkElement("Right Gear brake temp increase.", ((BeldaLor.GlobalEntityId)(null)), new CyvoTor.ATA(new short[] {
                                ((short)(32))}), "Right Gear temperature will increase abnormally", "Brake Temp", "RIGHT", new Interop.GenerationMode[1])};
	}
	
	public double GetCapacity() {
		return this.capacity;
	}
	
	/// <summary>
	/// Returns the same field as GetCapacity, so the two always agree.
	/// </summary>
	public double Capacity {
		get {
			return this.capacity;
		}
	}
}
