/*
 * Models a named maneuver as eight fixed movement values (left, right, forward, backward, climb,
 * speed, pitch, rotate), a transient flag and a cockpit state, built either from arguments or from
 * an XML element. A static string-keyed dictionary holds registered maneuvers, and GetAll exposes
 * its values. Lookup, activation, serialization, reset and position resolution go through
 * delegates fetched from Module1.Invoke.Invoke by integer key. ApplyDefaultState copies a
 * maneuver's State into the shared FlightPlan.DefaultState.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

public partial class Maneuver
{
	/// <summary>
	/// Each delegate type matches the signature of one method below that casts the fetched delegate
	/// to it; for instance methods p0 receives this.
	/// </summary>
	private delegate Maneuver FromValuesHandler(Dictionary<string, string> p0);
	private delegate void ActivateHandler(Maneuver p0);
	private delegate void DeactivateHandler(Maneuver p0);
	private delegate XElement ToXmlHandler(Maneuver p0);
	private delegate XDocument LoadDocumentHandler();
	private delegate Maneuver GetByNameHandler(string p0);
	private delegate void ResetHandler();
	private delegate AircraftPosition2 ResolveHandler(Maneuver p0, AircraftPosition2 p1);

	/// <summary>
	/// Only code inside the class can set these properties, and in the code shown only the
	/// constructors do.
	/// </summary>
	public string Name
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set;
	}

	public FlightPlan.CockpitStateEnum State
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set;
	}

	public bool IsTransient
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set;
	}

	public double Left
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set;
	}

	public double Right
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set;
	}

	public double Forward
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set;
	}

	public double Backward
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set;
	}

	public double Climb
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set;
	}

	public double Speed
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set;
	}

	public double Pitch
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set;
	}

	public double Rotate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static IEnumerable<Maneuver> GetAll()
	{
		// Dictionary.Values is a live view, not a copy, so enumerating it while the dictionary
		// changes throws InvalidOperationException.
		return maneuvers.Values;
	}

	public Maneuver(string name, double left, double right, double forward, double backward, double climb, double speed, double pitch, double rotate, bool isTransient, FlightPlan.CockpitStateEnum state)
	{
		Name = name;
		Left = left;
		Right = right;
		Forward = forward;
		Backward = backward;
		Climb = climb;
		Speed = speed;
		Pitch = pitch;
		Rotate = rotate;
		IsTransient = isTransient;
		State = state;
	}

	/// <summary>
	/// Every numeric child element must be present, or .Value throws NullReferenceException.
	/// double.Parse uses the current culture, so a value such as "1.5" can fail or misread under a
	/// comma-decimal culture.
	/// </summary>
	public Maneuver(XElement element)
	{
		Name = element.Element("name").Value;
		Left = double.Parse(element.Element("left").Value);
		Right = double.Parse(element.Element("right").Value);
		Forward = double.Parse(element.Element("forward").Value);
		Backward = double.Parse(element.Element("backward").Value);
		Climb = double.Parse(element.Element("climb").Value);
		Speed = double.Parse(element.Element("speed").Value);
		Pitch = double.Parse(element.Element("pitch").Value);
		Rotate = double.Parse(element.Element("rotate").Value);
		string text = (element.Element("state") == null) ? null : element.Element("state").Value;
		// A missing <state> element defaults to Ground. A present one must be an enum member name
		// with exact case, or a number, otherwise Enum.Parse throws ArgumentException.
		State = ((text == null) ? FlightPlan.CockpitStateEnum.Ground : ((FlightPlan.CockpitStateEnum)Enum.Parse(typeof(FlightPlan.CockpitStateEnum), text)));
	}

	public static Maneuver FromValues(Dictionary<string, string> values)
	{
		// Casts the delegate returned for this key and calls it. catch { throw; } rethrows with
		// the original stack, so failures reach the caller unchanged, and a wrong delegate type
		// surfaces as InvalidCastException.
		try { return ((Maneuver.FromValuesHandler)Module1.Invoke.Invoke(13674))(values); } catch { throw; }
	}

	internal static Maneuver FromSource(ManeuverSource source)
	{
		try { return ((Maneuver.FromSourceHandler)Module1.Invoke.Invoke(13675))(source); } catch { throw; }
	}

	public void Activate()
	{
		try { ((Maneuver.ActivateHandler)Module1.Invoke.Invoke(13676))(this); } catch { throw; }
	}

	public void Deactivate()
	{
		try { ((Maneuver.DeactivateHandler)Module1.Invoke.Invoke(13677))(this); } catch { throw; }
	}

	public XElement ToXml()
	{
		try { return ((Maneuver.ToXmlHandler)Module1.Invoke.Invoke(13678))(this); } catch { throw; }
	}

	public static XDocument LoadDocument()
	{
		try { return ((Maneuver.LoadDocumentHandler)Module1.Invoke.Invoke(13679))(); } catch { throw; }
	}

	public static Maneuver GetByName(string name)
	{
		try { return ((Maneuver.GetByNameHandler)Module1.Invoke.Invoke(13680))(name); } catch { throw; }
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SaveTranslations()
	{
		// Saves to a path relative to the current working directory and overwrites any existing
		// file there.
		LoadDocument().Save("translations.xml");
	}

	public static void Reset()
	{
		try
		{
			((Maneuver.ResetHandler)Module1.Invoke.Invoke(13681))();
		}
		catch
		{
			throw;
		}
	}

	public AircraftPosition2 Resolve(AircraftPosition2 position)
	{
		// Passes both this maneuver and the given position to the delegate and returns whatever
		// position it produces.
		try { return ((Maneuver.ResolveHandler)Module1.Invoke.Invoke(13682))(this, position); } catch { throw; }
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ApplyDefaultState()
	{
		// FlightPlan.DefaultState is static and shared, so the most recent call wins.
		FlightPlan.DefaultState = State;
	}

	/// <summary>
	/// Shared by all instances and created at type initialization, so GetAll can read it before
	/// anything is registered and returns an empty sequence.
	/// </summary>
	private static Dictionary<string, Maneuver> maneuvers = new Dictionary<string, Maneuver>();
}
