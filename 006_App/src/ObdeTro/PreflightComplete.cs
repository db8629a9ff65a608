/*
 * Serializable set of eight flags. complete is true only when posInit, perfInit, route, departure,
 * n1Limit and flaps are all set, while aligned and inFlight are stored but not checked.
 */
using System.Runtime.Serialization;

namespace ObdeTro
{
    /// <summary>
    /// As a struct, its default value has every flag false, so complete starts out false.
    /// </summary>
    [DataContract()]
    struct PreflightComplete
    {
        [DataMember()]
        public bool aligned;
        [DataMember()]
        public bool posInit;
        [DataMember()]
        public bool perfInit;
        [DataMember()]
        public bool route;
        [DataMember()]
        public bool departure;
        [DataMember()]
        public bool n1Limit;
        [DataMember()]
        public bool flaps;
        [DataMember()]
        public bool inFlight;

        public bool complete
        {
            get
            {
                return this.posInit && this.perfInit && this.route && this.departure && this.n1Limit && this.flaps;
            }
        }
    }
}
