/*
 * Represents a CDU key as a key kind plus a character, serializable through DataContract. Three
 * static factories build one from a GlobalEntityEnum, an ASCII string or a Windows Forms key, each
 * through a delegate fetched from Module1.Invoke under keys 4110 to 4112. The setters are private,
 * so a key keeps the values it was constructed or deserialized with.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ObdeTro
{
	[DataContract]
	internal class CDUKey
	{
		public CDUKey(CDUKey.CDUKeyEnum keyType, char value)
		{
			this.keyType = keyType;
			this.value = value;
		}

		/// <summary>
		/// Uses '\0' as the character for key kinds that carry none.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CDUKey(CDUKey.CDUKeyEnum keyType) : this(keyType, '\0')
		{
		}

		/// <summary>
		/// The delegate sets captain as well as returning the key.
		/// </summary>
		public static CDUKey fromGlobalEntity(GlobalEntityEnum id, out bool captain)
		{
			try
			{
				return ((CDUKey.FromGlobalEntityHandler)Module1.Invoke.Invoke(4110)).Invoke(id, out captain);
			}
			catch
			{
				throw;
			}
		}

		public static CDUKey fromASCII(string input)
		{
			try
			{
				return ((CDUKey.FromAsciiHandler)Module1.Invoke.Invoke(4111)).Invoke(input);
			}
			catch
			{
				throw;
			}
		}

		public static CDUKey fromKeyboard(Keys key, int value)
		{
			try
			{
				return ((CDUKey.FromKeyboardHandler)Module1.Invoke.Invoke(4112)).Invoke(key, value);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The setter is private, but DataContractSerializer can still assign this DataMember
		/// during deserialization.
		/// </summary>
		[DataMember]
		public CDUKey.CDUKeyEnum keyType { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

		[DataMember]
		public char value { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

		/// <summary>
		/// Values are implicit, from NormalKey = 0 up to RSK6 = 30. LSK1 to LSK6 are 19 to 24 and
		/// RSK1 to RSK6 are 25 to 30, so inserting a member shifts every later number.
		/// </summary>
		public enum CDUKeyEnum
		{
			NormalKey,
			INIT_REF,
			RTE,
			DEL,
			CLEAR,
			CLEARLINE,
			CLB,
			CRZ,
			DES,
			MENU,
			LEGS,
			DEP_ARR,
			HOLD,
			PROG,
			EXEC,
			N1,
			FIX,
			PREV,
			NEXT,
			LSK1,
			LSK2,
			LSK3,
			LSK4,
			LSK5,
			LSK6,
			RSK1,
			RSK2,
			RSK3,
			RSK4,
			RSK5,
			RSK6
		}

		private delegate CDUKey FromGlobalEntityHandler(GlobalEntityEnum id, out bool captain);

		private delegate CDUKey FromAsciiHandler(string input);

		private delegate CDUKey FromKeyboardHandler(Keys key, int value);
	}
}
