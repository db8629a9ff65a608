/*
 * Mutable value record of trade quantity, rate, day count and status, with a nested struct holding
 * optional minimum and maximum allocation amounts.
 */
using System;

namespace AlteLin {
    public struct TradeRecord {
        public int Quantity;
        public float Rate;
        public int Days;
        public Quantity? Threshold;
        public AllocationInfo Allocation;
        public int Version;
        public int Offset;
        public Bearing Status;
        public int? Batch;
        /// <summary>
        /// Recomputed on every read by passing Days to LookupTable, so changing Days changes Volume
        /// and nothing is cached.
        /// </summary>
        public double Volume {
            get {
                return LookupTable.EvaluateIndexedF(Days);
            }
        }
        public struct AllocationInfo {
            Quantity? requested;
            /// <summary>
            /// Either bound may be null, leaving that side unset.
            /// </summary>
            public Quantity? MinAmount;
            public Quantity? MaxAmount;
            Zentenor429Source Source {
                get {
                    return Aircraft.Instance.ThrottleState.Source;
                }
            }
            bool HasRequest {
                get {
                    return requested.HasValue;
                }
            }
            static DateTime lastChange = DateTime.MinValue;
            public enum AllocationSource { Plan, User, FOB, Reserves, }
        }
    }
}
