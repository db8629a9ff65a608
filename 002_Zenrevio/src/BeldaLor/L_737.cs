namespace BeldaLor
{
    /// <summary>
    /// The 737's simulator readings that the electrical units read by name (DataRef). No file
    /// feeds them (the simulator link that would is in no file), so each reads 0.
    /// </summary>
    public static class L_737
    {
        public static double Read(DataRef x)
        {
            return 0;
        }
    }

    /// <summary>The simulator readings L_737 gives: the generator voltage of each source, the EEC
    /// indicators.</summary>
    public enum DataRef
    {
        ElecEngineLND,
        ElecEngineRND,
        ElecEngineAPU,
        IndicatorEEC1L,
        IndicatorEEC2L
    }
}
