/*
 * Holds a gauge's value range and its current and target readings. The read accessors return
 * stored fields directly. Refresh, Evaluate and Reset each pass this instance to a delegate
 * fetched from Module1.Invoke by number, so their work happens outside this class.
 */
using ObdeTro;
using BeldaLor;

namespace Aircraft_Systems
{
	class AnalogGauge : EntityBinding, IChargeable
	{
		private int lastStep;

		private int step;

		private MultiStateSwitch modeSwitch;

		private IndicatorLight statusLight;

		private FaultMessage secondaryAlert;

		private double minValue;

		private double maxValue;

		private double currentValue;

		private double targetValue;

		/// <summary>
		/// Nullable, so having no pending value is distinct from a pending value of zero.
		/// </summary>
		private double? pendingValue;

		public FaultMessage ActiveAlert
		{
			get;
			private set;
		}

		public override void Refresh()
		{
			((RefreshHandler)Module1.Invoke.Invoke(107))(this);
		}

		public double CurrentValue
		{
			get
			{
				return this.currentValue;
			}
		}

		public double TargetValue
		{
			get
			{
				return this.targetValue;
			}
		}

		/// <summary>
		/// A fixed 115.0, whatever the gauge's range or readings are.
		/// </summary>
		public override double GetLimit()
		{
			return 115.0;
		}

		public override void Evaluate()
		{
			((EvaluateHandler)Module1.Invoke.Invoke(108))(this);
		}

		public void Reset()
		{
			((ResetHandler)Module1.Invoke.Invoke(109))(this);
		}

		public double GetMinValue()
		{
			return this.minValue;
		}

		public double GetMaxValue()
		{
			return this.maxValue;
		}

		private delegate void RefreshHandler(AnalogGauge p0);

		private delegate void EvaluateHandler(AnalogGauge p0);

		private delegate void ResetHandler(AnalogGauge p0);
	}
}
