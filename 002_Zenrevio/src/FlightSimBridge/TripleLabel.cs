/*
 * Groups three strings, title, description and value, in one mutable struct.
 */
namespace FlightSimBridge
{
    using System;

    internal struct TripleLabel
    {
        public String Title;
        public String Description;
        public String Value;
    }
}
