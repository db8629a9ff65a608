/*
 * Exposes its values as a non-generic Array, so any element type fits.
 */
using System;
using System.Net.Cache;
using System.Security.Cryptography.X509Certificates;

namespace CduClient
{
    internal interface IArrayHolder
    {
        Array Values { get; }
    }
}
