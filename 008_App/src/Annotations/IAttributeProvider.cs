using System;
using System.Collections.Generic;

namespace Annotations
{
	/// <summary>
	/// Attribute lookup with two overloads, the second filtering by attribute type, and both take
	/// an inherit flag.
	/// </summary>
	internal interface IAttributeProvider
	{
		IList<Attribute> GetAttributes(bool inherit);

		IList<Attribute> GetAttributes(Type attributeType, bool inherit);
	}
}
