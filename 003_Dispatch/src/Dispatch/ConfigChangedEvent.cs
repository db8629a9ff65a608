/*
 * Describes one configuration change as an AppEvent named ConfigChanged. It holds a section, a key
 * and a value as strings alongside a raw byte array, and it stores whatever it is given without
 * parsing or validation.
 */
using System.Runtime.CompilerServices;

namespace Dispatch
{
	internal class ConfigChangedEvent : AppEvent
	{
		/// <summary>
		/// The array is kept by reference, so later writes to the caller's array show up in this
		/// event.
		/// </summary>
		public byte[] Data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.data;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.data = value;
			}
		}

		public string Key
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.key;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.key = value;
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
				// The field must be written as this.value because the setter's implicit parameter
				// is also named value.
				this.value = value;
			}
		}

		public string Section
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.section;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.section = value;
			}
		}

		string AppEvent.EventName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "ConfigChanged";
			}
		}

		private byte[] data;

		private string key;

		private string value;

		private string section;
	}
}
