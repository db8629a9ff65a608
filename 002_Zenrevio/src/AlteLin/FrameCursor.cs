/*
 * Pairs a VariableInfo array with a settable Position that starts at -1, before the first element,
 * and that callers move themselves.
 */
namespace AlteLin {
	internal class FrameCursor {
		private readonly VariableInfo[] frames;
		private int position = -1;

		public FrameCursor(
			VariableInfo[] frames
		) {
			this.frames = frames;
		}

		public int Position
		{
			get { return position; }
			set { position = value; }
		}

		public VariableInfo[] Frames
		{ get { return frames; } }
	}
}
