/*
 * Options and contracts for serialization. These cover attribute lookup, member access by name,
 * naming style, constructor choice, reference loops, member loading, nullability, schema value
 * types, container kinds, truth tests and merging. Several of the enums are bit flags, and their
 * combined members equal the OR of their parts.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Versioning;
using System.Security;

namespace App.Pipeline
{
	internal interface IAttributeProvider
	{
		IList<Attribute> GetAttributes(bool inherit);

		IList<Attribute> GetAttributes(Type attributeType, bool inherit);
	}

	internal enum NameCaseStyle
	{
		AsIs,
		CamelCase,
		LowerCase,
		PascalCase
	}

	internal enum ConstructorHandling
	{
		Default,
		AllowNonPublicDefaultConstructor
	}

	internal interface IMemberAccessor
	{
		object GetMember(object target, string memberName);

		string ToText(object target, object value);

		bool IsSame(object target, object value);

		void SetMember(object target, string memberName, object value);
	}

	internal enum LoopHandling
	{
		Error,
		Ignore,
		Serialize
	}

	[Flags]
	internal enum MemberLoadMode
	{
		/// <summary>
		/// Include is 0, so it is the absence of both other bits. IgnoreAndPopulate is 3, which
		/// equals Ignore | Populate (1 | 2).
		/// </summary>
		Include,
		Ignore,
		Populate,
		IgnoreAndPopulate
	}

	internal enum NullabilityMode
	{
		Default,
		AllowNull,
		Always,
		DisallowNull
	}

	[Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
	[Flags]
	internal enum SchemaValueType
	{
		None = 0,
		String = 1,
		Float = 2,
		Integer = 4,
		Boolean = 8,
		Object = 0x10,
		Array = 0x20,
		Null = 0x40,
		/// <summary>
		/// Any is 0x7F. This is the OR of all seven single-bit members: 1 + 2 + 4 + 8 + 0x10 + 0x20
		/// + 0x40 = 127.
		/// </summary>
		Any = 0x7F
	}

	[Flags]
	internal enum ContainerKinds2
	{
		None = 0,
		Objects = 1,
		Arrays = 2,
		/// <summary>
		/// All is 3, which equals Objects | Arrays. Auto is 4, a separate bit.
		/// </summary>
		All = 3,
		Auto = 4
	}

	internal enum TruthTestKind
	{
		IS_TRUE,
		IS_FALSE,
		IS_NULL,
		IS_NOT_NULL
	}

	[Flags]
	internal enum MergeBehavior
	{
		Ignore = 0,
		Merge = 1
	}
}
