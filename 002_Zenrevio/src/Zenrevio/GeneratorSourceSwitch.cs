// The half of GeneratorSourceSwitch that is in no source file: written from its callers and its
// comments (state 0 feeds the bus from neither source, 1 from the generator, 2 from the APU
// generator; the switches' positions are "Center", "Off", "On").
using System.Runtime.CompilerServices;

namespace ZenreVio {
	internal partial class GeneratorSourceSwitch {
		/// <summary>GEN to On puts the generator on the bus; GEN to Off takes it off again.</summary>
		private void OnGeneratorStatus(int oldState, int newState) {
			if (newState == 2) {
				this.SetState(1);
			} else if (newState == 1 && this.state == 1) {
				this.SetState(0);
			}
		}

		/// <summary>APU GEN to On puts the APU generator on the bus; APU GEN to Off takes it off again.</summary>
		private void OnApuStatus(int oldState, int newState) {
			if (newState == 2) {
				this.SetState(2);
			} else if (newState == 1 && this.state == 2) {
				this.SetState(0);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetState(int value) {
			this.state = value;
		}
	}
}
