/*
 * Declares a WCF service contract for request-reply calls that fetch map items, route data,
 * configuration, primary data, terrain, vertical profile, weather and indicator descriptors, along
 * with two enums of map categories and options. No session mode or callback contract is set, so
 * the contract can run over a binding without sessions, and every operation waits for its reply.
 * Each operation pins its SOAP Action and ReplyAction strings, so the peer must use exactly the
 * same values or the message won't be dispatched.
 */
namespace ObdeTro
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    
    
    /// <summary>
    /// Picks the category getMapData returns, numbered 0 to 3 with no gaps. With WCF's default
    /// data-contract serializer an enum crosses the wire by member name, so renaming a member
    /// breaks the peer even when its number stays the same.
    /// </summary>
    internal enum MapDataEnum : int {
        
        Airports = 0,
        
        HighNavaids = 1,
        
        Navaids = 2,
        
        Fixes = 3,
    }
    
    /// <summary>
    /// Numbered 0 to 6 with no gaps; as a separate enum, its Airports (3) has no tie to
    /// MapDataEnum.Airports (0), so values must not be cast between the two.
    /// </summary>
    internal enum MapOptionsEnum : int {
        
        Weather = 0,
        
        Stations = 1,
        
        Waypoints = 2,
        
        Airports = 3,
        
        Data = 4,
        
        Pos = 5,
        
        Terrain = 6,
    }
    
    /// <summary>
    /// ConfigurationName is the name an endpoint's contract setting must give in the application
    /// configuration for a client to bind to this interface.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ObdeTro.IAircraftDataSource")]
    internal interface IAircraftDataSource
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAircraftDataSource/getMapData", ReplyAction="http://tempuri.org/IAircraftDataSource/getMapDataResponse")]
        BeldaLor.MapItem[] getMapData(ObdeTro.MapDataEnum type, int offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAircraftDataSource/getRouteData", ReplyAction="http://tempuri.org/IAircraftDataSource/getRouteDataResponse")]
        ObdeTro.RouteData getRouteData();
        
        /// <summary>
        /// The dictionary comes back as the return value and the hash through the out parameter,
        /// both in the same reply message; the same Dictionary&lt;CockpitSetupItemsEnum, int&gt;
        /// type is what IMCPCallback.pushConfig carries.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAircraftDataSource/getConfig", ReplyAction="http://tempuri.org/IAircraftDataSource/getConfigResponse")]
        System.Collections.Generic.Dictionary<ObdeTro.CockpitSetupItemsEnum, int> getConfig(out int hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAircraftDataSource/getPrimaryData", ReplyAction="http://tempuri.org/IAircraftDataSource/getPrimaryDataResponse")]
        ObdeTro.RemoteData getPrimaryData(bool main, bool engine);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAircraftDataSource/subscribe", ReplyAction="http://tempuri.org/IAircraftDataSource/subscribeResponse")]
        bool subscribe(int protocol);
        
        /// <summary>
        /// lat and lon are doubles but nm and factor are ints, so only whole-number distances and
        /// factors can be requested.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAircraftDataSource/getDem", ReplyAction="http://tempuri.org/IAircraftDataSource/getDemResponse")]
        BeldaLor.DemData getDem(double lat, double lon, int nm, int factor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAircraftDataSource/getVerticalProfile", ReplyAction="http://tempuri.org/IAircraftDataSource/getVerticalProfileResponse")]
        BeldaLor.VerticalProfile getVerticalProfile(double lat, double lon, int nm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAircraftDataSource/getWeather", ReplyAction="http://tempuri.org/IAircraftDataSource/getWeatherResponse")]
        ObdeTro.CloudReport getWeather();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAircraftDataSource/getIndicatorDescriptors", ReplyAction="http://tempuri.org/IAircraftDataSource/getIndicatorDescriptorsResponse")]
        ObdeTro.IndicatorDescriptor[] getIndicatorDescriptors();
    }
}
