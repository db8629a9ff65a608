/*
 * Exposes a configuration section as an entry that is always read-only and required, named
 * "system.config." plus the section key. An integer getter and setter supplied by the caller are
 * kept in internal fields. ValueType, Value and SetValue are resolved through delegates fetched by
 * id from Module1.Invoke.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal class SectionItem : ConfigItem
	{
		public delegate int IntValueGetter();

		public delegate void IntValueSetter(int value);

		private delegate Type SectionTypeGetter(SectionItem item);

		private delegate object SectionValueGetter(SectionItem item);

		private delegate void SectionValueSetter(SectionItem item, object value, IValueWriter writer);

		private ISectionInfo sectionInfo;

		internal IntValueGetter Getter;

		internal IntValueSetter Setter;

		private bool IsFreeForm
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return sectionInfo.IsFreeForm;
			}
		}

		public override bool IsReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		public override bool IsRequired
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		public override Type ValueType
		{
			get
			{
				try
				{
					return ((SectionTypeGetter)Module1.Invoke.Invoke(5909))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public override object Value
		{
			get
			{
				try
				{
					return ((SectionValueGetter)Module1.Invoke.Invoke(5910))(this);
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
				((SectionValueSetter)Module1.Invoke.Invoke(5911))(this, value, writer);
			}
			catch
			{
				throw;
			}
		}

		public SectionItem(ISectionInfo info, IntValueGetter getter, IntValueSetter setter)
		{
			sectionInfo = info;
			Getter = getter;
			Setter = setter;
			Description = info.DisplayName;
			// Example: a section key of "audio" gives the name "system.config.audio".
			Name = "system.config." + info.Key;
			// Free-form sections keep only the display name; other sections get their options
			// appended in brackets without indices, e.g. "Mode[Low, High]", with no space before
			// the bracket.
			if (!IsFreeForm)
			{
				Description = Description + "[";
				// flag marks the first option, so the separator is written only between options.
				bool flag = true;
				foreach (string option in info.Options)
				{
					if (!flag)
					{
						Description = Description + ", ";
					}
					else
					{
						flag = false;
					}
					Description = Description + option;
				}
				Description = Description + "]";
			}
		}
	}
}
