/*
 * Pairs an integer identifier with a network endpoint in one value type.
 */
using System.Net;

namespace App.Codec
{
    internal struct ClientEndpoint
    {
        public int Id;
        public EndPoint Endpoint;
    }
}
