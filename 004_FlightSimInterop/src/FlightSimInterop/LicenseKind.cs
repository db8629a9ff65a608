/*
 * Wraps a license type name so that kinds compare by value: GetKey passes Name through Resolve,
 * and the inherited equality compares those results. A kind is built either from a LicenseType,
 * which yields a name for three supported values and throws for any other, or from a name string,
 * which is checked at once by reading Kind. Kind, inequality, message composition, exception
 * creation and name lookup forward to handlers from Module1.Invoke.
 */
using System;
using System.Runtime.CompilerServices;
using CyvoTor.Lic.Core;

namespace FlightSimInterop
{
	internal class LicenseKind : EquatableBase<LicenseKind>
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

		public LicenseKind(LicenseType licenseType)
		{
			switch (licenseType)
			{
			case LicenseType.Product:
				_name = _3Lz19KalZiLzJFcdiq2zE08rxEf._odtrfwabbMM27bcNeuZCpw31Dcw(Module1.atc<string>(3374379031u));
				break;
			case LicenseType.Subscription:
				_name = _3Lz19KalZiLzJFcdiq2zE08rxEf._odtrfwabbMM27bcNeuZCpw31Dcw(Module1.ate<string>(965443553u));
				break;
			case LicenseType.EvaluationProduct:
				_name = _3Lz19KalZiLzJFcdiq2zE08rxEf._odtrfwabbMM27bcNeuZCpw31Dcw(Module1.atd<string>(3933723349u));
				break;
			default:
				// Any other value, including an integer cast to LicenseType, throws whatever
				// CreateException returns. Its message is built from the value's ToString, which
				// is the bare number for an undefined value.
				throw CreateException(ComposeMessage(Module1.atf<string>(503189598u), licenseType.ToString()));
			}
		}

		public LicenseType Kind
		{
			get
			{
				try
				{
					KindGetterHandler handler = (KindGetterHandler)Module1.Invoke.Invoke(8738);
					return handler(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public LicenseKind(string name)
		{
			_name = name;
			// The discarded read runs the Kind getter, so a name it rejects surfaces here in the
			// constructor rather than on first use.
			_ = Kind;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override object GetKey()
		{
			// Equality and hashing use the resolved name rather than the raw Name, so two names
			// that Resolve maps to the same key give equal kinds.
			return Resolve(Name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// Shows the raw Name, not the resolved key that the base ToString would print.
			return Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static bool AreEqual(LicenseKind left, LicenseKind right)
		{
			// Same reference or both null gives true, exactly one null gives false, and otherwise
			// the keys are compared through the base Equals.
			return EquatableBase<LicenseKind>.AreEqualOrNull(left, right);
		}

		[SpecialName]
		public static bool AreNotEqual(LicenseKind left, LicenseKind right)
		{
			// Forwarded to its own handler rather than derived from AreEqual, so the two must be
			// kept consistent when either changes.
			try
			{
				EqualityHandler handler = (EqualityHandler)Module1.Invoke.Invoke(8739);
				return handler(left, right);
			}
			catch
			{
				throw;
			}
		}

		internal static string ComposeMessage(string first, string second)
		{
			try
			{
				ComposeHandler handler = (ComposeHandler)Module1.Invoke.Invoke(8740);
				return handler(first, second);
			}
			catch
			{
				throw;
			}
		}

		internal static Exception CreateException(string message)
		{
			try
			{
				ExceptionFactoryHandler handler = (ExceptionFactoryHandler)Module1.Invoke.Invoke(8741);
				return handler(message);
			}
			catch
			{
				throw;
			}
		}

		internal static bool TextEquals(string first, string second, StringComparison comparison)
		{
			try
			{
				ComparerHandler handler = (ComparerHandler)Module1.Invoke.Invoke(8742);
				return handler(first, second, comparison);
			}
			catch
			{
				throw;
			}
		}

		internal static string Resolve(string name)
		{
			try
			{
				LookupHandler handler = (LookupHandler)Module1.Invoke.Invoke(8743);
				return handler(name);
			}
			catch
			{
				throw;
			}
		}

		private delegate LicenseType KindGetterHandler(LicenseKind kind);

		private delegate bool EqualityHandler(LicenseKind left, LicenseKind right);

		private delegate string ComposeHandler(string first, string second);

		private delegate Exception ExceptionFactoryHandler(string message);

		private delegate bool ComparerHandler(string first, string second, StringComparison comparison);

		private delegate string LookupHandler(string name);
	}
}
