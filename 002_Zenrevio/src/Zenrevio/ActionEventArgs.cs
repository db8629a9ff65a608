/*
 * Keeps the most recently constructed instance in a static field and reports a fixed name.
 */
namespace ZenreVio {
	internal sealed class ActionEventArgs : ProcessQueue {
		internal static ActionEventArgs keywordsCount = null;
		public ActionEventArgs()
			: base() {
			keywordsCount = this;
		}
		public override string getName {
			get { return @"FSUIPC Member"; }
		}
	}
}
