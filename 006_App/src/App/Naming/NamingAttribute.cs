/*
 * Holds the naming options for a class or property and turns a given name into the name to use. An
 * override name replaces the input first, and then the chosen casing is applied with the set
 * culture.
 */
using System;
using System.Globalization;

namespace App.Naming
{
	[AttributeUsage( AttributeTargets.Class | AttributeTargets.Property, Inherited = false )]
	sealed class NamingAttribute : Attribute
	{
		string overrideName;
		bool overridable;
		bool reversible;
		CultureInfo culture;
		NameCasing casing;
		int maxLength;

		/// <summary>
		/// The defaults are AsIs casing and the invariant culture, so ConvertName returns names
		/// unchanged and its casing does not depend on the machine's culture.
		/// </summary>
		public NamingAttribute()
		{
			Casing = NameCasing.AsIs;
			MaxLength = int.MaxValue;
			Culture = CultureInfo.InvariantCulture;
		}

		public string OverrideName
		{
			get
			{
				return overrideName;
			}
			set
			{
				overrideName = value;
			}
		}

		public bool Overridable
		{
			get
			{
				return overridable;
			}
			set
			{
				overridable = value;
			}
		}

		public bool Reversible
		{
			get
			{
				return reversible;
			}
			set
			{
				reversible = value;
			}
		}

		public CultureInfo Culture
		{
			get
			{
				return culture;
			}
			set
			{
				culture = value;
			}
		}

		public NameCasing Casing
		{
			get
			{
				return casing;
			}
			set
			{
				casing = value;
			}
		}

		public int MaxLength
		{
			get
			{
				return maxLength;
			}
			set
			{
				maxLength = value;
			}
		}

		public string ConvertName( string name )
		{
			// A non-null OverrideName wins over the passed name, so OverrideName "id" with name
			// "Identifier" yields "id" before casing.
			string result = OverrideName ?? name;
			switch ( Casing )
			{
			case NameCasing.CamelCase:
				return CaseConverter.ToCamelCase( result, Culture );
			case NameCasing.PascalCase:
				return CaseConverter.ToPascalCase( result, Culture );
			case NameCasing.LowerCase:
				// Lower case uses Culture, like the camel and Pascal branches.
				return result.ToLower( Culture );
			// AsIs, and any casing value not listed above, returns the result unchanged.
			default:
				return result;
			}
		}
	}
}
