/*
 * Holds the data of one session-start report as a plain mutable object: a constant type name, a
 * start timestamp and a set of descriptive strings. Nothing here computes, checks or links these
 * values. Each property only reads or writes its own backing field, so callers may fill them in
 * any order. Every accessor is marked NoInlining, so the JIT keeps each one as a separate call.
 */
using System;
using System.Runtime.CompilerServices;
using Dispatch;

namespace BeldaLor.Reporting.AppEvents
{
	internal class SessionStarted : AppEvent
	{
		/// <summary>
		/// Constant name for this event kind. It has no setter and no backing field, so it is the
		/// same on every instance.
		/// </summary>
		public string Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "SessionStarted";
			}
		}

		/// <summary>
		/// If never set, this stays at default(DateTime), which is DateTime.MinValue. Nothing here
		/// ties it to StartedAtLocal or TimeZone, so the code that fills all three must keep them
		/// consistent.
		/// </summary>
		public DateTime StartedAt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.startedAt;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.startedAt = value;
			}
		}

		public string StartedAtLocal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.startedAtLocal;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.startedAtLocal = value;
			}
		}

		public string TimeZone
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.timeZone;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.timeZone = value;
			}
		}

		public string Version
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.version;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.version = value;
			}
		}

		public string Mode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.mode = value;
			}
		}

		public string Env
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.env;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.env = value;
			}
		}

		public string ModuleName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.moduleName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.moduleName = value;
			}
		}

		public string AppPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.appPath;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.appPath = value;
			}
		}

		public string Signature
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.signature;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.signature = value;
			}
		}

		public string LicMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.licMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.licMode = value;
			}
		}

		/// <summary>
		/// Backing fields start at their defaults: startedAt at DateTime.MinValue and every string
		/// at null until its setter runs.
		/// </summary>
		private DateTime startedAt;

		private string startedAtLocal;

		private string timeZone;

		private string version;

		private string mode;

		private string env;

		private string moduleName;

		private string appPath;

		private string signature;

		private string licMode;
	}
}
