/*
 * Provides one process-wide EventDispatcher, built lazily through CreateInstance the first time
 * Instance is read. Its Header and Context can be assigned only from inside the class.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dispatch
{
	internal partial class EventDispatcher
	{
		private EventHeader header;

		private EventBuffer context;

		public static EventDispatcher Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return EventDispatcher.instance.Value;
			}
		}

		/// <summary>
		/// The private constructor stops code outside the class from creating instances, so outside
		/// callers obtain the dispatcher through Instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private EventDispatcher()
		{
		}

		public EventHeader Header
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.header;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.header = value;
			}
		}

		public EventBuffer Context
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.context;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.context = value;
			}
		}

		/// <summary>
		/// A Lazy built from only a factory uses the thread-safe ExecutionAndPublication mode.
		/// CreateInstance therefore runs at most once even under concurrent reads of Instance, and
		/// if it throws, that exception is cached and rethrown on later reads.
		/// </summary>
		private static readonly Lazy<EventDispatcher> instance = new Lazy<EventDispatcher>(new Func<EventDispatcher>(EventDispatcher.CreateInstance));
	}
}
