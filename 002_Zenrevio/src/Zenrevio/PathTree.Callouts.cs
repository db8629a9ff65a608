namespace ZenreVio
{
    sealed partial class PathTree
    {
        /// <summary>Whether the EOI timer runs; no file starts one, so it never does.</summary>
        public bool eoiTimerRunning()
        {
            return false;
        }

        /// <summary>Whether the windshear peak lies within 10 miles; no file places one, so it never does.</summary>
        public bool peak10Miles()
        {
            return false;
        }

        /// <summary>The words of flight augmentation computer 1 or 2 (FAC1, FAC2): this aircraft has none, so there are none.</summary>
        public BeldaLor.Zentenor429.DataStruct[] ResolveAction(int computer)
        {
            return new BeldaLor.Zentenor429.DataStruct[0];
        }
    }
}
