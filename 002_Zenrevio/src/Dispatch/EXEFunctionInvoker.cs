/*
 * Defines four RemoteCallBase subclasses whose members do no work of their own. Each BridgeCallA
 * and BridgeCallB method asks Module1.Invoke.Invoke for the delegate registered under a fixed
 * integer id and casts it to a delegate type matching its own signature. It then calls that
 * delegate with this followed by its own arguments and returns whatever comes back. Every
 * constructor's only step stores the new instance in the inherited _wwSXxeCBmd3CQVA6lP3pk4gKHWX
 * field. The name, label and title overrides instead return a string that Module1 resolves from a
 * numeric key.
 */
using System.Runtime.CompilerServices;

namespace Dispatch
{
    internal partial class BridgeCallA : RemoteCallBase
    {
        /// <summary>
        /// NoInlining keeps this constructor a separate call; besides the base constructor, its one
        /// step is assigning the instance to the inherited field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BridgeCallA()
        {
            _wwSXxeCBmd3CQVA6lP3pk4gKHWX = this;
        }

        /// <summary>
        /// Id 1627 must map to an ExecuteCall delegate; anything else makes the cast throw
        /// InvalidCastException, which reaches the caller.
        /// </summary>
        public override void Execute()
        {
            // The bare throw rethrows the original exception with its stack trace intact, so
            // callers see exactly what the delegate raised.
            try
            {
                ((ExecuteCall)Module1.Invoke.Invoke(1627))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Ids run consecutively from 1627 for Execute to 1640 for CanDoAt in declaration order.
        /// Changing one routes the call to a different delegate, whose cast may then fail.
        /// </summary>
        internal void Dispatch(int o)
        {
            try
            {
                ((DispatchCall)Module1.Invoke.Invoke(1628))(this, o);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The nullable q is forwarded as given, so a null reaches the delegate rather than being
        /// replaced here.
        /// </summary>
        public void Apply(int o, bool p, _SareBOj2MzILh0uJVQLosTuWTAW? q)
        {
            try
            {
                ((ApplyCall)Module1.Invoke.Invoke(1629))(this, o, p, q);
            }
            catch
            {
                throw;
            }
        }

        public void Toggle(int o, bool p)
        {
            try
            {
                ((ToggleCall)Module1.Invoke.Invoke(1630))(this, o, p);
            }
            catch
            {
                throw;
            }
        }

        public LookupResult Lookup(int o)
        {
            try
            {
                return ((LookupCall)Module1.Invoke.Invoke(1631))(this, o);
            }
            catch
            {
                throw;
            }
        }

        public bool IsEnabled(int o)
        {
            try
            {
                return ((IsEnabledCall)Module1.Invoke.Invoke(1632))(this, o);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The text is resolved through Module1.bgd on every call; the class keeps no copy of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public override string DisplayName()
        {
            return Module1.bgd<string>(3687189680u);
        }

        /// <summary>
        /// A null result from the delegate comes back to the caller as null; the wrapper supplies
        /// no default.
        /// </summary>
        public double? ReadValue(int o)
        {
            try
            {
                return ((ReadValueCall)Module1.Invoke.Invoke(1633))(this, o);
            }
            catch
            {
                throw;
            }
        }

        public double? ReadValueAt(int o)
        {
            try
            {
                return ((ReadValueAtCall)Module1.Invoke.Invoke(1634))(this, o);
            }
            catch
            {
                throw;
            }
        }

        public double? ReadScaled(int o)
        {
            try
            {
                return ((ReadScaledCall)Module1.Invoke.Invoke(1635))(this, o);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The wrapper returns the same array reference the delegate returns, so its length and
        /// contents are decided there.
        /// </summary>
        public bool[] ReadFlags()
        {
            try
            {
                return ((ReadFlagsCall)Module1.Invoke.Invoke(1636))(this);
            }
            catch
            {
                throw;
            }
        }

        public double? ReadRatio(int o)
        {
            try
            {
                return ((ReadRatioCall)Module1.Invoke.Invoke(1637))(this, o);
            }
            catch
            {
                throw;
            }
        }

        public bool HasFlag(int o)
        {
            try
            {
                return ((HasFlagCall)Module1.Invoke.Invoke(1638))(this, o);
            }
            catch
            {
                throw;
            }
        }

        internal bool CanDo(int o)
        {
            try
            {
                return ((CanDoCall)Module1.Invoke.Invoke(1639))(this, o);
            }
            catch
            {
                throw;
            }
        }

        internal bool CanDoAt(int o)
        {
            try
            {
                return ((CanDoAtCall)Module1.Invoke.Invoke(1640))(this, o);
            }
            catch
            {
                throw;
            }
        }
    }
    internal partial class BridgeCallB : RemoteCallBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BridgeCallB()
        {
            _wwSXxeCBmd3CQVA6lP3pk4gKHWX = this;
        }

        /// <summary>
        /// The name is resolved through Module1.bgc rather than the bgd resolver used by
        /// BridgeCallA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public override string DisplayName()
        {
            return Module1.bgc<string>(573323988u);
        }

        /// <summary>
        /// BridgeCallB uses its own id range, 3092 for Execute and 3093 and 3094 for the two
        /// property getters.
        /// </summary>
        public override void Execute()
        {
            try
            {
                ((ExecuteCallB)Module1.Invoke.Invoke(3092))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each read of IsReady or IsActive calls its delegate again; nothing is cached between
        /// reads.
        /// </summary>
        public bool IsReady
        {
            get
            {
                try
                {
                    return ((ReadReadyCall)Module1.Invoke.Invoke(3093))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public bool IsActive
        {
            get
            {
                try
                {
                    return ((ReadActiveCall)Module1.Invoke.Invoke(3094))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
    }
    /// <summary>
    /// Makes no delegate calls. Besides storing itself in the base field, it only overrides
    /// GetLabel, resolved through Module1.bga.
    /// </summary>
    public class LabelProvider : RemoteCallBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LabelProvider()
        {
            _wwSXxeCBmd3CQVA6lP3pk4gKHWX = this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public override string GetLabel()
        {
            return Module1.bga<string>(2524420085u);
        }
    }
    /// <summary>
    /// Same shape as LabelProvider, with GetTitle resolved through Module1.bgb; declaring the
    /// constructor after the override does not change when the field assignment runs.
    /// </summary>
    internal class TitleProvider : RemoteCallBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public override string GetTitle()
        {
            return Module1.bgb<string>(2804919435u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TitleProvider()
        {
            _wwSXxeCBmd3CQVA6lP3pk4gKHWX = this;
        }
    }
}
