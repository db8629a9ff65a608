/*
 * Turns strings back into enum values and keeps lists of details about enum members. ParseEnum
 * accepts either a member's declared name or the text FormatEnumValue(item, false) produces for
 * it. It compares them case-insensitively under the invariant culture, so formatted display text
 * converts back to a value. TypeEntry pairs a Type with a mutable collection of EnumMemberInfo
 * records, each holding a member's value, name, description and order as the caller supplies them.
 * GetEnumNameCount reports how many names an enum type declares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace FlightSimInterop
{
    internal static partial class ReflectionHelper
    {
		public class TypeEntry
		{
			private Type entryType;
			private ICollection<EnumMemberInfo> members;
			public Type EntryType
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return entryType;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					entryType = value;
				}
			}
			public ICollection<EnumMemberInfo> Members
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return members;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					members = value;
				}
			}
			/// <summary>
			/// Members starts as an empty list, so callers can add to it without a null check.
			/// </summary>
			public TypeEntry(Type type)
			{
				EntryType = type;
				Members = new List<EnumMemberInfo>();
			}
		}

		/// <summary>
		/// Throws ArgumentException when T0 is not an enum or when the text matches nothing. For
		/// example, with a member named Climb, both "climb" and "CLIMB" return it.
		/// </summary>
		public static T0 ParseEnum<T0>(this string text) where T0 : struct, IConvertible
		{
			if (!typeof(T0).IsEnum)
			{
				throw new ArgumentException("T must be an enumerated type");
			}
			Type e;
			if (typeof(T0).IsGenericType && typeof(T0).GetGenericTypeDefinition() == typeof(Nullable<>))
			{
				e = Enumerable.Single<Type>((IEnumerable<Type>)typeof(T0).GetGenericArguments());
				if (string.IsNullOrWhiteSpace(text))
				{
					return default(T0);
				}
			}
			else
			{
				e = typeof(T0);
			}
			// The literal N/a, in any case, returns the enum's zero value, even when no member is
			// defined as zero.
			if (text.Equals("N/a", StringComparison.InvariantCultureIgnoreCase))
			{
				return (T0)Enum.ToObject(typeof(T0), 0);
			}
			// Members are tried in Enum.GetValues order, and the first name or formatted text that
			// matches wins.
			foreach (object item in Enum.GetValues(e))
			{
				string obj = Enum.GetName(e, item);
				if (text.Equals(obj, StringComparison.InvariantCultureIgnoreCase))
				{
					return (T0)item;
				}
				// Checked only after the declared name fails to match, so a name match is found
				// first for the same member.
				string obj2 = FormatEnumValue(item, false);
				if (text.Equals(obj2, StringComparison.InvariantCultureIgnoreCase))
				{
					return (T0)item;
				}
			}
			throw new ArgumentException(string.Format("Cannot find a value of '{0}' in enum {1}", text, e.Name));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetEnumNameCount(Type type)
		{
			return Enum.GetNames(type).Length;
		}

		/// <summary>
		/// A plain record for one enum member. Value, Name, Description and Order are stored as
		/// passed and are not checked against any enum.
		/// </summary>
		public class EnumMemberInfo
		{
			private string description;
			private string value;
			private string name;
			private int order;
			public string Description
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return description;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					description = value;
				}
			}
			public string Value
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.value;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					this.value = value;
				}
			}
			public string Name
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return name;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					name = value;
				}
			}
			public int Order
			{

				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return order;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					order = value;
				}
			}
			public EnumMemberInfo(string value, string name, string description, int order)
			{
				Description = description;
				Value = value;
				Name = name;
				Order = order;
			}
		}
	}
}
