/*
 * Builds a report object from text and indexes conditions by value. The text constructor first
 * runs the parameterless one to create Config, timedItem and Reference. It then calls Normalize,
 * throws if that returns a message, and optionally rescales _EnwoX65ak1TGaNiuqXy1rC1tqA values.
 * RowIndex keeps one duration-bearing condition per distinct value and hands flattened
 * value-priority pairs to a RowStore. Most instance members forward to static overloads that
 * receive the object itself, and StringResources holds a shared resource manager and culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Codec
{
    partial class AltitudeReport
	{
		public TextItem Config;
		private TimedItem timedItem;
		public _P65foQ8fp4fZrldRNil4aQFr85D Reference;
		private RawSegment rawSegment;
		public CloudLayer.IcingEnum GetIcingState(double g) => GetIcingState(this, g);
		public ConditionKey BuildSummary() => BuildSummary(this);

		/// <summary>
		/// These lists are created empty at declaration, before either constructor body runs, so
		/// they are non-null by the time Normalize is called.
		/// </summary>
		public List<BaseCondition> Records = new List<BaseCondition>();        
		private List<ReadingRecord> readings = new List<ReadingRecord>();
		private List<ReportRecord> reports = new List<ReportRecord>();
		private List<PresentWeather> presentWeather = new List<PresentWeather>();
		public List<CloudLayer> Entries = new List<CloudLayer>();
		private List<VisibilityReport> visibilities = new List<VisibilityReport>();
		private TextProcessor textProcessor = new TextProcessor();
		
		/// <summary>
		/// rawSegment is not set here and stays null.
		/// </summary>
		public AltitudeReport()
        {
			Config = new TextItem();
			timedItem = new TimedItem();
			Reference = new _P65foQ8fp4fZrldRNil4aQFr85D();			
		}

		/// <summary>
		/// Chaining to this() ensures Config, timedItem and Reference exist before Normalize is
		/// called.
		/// </summary>
		public AltitudeReport(string text, bool toFeet) : this()
		{			
            string error = Normalize(text);

			// A non-null result from Normalize is treated as the error text and aborts
			// construction, while null means success.
			if (error != null)
				throw new Exception(error);

			// With toFeet, Reference and every Records entry are multiplied by 3.28084 (feet per
			// metre) and rounded to the nearest int; for example, 100 becomes 328.084 and then
			// 328.
			if (toFeet)
			{
				if (this.Reference != null)
					this.Reference._EnwoX65ak1TGaNiuqXy1rC1tqA = (int)Math.Round(this.Reference._EnwoX65ak1TGaNiuqXy1rC1tqA * 3.28084);

				if (this.Records != null)
					foreach (BaseCondition record in this.Records)
						record._EnwoX65ak1TGaNiuqXy1rC1tqA = (int)Math.Round(record._EnwoX65ak1TGaNiuqXy1rC1tqA * 3.28084);				
			}
        }

        public string Normalize(string g) => Normalize(this, g);
		public string RenderLabel(CompatibilityLevel g) => RenderLabel(this, g);
		public void SetLevel(int g) => SetLevel(this, g);
		public int? GetLevel() => GetLevel(this);
	}

    partial class RowIndex
	{
        private RowStore rows;
        private List<Tuple<int, int>> durations = new List<Tuple<int, int>>();
		/// <summary>
		/// Conditions without a Duration are ignored, and the rest are sorted ascending by
		/// _EnwoX65ak1TGaNiuqXy1rC1tqA. For example, inputs (500, priority 2, duration 10), (200,
		/// 1, 5) and (500, 3, 7) give keys [200,1,500,2] and durations [(200,5),(500,10)].
		/// </summary>
		public RowIndex(IEnumerable<BaseCondition> conditions)
		{
			List<int> keys = new List<int>();
			int? lastAltitude = null;
			foreach (BaseCondition condition in conditions.Where<BaseCondition>((BaseCondition b) => b.Duration.HasValue).OrderBy<BaseCondition, int>((BaseCondition b) => b._EnwoX65ak1TGaNiuqXy1rC1tqA))
			{
				int? previous = lastAltitude;
				int altitude = condition._EnwoX65ak1TGaNiuqXy1rC1tqA;
				// A condition whose value equals the one just kept is skipped, and sorting makes
				// this drop every later duplicate. Because OrderBy is stable, the first of each
				// value in input order survives, and the very first item always passes since
				// lastAltitude starts null.
				if (!(previous.GetValueOrDefault() == altitude & previous.HasValue))
				{
					lastAltitude = new int?(condition._EnwoX65ak1TGaNiuqXy1rC1tqA);
					keys.AddRange(new int[]
					{
				condition._EnwoX65ak1TGaNiuqXy1rC1tqA,
				condition.Priority
					});
					this.durations.Add(new Tuple<int, int>(condition._EnwoX65ak1TGaNiuqXy1rC1tqA, condition.Duration.Value));
				}
			}
			// keys alternate value and priority, so their length is twice durations.Count.
			this.rows = new RowStore(keys.ToArray());
		}

		public RowData LookupRow(int b) => LookupRow(this, b);
	}

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	partial class StringResources
	{
		
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal StringResources()
        {
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager Resources => GetResources();
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				// The culture lives in a static field, so a value set here is shared by every
				// caller, and it is null until assigned.
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}
	}
}
