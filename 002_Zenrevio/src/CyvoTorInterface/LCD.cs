/*
 * Presents a device element as an auto-sized light gray label in bold monospace. For each supplied
 * name it also builds a numeric field that reads its value through this element's Value method by
 * index. The element reports itself as an LCD element in the Displays category.
 */
using BeldaLor;
using System.Windows.Forms;
using AlteLin;
using ParamStrings = global::ElementCategory;
using LcdSettings = CyvoTor.LCDContent;

namespace CyvoTorInterface
{
	public partial class LCD : DeviceElement
	{
		public static Element Options;
		public static Element AlternateOptions;
		
		public delegate void ValuesChangedHandler(string[] newValue);
		public delegate LcdSettings LcdSettingsFactory();

		private Label _label;
		private LcdSettingsFactory _settingsFactory;
		public event ValuesChangedHandler ValuesChanged;

		protected bool isInitialized;

		private NumericalField[] _dataSource;

		private LcdSettings _settings;
		private int _state;

		public LcdSettings Settings
		{
			get { return _settings; }
			set { _settings = value; }
		}

		public LCD(string tLabel, ParamStrings tStringToEvaluate, GlobalEntityId tId, LcdSettingsFactory settingsFactory,
		            string[] names, GlobalEntityId[] enntityIds)
			: base(tLabel, tStringToEvaluate, tId)
		{
			_settingsFactory = settingsFactory;

			_label = new Label();
			_label.BackColor = System.Drawing.Color.LightGray;
			// Keeps the label's current font size and switches only the family and style.
			_label.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, _label.Font.Size, System.Drawing.FontStyle.Bold);
			_label.AutoSize = true;
			Settings = new LcdSettings();
			
			// Without names the element gets no numeric fields.
			if (names == null)
			{
				_dataSource = null;
			}else{
				// Creates one field per name. enntityIds is indexed in step with names, so it
				// needs at least names.Length entries.
				_dataSource = new NumericalField[names.Length];
				for (int i = 0; i < names.Length; i++)
				{
					// Copies the loop counter so each lambda captures its own index. Capturing i
					// directly would give every field names.Length.
					int index = i;
					_dataSource[i] = new NumericalField(tLabel + " " + names[i], enntityIds[i], tStringToEvaluate,
					                                    (out int factor) => Value(index, out factor), 0d);
				}
			}
		}

		public override Control GetControl()
		{
			return _label;
		}

		public override CyvoTor.IOElementType GetElementType()
		{
			return CyvoTor.IOElementType.LCD;
		}

		public override OutputCategory CreateSnapshot() {
			return OutputCategory.Displays;
		}
	}
}
