/*
 * Marks a property as a configuration entry, carrying its display name, description, an optional
 * target type and flags for whether null or empty values are allowed. PropertyItem reads this
 * attribute to get its Name and Description. The static methods set a property by name, find or
 * list items for a channel, and turn a PropertyItem into items, each by calling a delegate fetched
 * by id from Module1.Invoke.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	[AttributeUsage(AttributeTargets.Property)]
	internal class ConfigPropertyAttribute : Attribute
	{
		private delegate void AttributeSetter(string name, object value);

		private delegate ConfigItem AttributeItemFinder(IChannelResolver channel, string name);

		private delegate IEnumerable<ConfigItem> AttributeItemsGetter(IChannelResolver channel);

		private delegate IEnumerable<ConfigItem> AttributeItemMapper(PropertyItem item);

		public string Name;

		public string Description;

		private Type targetType;

		public bool AllowNull;

		public bool AllowEmpty;

		/// <summary>
		/// Static, so one list is shared by every attribute instance; List&lt;T&gt; is not safe for
		/// concurrent writers.
		/// </summary>
		private static List<NameValuePair> valuePairs = new List<NameValuePair>();

		public Type TargetType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return targetType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				targetType = value;
			}
		}

		public ConfigPropertyAttribute(string name, string description)
		{
			Name = name;
			Description = description;
		}

		public static void SetProperty(string name, object value)
		{
			try
			{
				((AttributeSetter)Module1.Invoke.Invoke(5912))(name, value);
			}
			catch
			{
				throw;
			}
		}

		public static ConfigItem FindItem(IChannelResolver channel, string name)
		{
			try
			{
				return ((AttributeItemFinder)Module1.Invoke.Invoke(5913))(channel, name);
			}
			catch
			{
				throw;
			}
		}

		public static IEnumerable<ConfigItem> GetItems(IChannelResolver channel)
		{
			try
			{
				return ((AttributeItemsGetter)Module1.Invoke.Invoke(5914))(channel);
			}
			catch
			{
				throw;
			}
		}

		private static IEnumerable<ConfigItem> CreateItems(PropertyItem item)
		{
			try
			{
				return ((AttributeItemMapper)Module1.Invoke.Invoke(5915))(item);
			}
			catch
			{
				throw;
			}
		}
	}
}
