/*
 * Holds one shipment as public mutable fields; the constructor sets only origin, destination and
 * code.
 */
namespace AlteLin {
    public class Shipment {
        public string Code;
        public string Name;
        public Network Origin;
        public NavPoint Destination;
        public string Notes;
        public int? Priority;
        public bool IsUrgent;
        public string Label;
        public int Sequence;
        public Shipment(Network origin, NavPoint destination, string code) {
            Origin = origin;
            Destination = destination;
            Code = code;
            // Null keeps "no priority" distinct from a priority of zero.
            Priority = default(int?);
        }
    }
}
