/*
 * Represents a configuration entry tied to a HardwareGroupKey, with read-only, required and
 * value-type settings fixed at construction. Instances come only from Create, since the
 * constructor is private. Reading Value and calling SetValue go through delegates fetched by id
 * from Module1.Invoke.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal class FieldItem : ConfigItem
	{
		private delegate FieldItem FieldCreator(HardwareGroupKey key, IEntityNameResolver resolver);

		private delegate object FieldValueGetter(FieldItem item);

		private delegate void FieldValueSetter(FieldItem item, object value, IValueWriter writer);

		private HardwareGroupKey key;

		private readonly bool isReadOnly;

		private readonly bool isRequired;

		private readonly Type valueType;

		public static FieldItem Create(HardwareGroupKey key, IEntityNameResolver resolver)
		{
			try
			{
				return ((FieldCreator)Module1.Invoke.Invoke(5902))(key, resolver);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Builds Description from the key's entity name and, when the key also implements
		/// IOptionList, appends its options with their zero-based indices.
		/// </summary>
		private FieldItem(HardwareGroupKey key, string name, bool isReadOnly, bool isRequired, Type valueType)
		{
			this.key = key;
			Name = name;
			this.isReadOnly = isReadOnly;
			this.isRequired = isRequired;
			this.valueType = valueType;
			Description = key.GetEntityName();
			IOptionList optionList;
			if ((optionList = (key as IOptionList)) != null)
			{
				Description = Description + " [";
				// Example: options "Off" and "On" produce the entity name followed by " [0:Off,
				// 1:On]"; an empty option list still appends " []".
				int num = 0;
				foreach (string arg in optionList.GetOptions())
				{
					// The separator goes only before the second and later options, so there is no
					// trailing comma.
					if (num > 0)
					{
						Description = Description + ", ";
					}
					Description = Description + $"{num}:{arg}";
					num++;
				}
				Description = Description + "]";
			}
		}

		public override bool IsReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isReadOnly;
			}
		}

		public override bool IsRequired
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isRequired;
			}
		}

		public override Type ValueType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return valueType;
			}
		}

		public override object Value
		{
			get
			{
				try
				{
					return ((FieldValueGetter)Module1.Invoke.Invoke(5903))(this);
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
				((FieldValueSetter)Module1.Invoke.Invoke(5904))(this, value, writer);
			}
			catch
			{
				throw;
			}
		}
	}
}
