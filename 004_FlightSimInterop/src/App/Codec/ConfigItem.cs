/*
 * Defines the abstract base for named configuration entries. Each entry exposes a description,
 * read-only and required flags, a value type and a current value, and accepts new values through
 * an IValueWriter. Static helpers list or look up items for a channel, register fields or
 * sections, and remove values. Each helper fetches a delegate by numeric id through Module1.Invoke
 * and calls it, so the actual work happens inside that delegate. Subclasses set Name and
 * Description through the protected setters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal abstract class ConfigItem
	{
		private delegate IEnumerable<ConfigItem> ChildrenProvider(IChannelResolver channel);

		private delegate ConfigItem ItemFinder(IChannelResolver channel, string name);

		private delegate void FieldRegistrar(HardwareGroupKey key, IEntityNameResolver resolver);

		private delegate void SectionRegistrar(SectionItem section);

		private delegate void ValueRemover(IEntityNameResolver resolver);

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set;
		}

		public virtual string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set;
		}

		public abstract bool IsReadOnly
		{
			get;
		}

		public abstract bool IsRequired
		{
			get;
		}

		public abstract Type ValueType
		{
			get;
		}

		public abstract object Value
		{
			get;
		}

		/// <summary>
		/// A process-wide map from item name to item, shared by all instances; ConcurrentDictionary
		/// lets several threads use it without outside locking.
		/// </summary>
		private static readonly ConcurrentDictionary<string, ConfigItem> ItemsByName = new ConcurrentDictionary<string, ConfigItem>();

		public static IEnumerable<ConfigItem> GetChildren(IChannelResolver channel)
		{
			try
			{
				// The bare throw rethrows with the original stack trace, so callers see the
				// delegate's exception unchanged.
				return ((ChildrenProvider)Module1.Invoke.Invoke(5897))(channel);
			}
			catch
			{
				throw;
			}
		}

		public static ConfigItem FindChild(IChannelResolver channel, string name)
		{
			try
			{
				return ((ItemFinder)Module1.Invoke.Invoke(5898))(channel, name);
			}
			catch
			{
				throw;
			}
		}

		public static void AddField(HardwareGroupKey key, IEntityNameResolver resolver)
		{
			try
			{
				((FieldRegistrar)Module1.Invoke.Invoke(5899))(key, resolver);
			}
			catch
			{
				throw;
			}
		}

		public static void AddSection(SectionItem section)
		{
			try
			{
				((SectionRegistrar)Module1.Invoke.Invoke(5900))(section);
			}
			catch
			{
				throw;
			}
		}

		public static void RemoveValue(IEntityNameResolver resolver)
		{
			try
			{
				((ValueRemover)Module1.Invoke.Invoke(5901))(resolver);
			}
			catch
			{
				throw;
			}
		}

		public abstract void SetValue(object value, IValueWriter writer);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ConfigItem()
		{
		}
	}
}
