/*
 * Declares device handlers and a per-device link record inside the bridge. The seven-segment
 * handler passes its record, name and session to the base constructor, switches on seven-segment
 * output for that session, then sets its channel numbers. The link record maps integer keys to
 * modes and modes back to integers, and keeps channel numbers and optional numeric bounds. It
 * turns itself into an XML element named after its element name.
 */
namespace FlightSimInterop {
    using ObdeTro;
    using SharpDX.DirectInput;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    
    
    internal partial class EntityBridge {
        
        internal partial class EntityHandlers : EntityBridge.HandlerBase, EntityBridge.IDeviceIdentity {
        }
        
        internal class SevenSegmentDisplay : EntityBridge.EntityHandlers {
            
            internal SevenSegmentDisplay(SimInfoRecord info, string name, int session) : 
                    base(info, name, session) {
                // Runs after the base constructor, using the same session number the base
                // received.
                EntityBridge.interfaceIT_7Segment_Enable(session, true);
                // Range(7, 17) yields 17 values starting at 7, so the channels are 7 through 23
                // inclusive.
                ChannelIds = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Range(7, 17));
            }
        }
        
        private partial class DeviceLink {
            
            internal string ElementName;
            
            internal int ElementIndex;
            
            internal EntityBridge.DeviceHost Manager;
            
            internal System.Collections.Generic.Dictionary<int, ObdeTro.GlobalEntityEnum> ActiveModes;
            
            internal System.Collections.Generic.Dictionary<int, ObdeTro.GlobalEntityEnum> DefaultModes;
            
            /// <summary>
            /// Maps each mode back to an integer, the reverse direction of the two dictionaries
            /// above.
            /// </summary>
            internal System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, int> IndexByMode;
            
            internal System.Collections.Generic.List<int> ChannelIds;
            
            /// <summary>
            /// Nullable, so an unset bound is distinct from a bound of zero.
            /// </summary>
            private int? LowerBound;
            
            private int? UpperBound;
            
            private int? Step;
            
            private int? Offset;
            
            private string title;
            
            public string Title {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.title;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                private set {
                    this.title = value;
                }
            }
            
            /// <summary>
            /// Empty virtual hook taking an integer and a flag; it does nothing unless a derived
            /// class overrides it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected virtual void OnFlagChanged(int x, bool y) {
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal System.Xml.Linq.XElement ToXElement() {
                // Only the element name is used; the index, modes and channels are not written
                // into the element.
                return EntityBridge.CreateElement(this.ElementName);
            }
        }
    }
}
