namespace ZenreVio
{
    /// <summary>
    /// Receiver numbers for the aircraft's radio queries: PathTree.SelectControl counts receivers
    /// from 0, PathTree.AttachMenu from 1 (0 there is no receiver).
    /// </summary>
    internal static class AnchorFactory
    {
        internal static class InstrumentEnum
        {
            internal const int DEArm1 = 0;
            internal const int DEArm2 = 1;
        }

        internal static class KeyLoader
        {
            internal const int Arm1 = 1;
            internal const int Arm2 = 2;
        }
    }
}
