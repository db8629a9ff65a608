/*
 * Carries one serializable state change for an entity: an integer state, plus an exact double that
 * is filled only when the update is built from an analog ratio.
 */
using System;
using System.Runtime.Serialization;

namespace BeldaLor {
    [DataContract]
    public struct panelUpdate {
        [DataMember]
        public GlobalEntityId entity;
        [DataMember]
        public int state;
        [DataMember]
        public double? dState;

        public panelUpdate(GlobalEntityId entity, int state) {
            this.entity = entity;
            this.state = state;
            this.dState = null;
        }
        public panelUpdate(GlobalEntityId entity, double analog_ratio) {
            this.entity = entity;
            // Math.Round uses banker's rounding by default, so a ratio of 2.5 gives state 2 and
            // 3.5 gives 4, while dState keeps 2.5 or 3.5.
            this.state = (int)Math.Round(analog_ratio);
            this.dState = analog_ratio;
        }
    }
}
