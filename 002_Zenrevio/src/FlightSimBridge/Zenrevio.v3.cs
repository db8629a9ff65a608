/*
 * InvokeProxy turns each of its members into a call through Module1.Invoke. A dispatch number from
 * 1636 to 1650, one per member in declaration order, fetches an object. That object is cast to the
 * matching private delegate and called with this followed by the member's arguments. Every call
 * sits in a try whose catch rethrows unchanged, so exceptions reach the caller as they are. The
 * constructor sets Self, and GetLabel reads its string through Module1.ReadConstant.
 */
using System.Runtime.CompilerServices;

namespace FlightSimBridge
{
    internal partial class InvokeProxy : DispatchBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InvokeProxy()
		{
			Self = this;
		}

		/// <summary>
		/// Dispatch number 1636; the proxy adds no logic beyond the cast and the call.
		/// </summary>
		public override void Execute()
		{
			try
			{
				((InvokeProxy.ExecuteHandler)Module1.Invoke.Invoke(1636))(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The index is forwarded unchecked, because this method does no range validation of its
		/// own.
		/// </summary>
		internal void RunStep(int index)
		{
			try
			{
				((InvokeProxy.RunStepHandler)Module1.Invoke.Invoke(1637))(this, index);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The nullable mode is passed through as is, including null, alongside the index and
		/// value.
		/// </summary>
		public void ApplySetting(int index, bool value, SettingMode? mode)
		{
			try
			{
				((InvokeProxy.ApplySettingHandler)Module1.Invoke.Invoke(1638))(this, index, value, mode);
			}
			catch
			{
				throw;
			}
		}

		public void SetFlag(int index, bool value)
		{
			try
			{
				((InvokeProxy.SetFlagHandler)Module1.Invoke.Invoke(1639))(this, index, value);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The delegate's FailureAlert result is returned without checks.
		/// </summary>
		public FailureAlert GetSegment(int index)
		{
			try
			{
				return ((InvokeProxy.GetSegmentHandler)Module1.Invoke.Invoke(1640))(this, index);
			}
			catch
			{
				throw;
			}
		}

		public bool IsEnabled(int index)
		{
			try
			{
				return ((InvokeProxy.IsEnabledHandler)Module1.Invoke.Invoke(1641))(this, index);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// A null result passes straight through, so callers must handle a missing measurement.
		/// </summary>
		public double? GetMeasurement(int index)
		{
			try
			{
				return ((InvokeProxy.GetMeasurementHandler)Module1.Invoke.Invoke(1642))(this, index);
			}
			catch
			{
				throw;
			}
		}

		public double? GetThreshold(int index)
		{
			try
			{
				return ((InvokeProxy.GetThresholdHandler)Module1.Invoke.Invoke(1643))(this, index);
			}
			catch
			{
				throw;
			}
		}

		public double? GetOffset(int index)
		{
			try
			{
				return ((InvokeProxy.GetOffsetHandler)Module1.Invoke.Invoke(1644))(this, index);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns the delegate's array directly, and no copy is made here.
		/// </summary>
		public bool[] GetStates()
		{
			try
			{
				return ((InvokeProxy.GetStatesHandler)Module1.Invoke.Invoke(1645))(this);
			}
			catch
			{
				throw;
			}
		}

		public double? GetLimit(int index)
		{
			try
			{
				return ((InvokeProxy.GetLimitHandler)Module1.Invoke.Invoke(1646))(this, index);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Unlike the nullable getters around it, this returns a plain double.
		/// </summary>
		public double GetValue(int index)
		{
			try
			{
				return ((InvokeProxy.GetValueHandler)Module1.Invoke.Invoke(1647))(this, index);
			}
			catch
			{
				throw;
			}
		}

		public bool HasFeature(int index)
		{
			try
			{
				return ((InvokeProxy.HasFeatureHandler)Module1.Invoke.Invoke(1648))(this, index);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Internal, like RunStep and CanRemove, so only code in this assembly can call it.
		/// </summary>
		internal bool CanApply(int index)
		{
			try
			{
				return ((InvokeProxy.CanApplyHandler)Module1.Invoke.Invoke(1649))(this, index);
			}
			catch
			{
				throw;
			}
		}

		internal bool CanRemove(int index)
		{
			try
			{
				return ((InvokeProxy.CanRemoveHandler)Module1.Invoke.Invoke(1650))(this, index);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Uses Module1.ReadConstant, where Sequencer, LabelProvider and StatusProxy use
		/// ReadString.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public override string GetLabel()
		{
			return Module1.ReadConstant<string>(165299042U);
		}

		/// <summary>
		/// Each delegate takes the proxy first and then the method's own arguments in order. A
		/// mismatch with the object Module1.Invoke returns makes the cast throw
		/// InvalidCastException.
		/// </summary>
		private delegate void ExecuteHandler(InvokeProxy proxy);

		private delegate void RunStepHandler(InvokeProxy proxy, int index);

		private delegate void ApplySettingHandler(InvokeProxy proxy, int index, bool value, SettingMode? mode);

		private delegate void SetFlagHandler(InvokeProxy proxy, int index, bool value);

		private delegate FailureAlert GetSegmentHandler(InvokeProxy proxy, int index);

		private delegate bool IsEnabledHandler(InvokeProxy proxy, int index);

		private delegate double? GetMeasurementHandler(InvokeProxy proxy, int index);

		private delegate double? GetThresholdHandler(InvokeProxy proxy, int index);

		private delegate double? GetOffsetHandler(InvokeProxy proxy, int index);

		private delegate bool[] GetStatesHandler(InvokeProxy proxy);

		private delegate double? GetLimitHandler(InvokeProxy proxy, int index);

		private delegate double GetValueHandler(InvokeProxy proxy, int index);

		private delegate bool HasFeatureHandler(InvokeProxy proxy, int index);

		private delegate bool CanApplyHandler(InvokeProxy proxy, int index);

		private delegate bool CanRemoveHandler(InvokeProxy proxy, int index);
	}
}
