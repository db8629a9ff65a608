/*
 * Mutable holder of two strings, each exposed as a read-write property over its own backing field.
 */
using System.Security.Cryptography;

namespace FlightSimInterop
{
    internal class StringPair
    {
        string first;
        string second;
        public string First { get => first; set => first = value; }
        public string Second { get => second; set => second = value; }
    }
}
