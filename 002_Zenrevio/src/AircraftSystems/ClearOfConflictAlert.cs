/*
 * Defines a TCAS clear-of-conflict alert, passing its name, sound file and 22 to AlertBase.
 */
namespace AircraftSystems {
	class ClearOfConflictAlert : AlertBase {
		bool triggered;
		internal ClearOfConflictAlert() : base("TCAS Clear of conflict", "tcas_clearofconflict.wav", 22) { }
	}
}
