/*
 * Holds two mutable strings, set together by the constructor and afterwards read or replaced one
 * at a time through properties backed directly by the private fields.
 */
using System.Windows.Forms;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Numerics;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

namespace App.Actions
{
    class StringPair
    {
        string second;
        string first;
        /// <summary>
        /// Stores both arguments through the property setters exactly as given, including null or
        /// empty strings.
        /// </summary>
        public StringPair(string first, string second)
        {
            First = first;
            Second = second;
        }
        public string Second
        {
            get
            {
                return second;
            }
            set
            {
                second = value;
            }
        }
        public string First
        {
            get
            {
                return first;
            }
            set
            {
                first = value;
            }
        }
    }
}
