/*
 * Pairs an integer handle with a network endpoint in a small mutable value type.
 */
namespace Dispatch
{
    internal struct EndpointInfo
    {
        public int Handle;
        public System.Net.EndPoint Endpoint;
    }
}
