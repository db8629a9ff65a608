/*
 * Request-reply WCF contract with no callback contract, so map, route, configuration, terrain,
 * profile and weather data reach a client only as replies to its own calls.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace ObdeTro
{
    [ServiceContract]
    public interface IAircraftDataSource
    {
        [OperationContract]
        BeldaLor.MapItem[] getMapData(MapDataEnum type, int offset);

        [OperationContract]
        RouteData getRouteData();

        /// <summary>
        /// The hash arrives through the out parameter in the same reply as the configuration map.
        /// </summary>
        [OperationContract]
        Dictionary<CockpitSetupItemsEnum, int> getConfig(out int hash);

        [OperationContract]
        RemoteData getPrimaryData(bool main, bool engine);

        [OperationContract]
        bool subscribe(int protocol);

        [OperationContract]
        BeldaLor.DemData getDem(double lat, double lon, int nm, int factor);

        [OperationContract]
        BeldaLor.VerticalProfile getVerticalProfile(double lat, double lon, int nm);

        [OperationContract]
        CloudReport getWeather();

        [OperationContract]
        IndicatorDescriptor[] getIndicatorDescriptors();
    }
}
