/*
 * Represents a license kind as a display name that compares as a value. One constructor maps each
 * of three LicenseType members to localized text and throws for any other value. The other
 * constructor takes a name directly and reads Kind once, so any exception Kind raises for that
 * name surfaces from the constructor. Equality goes through ValueObject using the normalized name,
 * while ToString returns the name unnormalized.
 */
using System;
using System.Runtime.CompilerServices;
using CyvoTor.Lic.Core;
#pragma warning disable 1591
namespace Aircraft_Systems
{
	internal class LicenseKind : ValueObject<LicenseKind>
	{
		private readonly string _name;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _name;
			}
		}

		public LicenseKind(LicenseType type)
		{
			switch (type)
			{
				case LicenseType.Product:
					_name = LocalizedText.Get(Module1.bbx<string>(2763148535u));
					return;
				case LicenseType.Subscription:
					_name = LocalizedText.Get(Module1.bbw<string>(1156655926u));
					return;
				case LicenseType.EvaluationProduct:
					_name = LocalizedText.Get(Module1.bby<string>(2747774830u));
					return;
			}
			// This is reached for any LicenseType value outside the three cases, including
			// undefined numeric values, whose ToString text is the number itself.
			throw LicenseKind.CreateError(LicenseKind.FormatText(Module1.bbz<string>(1570332704u), type.ToString()));
		}

		public LicenseType Kind
		{
			get
			{
				{
					return ((GetKindHandler)Module1.Invoke.Invoke(13546))(this);
				}
			}
		}

		public LicenseKind(string name)
		{
			_name = name;
			// The result is discarded; the read only matters for any exception it may throw.
			_ = Kind;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override object GetEqualityObject()
		{
			// Two kinds whose names normalize to equal objects are Equal and hash alike, even
			// though their ToString output may differ.
			return NormalizeName(Name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static bool AreEqual(LicenseKind left, LicenseKind right)
		{
			// CompareValues returns true for the same reference or two nulls and false when only
			// one side is null. Otherwise it ends in Equals on the normalized names.
			return ValueObject<LicenseKind>.CompareValues(left, right);
		}

		[SpecialName]
		public static bool AreNotEqual(LicenseKind left, LicenseKind right)
		{
			{
				return ((AreNotEqualHandler)Module1.Invoke.Invoke(13547))(left, right);
			}
		}

		internal static string FormatText(string format, string value)
		{
			{
				return ((FormatHandler)Module1.Invoke.Invoke(13548))(format, value);
			}
		}

		internal static Exception CreateError(string message)
		{
			{
				return ((CreateErrorHandler)Module1.Invoke.Invoke(13549))(message);
			}
		}

		internal static bool TextEquals(string left, string right, StringComparison comparison)
		{
			{
				return ((TextEqualsHandler)Module1.Invoke.Invoke(13550))(left, right, comparison);
			}
		}

		internal static string NormalizeName(string name)
		{
			{
				return ((NormalizeNameHandler)Module1.Invoke.Invoke(13551))(name);
			}
		}

		private delegate LicenseType GetKindHandler(LicenseKind p0);

		private delegate bool AreNotEqualHandler(LicenseKind p0, LicenseKind p1);

		private delegate string FormatHandler(string p0, string p1);

		private delegate Exception CreateErrorHandler(string p0);

		private delegate bool TextEqualsHandler(string p0, string p1, StringComparison p2);

		private delegate string NormalizeNameHandler(string p0);
	}
}
