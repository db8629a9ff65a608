/*
 * Exposes ProtocolData's product name, beta flag and release string through the IProductInfo
 * interface.
 */
using System;
using App.Naming;
using static ObdeTro.ProtocolData;

namespace ObdeTro
{
    class VersionService : IProductInfo
    {
        public string ProductName => ProtocolData.ProductName;
        public bool IsBeta => ProtocolData.beta;
        public string Version => ProtocolData.release;
    }
}
