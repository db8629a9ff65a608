/*
 * Holds two N1 targets that a four-position selector and a knob adjust by hand. Leaving position 0
 * copies the FMS N1 values into a new array, so knob edits never write back into fmsN1. Returning
 * to 0 replaces them with BitmapAttribute.parentVersion.
 */
using System.Collections.Generic;

namespace ZenreVio
{
	internal sealed class VectorDesigner
	{
		private CyvoTor.ISwitch selector;

		private float[] n1Values;

		public float[] DetachPciture => n1Values;

		/// <summary>True while the N1 set selector is off AUTO (position 0): the N1 targets are set by hand.</summary>
		public bool FormatContext => selector.getState() != 0;

		public VectorDesigner()
		{
			selector = new CyvoTor.Switch(NetworkConverter.AttachTemplate(156914),
				StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)430),
				BeldaLor.Domain.MIP, OnSelectorChanged,
				new[]
				{
					NetworkConverter.AttachTemplate(156844), NetworkConverter.AttachTemplate(20408),
					NetworkConverter.AttachTemplate(20414), NetworkConverter.AttachTemplate(156927)
				});
			new CyvoTor.IOEncoder(NetworkConverter.AttachTemplate(156936),
				StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)429),
				BeldaLor.Domain.MIP, StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)797), OnKnobTurned);
		}

		private void OnSelectorChanged(int oldState, int newState)
		{
			if (oldState == 0 && newState != 0)
			{
				n1Values =
					new List<float>(PathTree.EditClient.navigation.fms.fmsN1).ToArray();
			}
			else if (newState == 0)
			{
				n1Values = BitmapAttribute.parentVersion;
			}
		}

		private void OnKnobTurned(int delta)
		{
			if (n1Values == null)
			{
				return;
			}

			// Each detent moves by 0.1: position 1 changes the first value, 2 the second, and 3
			// both.
			switch (selector.getState())
			{
				case 1:
					n1Values[0] += delta * 0.1f;
					break;
				case 2:
					n1Values[1] += delta * 0.1f;
					break;
				case 3:
					n1Values[0] += delta * 0.1f;
					n1Values[1] += delta * 0.1f;
					break;
			}

			// Both values are clamped to 70–100 after every turn. For example, 99.5 plus 8 detents
			// gives 100.3, which is held at 100.
			if (n1Values[0] < 70f)
			{
				n1Values[0] = 70f;
			}
			else if (n1Values[0] > 100f)
			{
				n1Values[0] = 100f;
			}

			if (n1Values[1] < 70f)
			{
				n1Values[1] = 70f;
			}
			else if (n1Values[1] > 100f)
			{
				n1Values[1] = 100f;
			}
		}
	}
}
