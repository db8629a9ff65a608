using ObdeTro;


using System.Security.Cryptography;
using System.Windows.Forms;
using System.Media;
using System.Runtime;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using AlteLin;


internal abstract class PressureSourceBase : Element {
	internal double pressure;
	protected Element owner;
	
	protected abstract bool IsPressureLow();
	
	protected abstract double GetPressure();
	
	/// <summary>
	/// Keeps the parent as owner, then attaches this source to it as a child element.
	/// </summary>
	public PressureSourceBase(string name, Element parent) : 
			base(name) {
		this.owner = parent;
		parent.AddChild(this);
	}
}
