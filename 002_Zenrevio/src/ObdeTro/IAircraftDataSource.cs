using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace ObdeTro
{
    /// <summary>
    /// Unlike the other services this one has no session requirement and no callback, so every call
    /// is a separate request and reply.
    /// </summary>
    [ServiceContract]
    internal interface IAircraftDataSource
    {
        [OperationContract]
        BeldaLor.MapItem[]  getMapData(MapDataEnum type, int offset);
        [OperationContract]
        RouteData               getRouteData();
        /// <summary>
        /// The hash out parameter comes back alongside the config, so a caller can compare it with
        /// an earlier hash instead of comparing dictionaries.
        /// </summary>
        [OperationContract]
        Dictionary<CockpitSetupItemsEnum, int>              getConfig(out int hash);
        [OperationContract]
        RemoteData              getPrimaryData(bool main, bool engine);
        [OperationContract]
        bool                    subscribe(int protocol);
        /// <summary>
        /// nm and factor are ints, so fractional ranges or scales cannot be requested.
        /// </summary>
        [OperationContract]
        BeldaLor.DemData    getDem(double lat, double lon, int nm, int factor);
        [OperationContract]
        BeldaLor.VerticalProfile    getVerticalProfile(double lat, double lon, int nm);
        [OperationContract]
        CloudReport             getWeather();
        [OperationContract]
        IndicatorDescriptor[] getIndicatorDescriptors();
    }
}
