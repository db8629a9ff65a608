/*
 * Gives DataRef a typed Value: reads cast the base value to T, and writes pass it straight
 * through.
 */
using System;
using System.Xml.Serialization;

namespace App.Naming
{
    class DataRef<T>: DataRef
    {
        public DataRef(string name, SdkConnection connection) : base(name, connection) { } 
		public DataRef(string name, Int32 interval, SdkConnection connection) : base(name, interval, connection, true) { }

		/// <summary>
		/// Because this uses new to hide the base property, code holding a plain DataRef reference
		/// still gets the untyped base Value.
		/// </summary>
		public new T Value { get { return (T)base.Value; } set { base.Value = value; } }

	}
}
