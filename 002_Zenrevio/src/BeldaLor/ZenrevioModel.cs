namespace BeldaLor
{
    /// <summary>
    /// The model's electrical readings that PowerComponent reads by name, and the model an engine
    /// source belongs to (Id). No file feeds them (the simulator link that would is in no file), so
    /// each reads 0.
    /// </summary>
    public class ZenrevioModel
    {
        public int Id;

        /// <summary>The selected EICAS display (0 and 1 the two sides).</summary>
        public static int InternalValue10ForLatEICASDisplayFmgcChanges;

        /// <summary>The Id of the model whose engine is active.</summary>
        public static int ActiveEngineId;

        public static double GetAcVoltage()
        {
            return 0;
        }

        /// <summary>The bus whose voltage a component reads (0 to 10).</summary>
        public static double GetBusIndex()
        {
            return 0;
        }
    }
}
