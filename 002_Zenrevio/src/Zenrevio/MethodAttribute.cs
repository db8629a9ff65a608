/*
 * Drives three load-shed switches from two overcurrent flags. Each flag's setter acts only on a
 * change, moving its switches to 0 when set and to 1 when cleared. The first flag owns switches 0
 * and 1, and the second owns switch 2. The onFail and onReset handlers of two failures built in
 * the constructor set and clear the flags. processSlow also sets the first flag in flight when the
 * APU runs with no generator active.
 */
using BeldaLor;
using CyvoTor;
using System.Collections.Generic;
using System.Linq;



namespace ZenreVio
{
    sealed class MethodAttribute : CyvoTor.Element
    {
        PackageDesigner electrical;
        public List<BitmapFactory> shedSwitches;
        private bool _overCurrent1,
                     _overCurrent2;

        bool overCurrent1
        {
            get { return _overCurrent1; }
            set
            {
                if (value != _overCurrent1)
                {
                    _overCurrent1 = value;
                    shedSwitches[0].EditEditor(_overCurrent1 ? 0 : 1);
                    shedSwitches[1].EditEditor(_overCurrent1 ? 0 : 1);
                }
            }
        }
        bool overCurrent2
        {
            get { return _overCurrent2; }
            set
            {
                if (value != _overCurrent2)
                {
                    _overCurrent2 = value;
                    shedSwitches[2].EditEditor(_overCurrent2 ? 0 : 1);
                }
            }
        }

        public MethodAttribute(PackageDesigner electricalSystem)
            : base(NetworkConverter.AttachTemplate(86585))
        {
            electrical = electricalSystem;
            // Each switch starts at state 0, set by its own constructor, so clearing a flag that
            // is already false leaves the switches at 0 until that flag has been set once.
            shedSwitches = new List<BitmapFactory>
            {
                new BitmapFactory(NetworkConverter.AttachTemplate(19094), null),
                new BitmapFactory(NetworkConverter.AttachTemplate(19103), null),
                new BitmapFactory(NetworkConverter.AttachTemplate(86594), null)
            };

            Failure overCurrentFailure1 = new Failure(NetworkConverter.AttachTemplate(86601), null, new ATA(24), NetworkConverter.AttachTemplate(86622), NetworkConverter.AttachTemplate(86675), NetworkConverter.AttachTemplate(86692));
            overCurrentFailure1.onFail += DisableNode;
            overCurrentFailure1.onReset += OpenActivity;

            Failure overCurrentFailure2 = new Failure(NetworkConverter.AttachTemplate(86703), null, new ATA(24), NetworkConverter.AttachTemplate(86622), NetworkConverter.AttachTemplate(86675), NetworkConverter.AttachTemplate(86724));
            overCurrentFailure2.onFail += NavigateBuilder;
            overCurrentFailure2.onReset += BatchBuildPackage;
        }

        public sealed class BitmapFactory : CyvoTor.ISwitch
        {

            private string name;
            /// <summary>
            /// Starting at int.MinValue makes the constructor's EditEditor(0) count as a change, so
            /// the state becomes 0; no handler can be attached yet, so no event fires.
            /// </summary>
            private int state = int.MinValue;
            private ViewLayout callback;
            public BitmapFactory(string name, ViewLayout callback)
            {
                this.name = name;
                this.callback = callback;
                EditEditor(0);
            }

            public BeldaLor.Domain getDomain() { return BeldaLor.Domain.Electric; }
            public string getName() { return name; }
            public delegate void ViewLayout();
            public delegate void DirectoryScope();
            public event DirectoryScope managerLength;
            public int getState() { return state; }

            internal void EditEditor(int newState)
            {
                // managerLength is raised before state is written, so a handler that calls
                // getState still sees the old value.
                if (state != newState)
                {
                    if (managerLength != null)
                        managerLength();
                    state = newState;
                }
            }
        }

        public override void processSlow(double elapsed)
        {
            base.processSlow(elapsed);
            if (PathTree.EditClient.landingGear.pseu.inAir)
            {
                if (electrical.apu.isActive())
                    if (electrical.generators.All((MenuItemService x) => { return !x.isActive(); }))
                        overCurrent1 = true;
            }
        }

        void DisableNode()
        {
            overCurrent1 = true;
        }

        void OpenActivity()
        {
            overCurrent1 = false;
        }

        void NavigateBuilder()
        {
            overCurrent2 = true;
        }

        void BatchBuildPackage()
        {
            overCurrent2 = false;
        }
    }
}
