/*
 * Wraps an Airport with optional range bounds, a bearing and an index, and constructing one marks
 * it initialized.
 */
namespace AlteLin
{
	internal class ProxyTarget
	{
		public ProxyTarget(Airport airport)
		{
			this.source = airport;
			this.isInitialized = true;
		}

		public Airport source;

		public bool isInitialized;

		public double? minValue;

		public double? maxValue;

		public Bearing target;

		public int? index;
	}
}
