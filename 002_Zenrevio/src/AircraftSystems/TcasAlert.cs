/*
 * Builds TCAS alerts with base value 22 and stores the advisory type; an inactive alert counts as
 * inhibited.
 */
using System.Runtime.CompilerServices;

namespace AircraftSystems {
	partial class TcasAlert : AlertBase {
		BeldaLor.TCASRAEnum raType;
		internal TcasAlert(string name, string sound, BeldaLor.TCASRAEnum type) : base(name, sound, 22) => raType = type;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override bool IsInhibited() => !IsActive();
	}
}
