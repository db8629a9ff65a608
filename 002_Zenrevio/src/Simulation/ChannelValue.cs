/*
 * Holds a channel's current value together with a provider delegate, optional minimum and maximum
 * bounds, a scale factor and an optional override. The constructor stores these values. When an
 * input or output array is given, it keeps that array's first two elements and subscribes the same
 * OnInputChanged handler to each element's Updated event, so a change in any of those elements
 * notifies this object.
 */
using AlteLin;
namespace Simulation
{
	public partial class ChannelValue
	{
		public double? OverrideValue
		{
			get
			{
				return this.overrideValue;
			}
			set
			{
				this.overrideValue = value;
			}
		}

		public ChannelValue(double initialValue, ValueProvider provider, double? minimum = null, double? maximum = null, NetworkElement[] inputs = null, NetworkElement[] outputs = null)
		{
			this.currentValue = initialValue;
			this.valueProvider = provider;
			this.minimum = minimum;
			this.maximum = maximum;
			if (inputs != null)
			{
				// Each non-null array needs at least two elements: entries after the second are
				// ignored, and a shorter array throws IndexOutOfRangeException.
				this.firstInput = inputs[0];
				this.secondInput = inputs[1];
				this.firstInput.Updated += new NetworkElement.ElementChangedHandler(this.OnInputChanged);
				this.secondInput.Updated += new NetworkElement.ElementChangedHandler(this.OnInputChanged);
			}
			if (outputs != null)
			{
				this.firstOutput = outputs[0];
				this.secondOutput = outputs[1];
				this.firstOutput.Updated += new NetworkElement.ElementChangedHandler(this.OnInputChanged);
				this.secondOutput.Updated += new NetworkElement.ElementChangedHandler(this.OnInputChanged);
			}
		}

		public double ScaleFactor;

		private ChannelValue.ValueProvider valueProvider;

		/// <summary>
		/// Null means that no override is set.
		/// </summary>
		private double? overrideValue;

		private double currentValue;

		public NetworkElement firstInput;

		public NetworkElement secondInput;

		public NetworkElement firstOutput;

		public NetworkElement secondOutput;

		private double? minimum;

		private double? maximum;

		public delegate BeldaLor.Weight ValueProvider();
	}
}
