/*
 * Names a license kind and compares keys by derived text. One constructor maps a LicenseType to a
 * resolved name; the other stores a given name and reads Kind to check it. Equality and hashing go
 * through GetKey, which applies GetNameText to Name, while ToString returns Name unchanged. The
 * string helpers and != run delegates fetched from Module1.Invoke by index.
 */
using System;
using System.Runtime.CompilerServices;
using CyvoTor.Lic.Core;

namespace FlightSimInterop {
	internal class LicenseKey : EqualityBase<LicenseKey> {
		private delegate LicenseType GetKindHandler(LicenseKey p0);

		private delegate bool OperatorEqualityHandler(LicenseKey p0, LicenseKey p1);

		private delegate string ConcatenateHandler(string p0, string p1);

		private delegate Exception CreateExceptionHandler(string p0);

		private delegate bool CompareHandler(string p0, string p1, StringComparison p2);

		private delegate string GetNameTextHandler(string p0);

		private readonly string _name;

		public string Name {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return _name;
			}
		}

		public LicenseKey(LicenseType g) {
			switch (g) {
				case LicenseType.Product:
					_name = TextResolver.Resolve(Module1.asz<string>(399934713u));
					break;
				case LicenseType.Subscription:
					_name = TextResolver.Resolve(Module1.asx<string>(3644835899u));
					break;
				case LicenseType.EvaluationProduct:
					_name = TextResolver.Resolve(Module1.ata<string>(3619408667u));
					break;
				// Any other LicenseType value throws the exception built from a resolved text
				// joined with the enum name, so no instance is created.
				default:
					throw CreateException(ConcatenateText(Module1.asx<string>(660095420u), g.ToString()));
			}
		}

		public LicenseType Kind {
			get {
				try {
					return ((GetKindHandler)Module1.Invoke.Invoke(8808))(this);
				}
				catch {
					throw;
				}
			}
		}

		public LicenseKey(string g) {
			_name = g;
			// Reading Kind runs its handler during construction; if that handler throws, the
			// constructor throws and no key is returned.
			_ = Kind;
		}

		/// <summary>
		/// Two keys whose Name strings differ are still equal when GetNameText maps them to equal
		/// texts, and their hash codes then match as well.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override object GetKey() {
			return GetNameText(Name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString() {
			return Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(LicenseKey g, LicenseKey h) {
			// Nulls are settled before Equals is reached, so comparing a key with null does not
			// call a method on null.
			return EqualityBase<LicenseKey>.AreSameReference(g, h);
		}

		public static bool operator !=(LicenseKey g, LicenseKey h) {
			try {
				return ((OperatorEqualityHandler)Module1.Invoke.Invoke(8809))(g, h);
			}
			catch {
				throw;
			}
		}

		internal static string ConcatenateText(string g, string h) {
			try {
				return ((ConcatenateHandler)Module1.Invoke.Invoke(8810))(g, h);
			}
			catch {
				throw;
			}
		}

		internal static Exception CreateException(string g) {
			try {
				return ((CreateExceptionHandler)Module1.Invoke.Invoke(8811))(g);
			}
			catch {
				throw;
			}
		}

		internal static bool CompareText(string g, string h, StringComparison j) {
			try {
				return ((CompareHandler)Module1.Invoke.Invoke(8812))(g, h, j);
			}
			catch {
				throw;
			}
		}

		internal static string GetNameText(string g) {
			try {
				return ((GetNameTextHandler)Module1.Invoke.Invoke(8813))(g);
			}
			catch {
				throw;
			}
		}
	}
}
