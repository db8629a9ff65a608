/*
 * Models the N1 SET selector switch and its rotary knob on the main panel. Selector changes and
 * knob rotations are forwarded to delegates resolved from Module1.Invoke. The N1 values are
 * exposed through Values, and HasValues reports whether that array is non-null.
 */
using System.Runtime.CompilerServices;
using ObdeTro;
namespace AircraftSystems
{
	internal class N1Setting
	{
		private IRecordSource _selectorSwitch;
		private float[] _values;
		public bool HasValues
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _values != null;
			}
		}
		/// <summary>
		/// Returns the array itself, not a copy, so a caller that changes its elements changes this
		/// object's values.
		/// </summary>
		public float[] Values
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _values;
			}
		}
		private delegate void N1SelectionSetter(N1Setting p0, int p1, int p2);
		private delegate void RotaryValueSetter(N1Setting p0, int p1);
		public N1Setting()
		{
			// The selector has four positions: AUTO, 1, 2 and Both.
			_selectorSwitch = new SwitchControl("N1 SET", EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.S_MIP_N1_SET), ControlGroup.MainPanel, new SwitchControl.SwitchValueSource(OnN1SelectionChanged), "AUTO", "1", "2", "Both");
			new BaroEncoder("N1 SET Rotary", EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.E_MIP_N1_SET), ControlGroup.MainPanel, EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.S_MIP_N1_SET_VALUE), new BaroEncoder.RotationHandler(OnRotaryValueChanged), false);
		}
		private void OnN1SelectionChanged(int value, int previous)
		{
			try
			{
				((N1SelectionSetter)Module1.Invoke.Invoke(810))(this, value, previous);
			}
			catch
			{
				throw;
			}
		}
		private void OnRotaryValueChanged(int value)
		{
			try
			{
				((RotaryValueSetter)Module1.Invoke.Invoke(811))(this, value);
			}
			catch
			{
				throw;
			}
		}
	}
}
