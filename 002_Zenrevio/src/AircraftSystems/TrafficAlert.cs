/*
 * Defines the TCAS traffic alert, fixing its name, sound file and Traffic advisory type.
 */
namespace AircraftSystems {
	class TrafficAlert : TcasAlert {
		int counter;
		internal TrafficAlert() : base("TCAS Traffic", "tcas_traffic2.wav", BeldaLor.TCASRAEnum.Traffic) { }
	}
}
