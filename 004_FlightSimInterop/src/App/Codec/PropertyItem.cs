/*
 * Wraps a reflected property marked with ConfigPropertyAttribute as a configuration entry.
 * Description comes from the attribute and ValueType from the property's declared type. The
 * read-only and required tests, Value and SetValue are computed by delegates fetched by id from
 * Module1.Invoke. A second constructor makes a named copy that shares the template's property and
 * attribute but holds its own value.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal class PropertyItem : ConfigItem
	{
		private delegate bool PropertyReadOnlyTest(PropertyItem item);

		private delegate bool PropertyRequiredTest(PropertyItem item);

		private delegate object PropertyValueGetter(PropertyItem item);

		private delegate void PropertyValueSetter(PropertyItem item, object value, IValueWriter writer);

		internal PropertyInfo property;

		private ConfigPropertyAttribute attribute;

		private object value;

		public override bool IsReadOnly
		{
			get
			{
				try
				{
					return ((PropertyReadOnlyTest)Module1.Invoke.Invoke(5905))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public override bool IsRequired
		{
			get
			{
				try
				{
					return ((PropertyRequiredTest)Module1.Invoke.Invoke(5906))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public override string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return attribute.Description;
			}
		}

		public override Type ValueType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return property.PropertyType;
			}
		}

		public PropertyItem(PropertyInfo property)
		{
			this.property = property;
			// Takes the first ConfigPropertyAttribute declared directly on the property; if there
			// is none, attribute is null and the next line throws NullReferenceException.
			attribute = property.GetCustomAttributes(typeof(ConfigPropertyAttribute), inherit: false).Cast<ConfigPropertyAttribute>().FirstOrDefault();
			Name = attribute.Name;
		}

		public PropertyItem(string name, object value, PropertyItem template)
		{
			property = template.property;
			attribute = template.attribute;
			// The name comes from the argument rather than the attribute, so copies made from one
			// template can each carry a different name.
			Name = name;
			this.value = value;
		}

		public override object Value
		{
			get
			{
				try
				{
					return ((PropertyValueGetter)Module1.Invoke.Invoke(5907))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public override void SetValue(object value, IValueWriter writer)
		{
			try
			{
				((PropertyValueSetter)Module1.Invoke.Invoke(5908))(this, value, writer);
			}
			catch
			{
				throw;
			}
		}
	}
}
