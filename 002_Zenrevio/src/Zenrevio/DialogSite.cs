/*
 * Routes per-engine requests, indexed 0 or 1, to a pair of EmulatorSerializer objects. Those
 * objects are created in setup, which must run before any other member is used; otherwise the
 * engines array is still null. The constructor publishes the newest instance through the static
 * keywordsCount. Numeric getters return null while the inherited propStoreMap is false. A reported
 * failure may first be claimed by PathTree.EditClient before it reaches the engine object.
 */
namespace ZenreVio
{

    #region Types Dependent on Lower-Level Dependencies

    internal sealed class DialogSite : PcitureSettings
    {
        public static DialogSite keywordsCount;
        private EmulatorSerializer[] engines;
        public DialogSite()
        {
            keywordsCount = this;
        }

        public enum EngineFaultEnum { General, Hotstart, HotstartFF, HungStart, NoN1, NoIgnition }

        public override void setup()
        {
            // Index 0 is built with true and index 1 with false. ChangeLine reads exactly these
            // two slots, so any engine argument other than 0 or 1 throws IndexOutOfRangeException.
            this.engines = new[] { new EmulatorSerializer(true), new EmulatorSerializer(false) };
        }

        internal void JoinEditor(int engine)
        {
            engines[engine].OrderMenuItem();
        }

        public void EditFunction(int engine, bool failed,
                                                        EngineFaultEnum? fault)
        {
            if (failed == true)
            {
                // If AllocateImage returns true, the failure is treated as handled there and the
                // engine object is never told. Clearing a failure (failed false) always reaches
                // RegisterReference.
                if (PathTree.EditClient.AllocateImage(engine)) return;
            }
            engines[engine].RegisterReference(failed, fault);
        }

        public void EditClient(int engine, bool value)
        {
            engines[engine].FormatXmlFile = value;
        }

        public CyvoTor.Failure SearchBuilder(int engine)
        {
            return engines[engine].messageHandle;
        }

        public bool SaveSymbol(int engine)
        {
            return engines[engine].FreeNode;
        }

        public override string getName => NetworkConverter.AttachTemplate(47184);

        public double? CloneDeployment(int engine)
        {
            // errval is never assigned, so while propStoreMap is false callers receive null rather
            // than a number; the three methods below follow the same pattern.
            double? errval = null;
            if (!propStoreMap) return errval;
            return engines[engine].EditPane();
        }

        public double? CheckComponent(int engine)
        {
            double? errval = null;
            if (!propStoreMap) return errval;
            return engines[engine].CopyImage();
        }

        public double? UpdateEmulator(int engine)
        {
            double? errval = null;
            if (!propStoreMap) return errval;
            return engines[engine].ProcessDirectory();
        }

        public bool[] ChangeLine()
        {
            bool[] result = new bool[2];
            result[0] = engines[0].keywordsCount.failed;
            result[1] = engines[1].keywordsCount.failed;
            return result;
        }

        public double? ConnectAddin(int engine)
        {
            double? errval = null;
            if (!propStoreMap) return errval;
            return engines[engine].CloseView();
        }

        public bool RebuildContext(int engine)
        {
            // Both propStoreMap and the onGround flag must be set; if either is missing the result
            // is false and the engine is not queried.
            if (!propStoreMap || !PathTree.EditClient.onGround) return false;
            return engines[engine].EditRegistry();
        }

        internal bool DetachDatabase(int engine)
        {
            // A non-null NavigateConnection counts as failed outright; only when it is null does
            // messageHandle.failed decide.
            if (engines[engine].NavigateConnection != null)
                return true;
            else return engines[engine].messageHandle.failed;
        }

        internal bool CleanDockingPane(int engine)
        {
            return engines[engine].ViewResource;
        }
    }


    #endregion
}
