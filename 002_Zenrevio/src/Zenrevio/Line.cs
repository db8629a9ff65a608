/*
 * Holds one snapshot of aircraft state that XmlSerializer reads and writes under a "state" root.
 * Each value lives in a nullable field or array that stays null until set. The XML-mapped scalar
 * properties fill gaps with defaults, some derived from other values: airspeed and pitch follow
 * altitude, ground state and vertical speed, and the engine readings follow the engine-started
 * flags. The radio strings are not kept per instance but go through the shared
 * PathTree.EditClient.currentId table. Because the serializer reads the defaulting scalar getters,
 * an unset scalar is written out as its default and comes back explicit.
 */
using System;
using System.Xml.Serialization;
using BeldaLor;

namespace ZenreVio {
	[XmlRoot("state")]
	public sealed class Line {
		private System.Nullable<double> airspeed;
		private System.Nullable<double> altitude;
		private System.Nullable<double> aoa;
		private System.Nullable<double> bank;
		private System.Nullable<double> heading;
		private System.Nullable<double> latitude;
		private System.Nullable<double> longitude;
		private System.Nullable<double> pitch;
		private System.Nullable<double> verticalSpeed;
		private System.Nullable<bool> onGround;
		private System.Nullable<bool> gear;
		private System.Nullable<int> flaps;
		private System.Nullable<double> qnh;
		private System.Nullable<double> standbyBaro;
		private System.Nullable<bool> spoilerArmed;
		private System.Nullable<double> spoilerPercent;
		/// <summary>
		/// The per-engine arrays have no defaults of their own; the XmlIgnore properties further
		/// down build two-element defaults whenever these are null.
		/// </summary>
		private bool[] engineStarted;
		private int[] fuel;
		private double[] vibration;
		private double[] oilPressure;
		private double[] oilQuantity;
		private double[] oilTemperature;
		private double[] n1;
		private double[] n2;
		private double[] fuelFlow;
		private double[] egt;
		private int course1Value;
		private int course2Value;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor; every field starts null or
		/// zero, so every defaulting getter applies until a value is assigned.
		/// </summary>
		public Line() {

		}
		/// <summary>
		/// The underscore scalar properties expose the raw nullable fields, so callers can tell an
		/// unset value (null) from a default, and XmlIgnore keeps them out of the XML in favour of
		/// the defaulting properties below.
		/// </summary>
		[XmlIgnore()] public System.Nullable<double> _airspeed {
			get {
				return this.airspeed;
			} set {
				this.airspeed = value;
			}
		}
		[XmlIgnore()] public System.Nullable<double> _altitude {
			get {
				return this.altitude;
			} set {
				this.altitude = value;
			}
		}
		[XmlIgnore()] public System.Nullable<double> _aoa {
			get {
				return this.aoa;
			} set {
				this.aoa = value;
			}
		}
		[XmlIgnore()] public System.Nullable<double> _bank {
			get {
				return this.bank;
			} set {
				this.bank = value;
			}
		}
		[XmlIgnore()] public System.Nullable<double> _heading {
			get {
				return this.heading;
			} set {
				this.heading = value;
			}
		}
		[XmlIgnore()] public System.Nullable<double> _latitude {
			get {
				return this.latitude;
			} set {
				this.latitude = value;
			}
		}
		[XmlIgnore()] public System.Nullable<double> _longitude {
			get {
				return this.longitude;
			} set {
				this.longitude = value;
			}
		}
		[XmlIgnore()] public System.Nullable<double> _pitch {
			get {
				return this.pitch;
			} set {
				this.pitch = value;
			}
		}
		[XmlIgnore()] public System.Nullable<double> _verticalSpeed {
			get {
				return this.verticalSpeed;
			} set {
				this.verticalSpeed = value;
			}
		}
		[XmlIgnore()] public System.Nullable<bool> _onGround {
			get {
				return this.onGround;
			} set {
				this.onGround = value;
			}
		}
		[XmlIgnore()] public System.Nullable<bool> _gear {
			get {
				return this.gear;
			} set {
				this.gear = value;
			}
		}
		[XmlIgnore()] public System.Nullable<int> _flaps {
			get {
				return this.flaps;
			} set {
				this.flaps = value;
			}
		}
		[XmlIgnore()] public System.Nullable<double> _qnh {
			get {
				return this.qnh;
			} set {
				this.qnh = value;
			}
		}
		[XmlIgnore()] public System.Nullable<double> _standbyBaro {
			get {
				return this.standbyBaro;
			} set {
				this.standbyBaro = value;
			}
		}
		[XmlIgnore()] public System.Nullable<bool> _spoilerArmed {
			get {
				return this.spoilerArmed;
			} set {
				this.spoilerArmed = value;
			}
		}
		[XmlIgnore()] public System.Nullable<double> _spoilerPercent {
			get {
				return this.spoilerPercent;
			} set {
				this.spoilerPercent = value;
			}
		}
		/// <summary>
		/// Unlike the scalars, the arrays are serialized from these raw properties, so an unset
		/// array is not replaced by the engine defaults computed further down.
		/// </summary>
		[XmlArray("engineStarted")] public bool[] _engineStarted {
			get {
				return this.engineStarted;
			} set {
				this.engineStarted = value;
			}
		}
		[XmlArray("fuel")] public int[] _fuel {
			get {
				return this.fuel;
			} set {
				this.fuel = value;
			}
		}
		[XmlArray("vibration")] public double[] _vibration {
			get {
				return this.vibration;
			} set {
				this.vibration = value;
			}
		}
		[XmlArray("oilPressure")] public double[] _oilPressure {
			get {
				return this.oilPressure;
			} set {
				this.oilPressure = value;
			}
		}
		[XmlArray("oilQuantity")] public double[] _oilQuantity {
			get {
				return this.oilQuantity;
			} set {
				this.oilQuantity = value;
			}
		}
		[XmlArray("oilTemperature")] public double[] _oilTemperature {
			get {
				return this.oilTemperature;
			} set {
				this.oilTemperature = value;
			}
		}
		[XmlArray("N1")] public double[] _N1 {
			get {
				return this.n1;
			} set {
				this.n1 = value;
			}
		}
		[XmlArray("N2")] public double[] _N2 {
			get {
				return this.n2;
			} set {
				this.n2 = value;
			}
		}
		[XmlArray("fuelFlow")] public double[] _fuelFlow {
			get {
				return this.fuelFlow;
			} set {
				this.fuelFlow = value;
			}
		}
		[XmlArray("EGT")] public double[] _EGT {
			get {
				return this.egt;
			} set {
				this.egt = value;
			}
		}
		/// <summary>
		/// The six radio attributes read and write the activeString of the matching entry in
		/// PathTree.EditClient.currentId rather than a field, so all Line instances see the same
		/// values and deserializing a Line overwrites the shared radio strings.
		/// </summary>
		[XmlAttribute("NAV1")] public string Nav1 {
			get {
				return PathTree.EditClient.currentId[RadioIDEnum.NAV1].activeString;
			} set {
				PathTree.EditClient.currentId[RadioIDEnum.NAV1].activeString = value;
			}
		}
		[XmlAttribute("NAV2")] public string Nav2 {
			get {
				return PathTree.EditClient.currentId[RadioIDEnum.NAV2].activeString;
			} set  {
				PathTree.EditClient.currentId[RadioIDEnum.NAV2].activeString = value;
			}
		}
		[XmlAttribute("COM1")] public string Com1 {
			get {
				return PathTree.EditClient.currentId[RadioIDEnum.COM1].activeString;
			} set {
				PathTree.EditClient.currentId[RadioIDEnum.COM1].activeString = value;
			}
		}
		[XmlAttribute("COM2")] public string Com2 {
			get {
				return PathTree.EditClient.currentId[RadioIDEnum.COM2].activeString;
			} set {
				PathTree.EditClient.currentId[RadioIDEnum.COM2].activeString = value;
			}
		}
		[XmlAttribute("ADF1")] public string Adf1 {
			get {
				return PathTree.EditClient.currentId[RadioIDEnum.ADF1].activeString;
			} set {
				PathTree.EditClient.currentId[RadioIDEnum.ADF1].activeString = value;
			}
		}
		[XmlAttribute("ADF2")] public string Adf2 {
			get {
				return PathTree.EditClient.currentId[RadioIDEnum.ADF2].activeString;
			} set {
				PathTree.EditClient.currentId[RadioIDEnum.ADF2].activeString = value;
			}
		}
		/// <summary>
		/// The course values are plain ints with no unset state; they serialize as 0 unless
		/// assigned.
		/// </summary>
		[XmlAttribute("course1")] public int course1 {
			get {
				return this.course1Value;
			} set {
				this.course1Value = value;
			}
		}
		[XmlAttribute("course2")] public int course2 {
			get {
				return this.course2Value;
			} set {
				this.course2Value = value;
			}
		}
		/// <summary>
		/// Returns 0 on the ground; in the air an unset airspeed is chosen from altitude, e.g. with
		/// altitude also unset QuoteWindow gives 6000, which is below 10000, so the result is 220.
		/// </summary>
		[XmlElement("airspeed")] public double GenerateAssistant {
			get {
				if(this._airspeed.HasValue) return this._airspeed.Value;
				if(this.EditFunction) return 0;
				return QuoteWindow < 10000 ? 220 : 320;
			} set {
				this._airspeed = value;
			}
		}
		[XmlElement("altitude")] public double QuoteWindow {
			get {
				return this._altitude ?? 6000;
			} set {
				this._altitude = value;
			}
		}
		[XmlElement("aoa")] public double ClearStore {
			get {
				return this._aoa ?? 3;
			} set {
				this._aoa = value;
			}
		}
		[XmlElement("latitude")] public double DeployStub {
			get {
				return this._latitude ?? 0;
			} set {
				this._latitude = value;
			}
		}
		[XmlElement("longitude")] public double CloseSymbol {
			get {
				return this._longitude ?? 0;
			} set {
				this._longitude = value;
			}
		}
		[XmlElement("heading")] public double RemoveTreeNode {
			get {
				return this._heading ?? 0;
			} set {
				this._heading = value;
			}
		}
		[XmlElement("bank")] public double ClearContext {
			get {
				return this._bank ?? 0;
			} set {
				this._bank = value;
			}
		}
		/// <summary>
		/// An unset pitch is 0 on the ground; in the air it is ClearStore plus the angle, in
		/// degrees, from Atan2 of JoinEditor*60 and EditClient*6076.12. With vertical speed unset
		/// JoinEditor is 0, Atan2 gives 0, and the result is the aoa default of 3.
		/// </summary>
		[XmlElement("pitch")] public double EnableEditor {
			get {
				if(this._pitch.HasValue) return this._pitch.Value;
				if(this.EditFunction) return 0;
				return ClearStore + Math.Atan2(((
					this.JoinEditor * 60)), 
					this.EditClient * 6076.12) 
					* 180 / Math.PI;
			} set {
				this._pitch = value;
			}
		}
		[XmlElement("verticalSpeed")] public double JoinEditor {
			get {
				return this._verticalSpeed ?? 0;
			} set {
				this._verticalSpeed = value;
			}
		}
		[XmlElement("onGround")] public bool EditFunction {
			get {
				return this._onGround ?? false;
			} set {
				this._onGround = value;
			}
		}
		/// <summary>
		/// Get-only and XmlIgnore, so it is never serialized; it is recomputed on each read from
		/// the defaulting airspeed and altitude, so it also shifts with ground state.
		/// </summary>
		[XmlIgnore()] public double EditClient {
			get {
				return PackageDictionary.InsertEditor(
					this.GenerateAssistant , this.QuoteWindow);
			}
		}
		/// <summary>
		/// Unset gear follows EditFunction, so an instance marked on the ground reports true.
		/// </summary>
		[XmlElement("gear")] public bool SearchBuilder {
			get {
				return this._gear ?? this.EditFunction;
			} set {
				this._gear = value;
			}
		}
		[XmlElement("flaps")] public int SaveSymbol {
			get {
				return this._flaps ?? 0;
			} set {
				this._flaps = value;
			}
		}
		/// <summary>
		/// Both barometric values, this and standbyBaro, default to 1013 when unset.
		/// </summary>
		[XmlElement("QNH")] public double CloneDeployment {
			get {
				return this._qnh ?? 1013;
			} set {
				this._qnh = value;
			}
		}
		[XmlElement("spoilerArmed")] public bool CheckComponent {
			get {
				return this._spoilerArmed ?? false;
			} set {
				this._spoilerArmed = value;
			}
		}
		[XmlElement("spoilerPercent")] public double UpdateEmulator {
			get {
				return this._spoilerPercent ?? 0;
			} set {
				this._spoilerPercent = value;
			}
		}
		/// <summary>
		/// Set-only and XmlIgnore; it only writes the raw fuel array, which is read back through
		/// _fuel.
		/// </summary>
		[XmlIgnore()] public int[] ChangeLine {
			set {
				this._fuel = value;
			}
		}
		/// <summary>
		/// An unset vibration array is taken from ControlLoader.DisableDisk(2) with no further
		/// filling.
		/// </summary>
		[XmlIgnore()] public double[] ConnectAddin {
			get {
				return this._vibration ?? ControlLoader.DisableDisk(2);
			} set {
				this._vibration = value;
			}
		}
		/// <summary>
		/// When unset, each engine's oil pressure is 61 if BuildStub marks it started and 0
		/// otherwise; the default is not stored back, so each read rebuilds it from the current
		/// flags.
		/// </summary>
		[XmlIgnore()] public double[] RebuildContext {
			get {
				if (this._oilPressure != null) return this._oilPressure;
				double[] p = ControlLoader.DisableDisk(2);
				p[0] = this.BuildStub[0] ? 61 : 0;
				p[1] = this.BuildStub[1] ? 61 : 0;
				return p;
			} set {
				this._oilPressure = value;
			}
		}
		/// <summary>
		/// Unset oil quantity is 18 for both engines regardless of whether they are started.
		/// </summary>
		[XmlIgnore()] public double[] DetachDatabase {
			get {
				if (this._oilQuantity != null) return this._oilQuantity;
				double[] _oilQuantity = ControlLoader.DisableDisk(2);
				_oilQuantity[0] = 18;
				_oilQuantity[1] = 18;
				return _oilQuantity;
			} set {
				this._oilQuantity = value;
			}
		}
		/// <summary>
		/// Unset oil temperature is 97 for a started engine and 15 otherwise.
		/// </summary>
		[XmlIgnore()] public double[] CleanDockingPane {
			get {
				if (this._oilTemperature != null) return this._oilTemperature;
				double[] _oilTemperature = ControlLoader.DisableDisk(2);
				_oilTemperature[0] = this.BuildStub[0] ? 97 : 15;
				_oilTemperature[1] = this.BuildStub[1] ? 97 : 15;
				return _oilTemperature;
			} set {
				this._oilTemperature = value;
			}
		}
		/// <summary>
		/// Unset flags default to both engines started, so with nothing assigned every
		/// engine-derived default reads as running, e.g. oil pressure becomes {61, 61}.
		/// </summary>
		[XmlIgnore()] public bool[] BuildStub {
			get {
				if (this._engineStarted != null) return this._engineStarted;
				bool[] _engineStarted = FileStack.DisableDisk(2);
				_engineStarted[0] = true;
				_engineStarted[1] = true;
				return _engineStarted;
			} set {
				this._engineStarted = value;
			}
		}
		[XmlElement("standbyBaro")] public double SaveBookmark {
			get {
				return this._standbyBaro ?? 1013;
			} set {
				this._standbyBaro = value;
			}
		}
		/// <summary>
		/// N1 defaults to 70 per started engine and 0 otherwise; an explicit _N1 replaces this and
		/// in turn changes the N2 and EGT defaults, which are computed from this property.
		/// </summary>
		[XmlIgnore()] public double[] ResolveMethod {
			get {
				if (this._N1 != null) return this._N1;
				double p = this.BuildStub[0] ? 70 : 0;
				double _N1_1 = this.BuildStub[1] ? 70 : 0;
				double[] p1 = ControlLoader.DisableDisk(2);
				p1[0] = p;
				p1[1] = _N1_1;
				return p1;
			} set {
				this._N1 = value;
			}
		}
		/// <summary>
		/// The N2 default maps N1 linearly as 60 + 40*(N1-20)/80, so N1 70 gives 85 and N1 0 gives
		/// 50.
		/// </summary>
		[XmlIgnore()] public double[] PrintRegistry {
			get {
				double[] p = this.ResolveMethod;
				if (this._N2 != null) return this._N2;
				double[] _N2_1 = ControlLoader.DisableDisk(2);
				_N2_1[0] = 60 + 40 * (p[0] - 20) / 80;
				_N2_1[1] = 60 + 40 * (p[1] - 20) / 80;
				return _N2_1;
			} set {
				this._N2 = value;
			}
		}
		/// <summary>
		/// Unset fuel flow is 1.4 per started engine and 0 otherwise.
		/// </summary>
		[XmlIgnore()] public double[] SelectReference {
			get {
				if (this._fuelFlow != null) return this._fuelFlow;
				double p = this.BuildStub[0] ? 1.4 : 0;
				double _fuelFlow_1 = this.BuildStub[1] ? 1.4 : 0;
				double[] p1 = ControlLoader.DisableDisk(2);
				p1[0] = p;
				p1[1] = _fuelFlow_1;
				return p1;
			} set {
				this._fuelFlow = value;
			}
		}
		/// <summary>
		/// The EGT default is 400 + 300*(N1-20)/80, so N1 70 gives 587.5 and N1 0 gives 325.
		/// </summary>
		[XmlIgnore()] public double[] LoadResource {
			get {
				if (this._EGT != null) return this._EGT;
				double[] p = this.ResolveMethod;
				double[] _EGT_1 = ControlLoader.DisableDisk(2);
				_EGT_1[0] = 400 + 300 * (p[0] - 20) / 80;
				_EGT_1[1] = 400 + 300 * (p[1] - 20) / 80;
				return _EGT_1;
			} set {
				this._EGT = value;
			}
		}
	}
}
