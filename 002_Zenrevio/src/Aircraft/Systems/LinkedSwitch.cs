/*
 * A panel item that resolves Evaluate and GetSelectedIndex as delegates from Module1.Invoke. It
 * holds a source, an owner and previous and next connection links.
 */
using BeldaLor;
using ObdeTro;

namespace Aircraft_Systems
{
	internal class LinkedSwitch : PanelItemBase
	{
		public override void Evaluate()
		{
			((EvaluateHandler)Module1.Invoke.Invoke(117))(this);
		}

		public override int GetSelectedIndex()
		{
			return ((GetIndexHandler)Module1.Invoke.Invoke(118))(this);
		}

		/// <summary>
		/// Writes 0 directly, bypassing the delegates.
		/// </summary>
		public void ResetIndex()
		{
			this.selectedIndex = 0;
		}

		private IAircraftSource source;

		private int selectedIndex;

		private EntityBinding owner;

		private ConnectionLink previousLink;

		private ConnectionLink nextLink;

		private delegate void EvaluateHandler(LinkedSwitch p0);

		private delegate int GetIndexHandler(LinkedSwitch p0);
	}
}
