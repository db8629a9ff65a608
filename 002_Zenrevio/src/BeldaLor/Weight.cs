namespace BeldaLor
{
    /// <summary>A mass, held in kilograms.</summary>
    public struct Weight
    {
        public const double LbsPerKg = 2.20462262;

        public double kg;

        private Weight(double kg)
        {
            this.kg = kg;
        }

        public double lbs
        {
            get { return kg * LbsPerKg; }
        }

        public static Weight fromKg(double kg)
        {
            return new Weight(kg);
        }

        public static Weight fromlbs(double lbs)
        {
            return new Weight(lbs / LbsPerKg);
        }

        public static Weight operator +(Weight a, Weight b) { return new Weight(a.kg + b.kg); }
        public static Weight operator -(Weight a, Weight b) { return new Weight(a.kg - b.kg); }
        public static Weight operator *(Weight a, double f) { return new Weight(a.kg * f); }
        public static Weight operator /(Weight a, double f) { return new Weight(a.kg / f); }
        public static bool operator <(Weight a, Weight b) { return a.kg < b.kg; }
        public static bool operator >(Weight a, Weight b) { return a.kg > b.kg; }
        public static bool operator <=(Weight a, Weight b) { return a.kg <= b.kg; }
        public static bool operator >=(Weight a, Weight b) { return a.kg >= b.kg; }

        public override string ToString()
        {
            return kg.ToString("0") + " kg";
        }
    }
}
