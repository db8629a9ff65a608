/*
 * Defines an interface that returns attribute lists, optionally filtered by type, and an address
 * family enum whose Auto and Pipe both equal 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;

namespace FlightSimBridge
{
	internal interface IAttributeProvider
	{
		IList<Attribute> GetAttributes(bool inherit);

		IList<Attribute> GetAttributes(Type attributeType, bool inherit);
	}

	public enum AddressFamilyPreference
	{
		Auto = 1,
		Pipe = 1,
		IPv4 = 2,
		IPv6 = 23
	}
}
