using System.Runtime.CompilerServices;

namespace App.Codec
{
    internal partial class BufferCodec : IBufferCodec
    {
        /// <summary>
        /// Every member of this partial class follows one pattern. It fetches a delegate from the
        /// shared table in Module1 by an integer key, casts it to the delegate type for that
        /// operation, and invokes it with this instance first. Keys run one per method, from 4193
        /// here up to 4281, and GetSequence is the only member that takes none. Changing a key, or
        /// the order of arguments, routes the call to a different table entry. The members are
        /// virtual, so a subclass can override one and answer without going to the table.
        /// </summary>
        public virtual bool ExchangeBuffers(ref byte[] nm, ref byte[] on)
        {
            // The try block is paired with catch { throw; }, which rethrows the same exception
            // with its stack trace intact. Callers therefore see exactly what the dispatched
            // operation or the lookup threw, and nothing is swallowed or wrapped.
            try
            {
                // The cast needs the table entry to be exactly an ExchangeBuffersDelegate. A
                // different delegate type throws InvalidCastException, and a null entry throws
                // NullReferenceException at Invoke. Both arrays are passed by ref, so the callee
                // may replace either reference, not just change its contents. Callers must read nm
                // and on again after the call.
                return (((ExchangeBuffersDelegate)Module1.Invoke.Invoke(4193)).Invoke(this, ref nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool ExchangeBufferPair(ref byte[] nm, ref byte[] on)
        {
            try
            {
                // This has the same signature as ExchangeBuffers but uses a separate key. The two
                // must not share a table entry or swap keys, even though the delegate shapes are
                // alike.
                return (((ExchangeBufferPairDelegate)Module1.Invoke.Invoke(4194)).Invoke(this, ref nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool SetFourByteFlags(byte nm, byte on, byte or, byte pd)
        {
            try
            {
                // The four bytes reach the delegate in declared order (nm, on, or, pd). Reordering
                // parameters here without changing the table entry would silently change what the
                // operation receives.
                return (((SetFourByteFlagsDelegate)Module1.Invoke.Invoke(4195)).Invoke(this, nm, on, or, pd));
            }
            catch { throw; }
        }
        public virtual bool SetFlagsWithToggle(byte nm, bool on, byte or, byte pd, byte pi, byte ra)
        {
            try
            {
                // The bool sits second, between byte arguments. The delegate signature must keep
                // that position, or the cast at this line fails.
                return (((SetFlagsWithToggleDelegate)Module1.Invoke.Invoke(4196)).Invoke(this, nm, on, or, pd, pi, ra));
            }
            catch { throw; }
        }
        public virtual bool SetExtendedFlags(byte nm, bool on, byte or, byte pd, byte pi, byte ra, byte rt, byte st)
        {
            try
            {
                // This is the eight-argument form of the flag setters. As with the others, the
                // order of arguments is the whole contract with the table entry.
                return (((SetExtendedFlagsDelegate)Module1.Invoke.Invoke(4197)).Invoke(this, nm, on, or, pd, pi, ra, rt, st));
            }
            catch { throw; }
        }
        public virtual bool CompareBytePair(byte nm, byte on)
        {
            try
            {
                return (((CompareBytePairDelegate)Module1.Invoke.Invoke(4198)).Invoke(this, nm, on));
            }
            catch { throw; }
        }
        public virtual bool CompareByteTriple(byte nm, byte on, byte or)
        {
            try
            {
                return (((CompareByteTripleDelegate)Module1.Invoke.Invoke(4199)).Invoke(this, nm, on, or));
            }
            catch { throw; }
        }
        public virtual bool MatchBytePair(byte nm, byte on)
        {
            try
            {
                return (((MatchBytePairDelegate)Module1.Invoke.Invoke(4200)).Invoke(this, nm, on));
            }
            catch { throw; }
        }
        public virtual bool MatchByteTriple(byte nm, byte on, byte or)
        {
            try
            {
                return (((MatchByteTripleDelegate)Module1.Invoke.Invoke(4201)).Invoke(this, nm, on, or));
            }
            catch { throw; }
        }
        public virtual bool ReadByteWithOutput(byte nm, ref byte on)
        {
            try
            {
                // The caller's byte is passed by ref. Whether it is written on a false return
                // depends on the dispatched operation, so callers should trust it only when the
                // result is true.
                return (((GetByteWithRefDelegate)Module1.Invoke.Invoke(4202)).Invoke(this, nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool CheckByte(byte nm)
        {
            try
            {
                return (((CheckByteDelegate)Module1.Invoke.Invoke(4203)).Invoke(this, nm));
            }
            catch { throw; }
        }
        public virtual bool ReadIntByByte(byte nm, ref int on)
        {
            try
            {
                // The int is passed by ref. The value the caller holds before the call reaches the
                // callee and may be kept or overwritten.
                return (((GetIntRefDelegate)Module1.Invoke.Invoke(4204)).Invoke(this, nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool FillIntArray(ref int[] nm)
        {
            try
            {
                // The array reference is passed by ref. The callee may allocate a new array or set
                // nm to null, so callers should not keep an alias to the old array.
                return (((FillIntArrayDelegate)Module1.Invoke.Invoke(4205)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ReadIntArray(ref int[] nm)
        {
            try
            {
                return (((GetIntArrayBDelegate)Module1.Invoke.Invoke(4206)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ResetIntArray(ref int[] nm)
        {
            try
            {
                return (((GetIntArrayCDelegate)Module1.Invoke.Invoke(4207)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ValidateIntArray(ref int[] nm)
        {
            try
            {
                return (((GetIntArrayDDelegate)Module1.Invoke.Invoke(4208)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ScanIntArray(ref int[] nm)
        {
            try
            {
                return (((GetIntArrayEDelegate)Module1.Invoke.Invoke(4209)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ReadByteTriple(byte nm, ref byte on, ref byte or, ref byte pd)
        {
            try
            {
                // The first byte goes in by value and the next three come back by ref. All three
                // ref slots stay the caller's variables for the whole call.
                return (((GetBytesThreeRefDelegate)Module1.Invoke.Invoke(4210)).Invoke(this, nm, ref on, ref or, ref pd));
            }
            catch { throw; }
        }
        public virtual bool ReadBytePairOut(byte nm, ref byte on, ref byte or)
        {
            try
            {
                return (((GetBytesTwoRefDelegate)Module1.Invoke.Invoke(4211)).Invoke(this, nm, ref on, ref or));
            }
            catch { throw; }
        }
        public virtual bool ReadBytePairAlt(byte nm, ref byte on, ref byte or)
        {
            try
            {
                return (((GetBytesTwoRefBDelegate)Module1.Invoke.Invoke(4212)).Invoke(this, nm, ref on, ref or));
            }
            catch { throw; }
        }
        public virtual bool CheckSingleByte(byte nm)
        {
            try
            {
                return (((CheckSingleByteDelegate)Module1.Invoke.Invoke(4213)).Invoke(this, nm));
            }
            catch { throw; }
        }
        public virtual bool CompareTwoBytes(byte nm, byte on)
        {
            try
            {
                return (((CompareTwoBytesDelegate)Module1.Invoke.Invoke(4214)).Invoke(this, nm, on));
            }
            catch { throw; }
        }
        public virtual bool ReadSingleByteRef(ref byte nm)
        {
            try
            {
                return (((GetByteRefOnlyDelegate)Module1.Invoke.Invoke(4215)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ReadByteRefPair(ref byte nm, ref byte on)
        {
            try
            {
                return (((GetTwoByteRefDelegate)Module1.Invoke.Invoke(4216)).Invoke(this, ref nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool TestBytePair(byte nm, byte on)
        {
            try
            {
                // The delegate type name does not match the method name. Its key is 4217, and that
                // key alone decides which operation runs.
                return (((SetTwoBytesFiveDelegate)Module1.Invoke.Invoke(4217)).Invoke(this, nm, on));
            }
            catch { throw; }
        }
        public virtual bool TestBytePairInt(byte nm, byte on, int or)
        {
            try
            {
                // An int third argument follows two bytes. This overload is dispatched through key
                // 4218, separately from TestBytePair.
                return (((SetBytesIntDelegate)Module1.Invoke.Invoke(4218)).Invoke(this, nm, on, or));
            }
            catch { throw; }
        }
        public virtual bool ReadByteRefPairOut(ref byte nm, ref byte on)
        {
            try
            {
                return (((GetTwoByteRefsDelegate)Module1.Invoke.Invoke(4219)).Invoke(this, ref nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool ReadByteRefPairIntOut(ref byte nm, ref byte on, ref int or)
        {
            try
            {
                // Two bytes and an int are all passed by ref. Any of them may be updated by the
                // callee.
                return (((GetTwoByteRefIntDelegate)Module1.Invoke.Invoke(4220)).Invoke(this, ref nm, ref on, ref or));
            }
            catch { throw; }
        }
        public virtual bool ReadUnsignedRef(ref uint nm)
        {
            try
            {
                // An unsigned value is passed by ref, and the full uint range can travel both
                // ways.
                return (((GetUintRefDelegate)Module1.Invoke.Invoke(4221)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ReadIntArrayRef(ref int[] nm)
        {
            try
            {
                return (((GetIntArrayFDelegate)Module1.Invoke.Invoke(4222)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ReadByteArrayRef(ref byte[] nm)
        {
            try
            {
                return (((GetByteArrayRefDelegate)Module1.Invoke.Invoke(4223)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ReadByteArrayRefAlt(ref byte[] nm)
        {
            try
            {
                return (((GetByteArrayRefBDelegate)Module1.Invoke.Invoke(4224)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ReadByteValue(byte nm)
        {
            try
            {
                return (((ReadByteValueDelegate)Module1.Invoke.Invoke(4225)).Invoke(this, nm));
            }
            catch { throw; }
        }
        public virtual bool ReadNoArgs()
        {
            try
            {
                // This takes no arguments besides this instance. The result depends only on the
                // state the dispatched operation reads.
                return (((IsActiveDelegate)Module1.Invoke.Invoke(4226)).Invoke(this));
            }
            catch { throw; }
        }
        public virtual bool ReadBoolByRef(byte nm, ref bool on)
        {
            try
            {
                return (((GetBoolByteDelegate)Module1.Invoke.Invoke(4227)).Invoke(this, nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool ReadBoolByByte(byte nm)
        {
            try
            {
                return (((ReadBoolByByteDelegate)Module1.Invoke.Invoke(4228)).Invoke(this, nm));
            }
            catch { throw; }
        }
        public virtual int ComputeIntFromByte(byte nm)
        {
            try
            {
                // This returns an int rather than a success flag. Callers cannot tell failure from
                // a valid result unless the operation reports failure through an exception.
                return (((ComputeIntFromByteDelegate)Module1.Invoke.Invoke(4229)).Invoke(this, nm));
            }
            catch { throw; }
        }
        public virtual bool TestByteBool(byte nm, bool on)
        {
            try
            {
                return (((SetByteBoolValueDelegate)Module1.Invoke.Invoke(4230)).Invoke(this, nm, on));
            }
            catch { throw; }
        }
        public virtual bool ReadFlagNoArgs()
        {
            try
            {
                return (((IsOpenDelegate)Module1.Invoke.Invoke(4231)).Invoke(this));
            }
            catch { throw; }
        }
        public virtual bool CheckNoArgs()
        {
            try
            {
                return (((CheckNoArgsDelegate)Module1.Invoke.Invoke(4232)).Invoke(this));
            }
            catch { throw; }
        }
        public virtual bool ValidateNoArgs()
        {
            try
            {
                return (((IsReadyDelegate)Module1.Invoke.Invoke(4233)).Invoke(this));
            }
            catch { throw; }
        }
        public virtual bool ExchangeByteArrayPair(ref byte[] nm, ref byte[] on)
        {
            try
            {
                // This is the first of several byte-array pair and triple exchanges. Each has its
                // own key, from 4234 to 4237, and they are not interchangeable even where their
                // signatures match.
                return (((ExchangeByteArrayPairDelegate)Module1.Invoke.Invoke(4234)).Invoke(this, ref nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool ExchangeByteArrayTriple(ref byte[] nm, ref byte[] on, ref byte[] or)
        {
            try
            {
                return (((ExchangeByteArrayTripleDelegate)Module1.Invoke.Invoke(4235)).Invoke(this, ref nm, ref on, ref or));
            }
            catch { throw; }
        }
        public virtual bool ExchangeByteArrayPairAlt(ref byte[] nm, ref byte[] on)
        {
            try
            {
                return (((ExchangeByteArrayPairAltDelegate)Module1.Invoke.Invoke(4236)).Invoke(this, ref nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool ExchangeByteArrayTripleAlt(ref byte[] nm, ref byte[] on, ref byte[] or)
        {
            try
            {
                return (((ExchangeByteArrayTripleAltDelegate)Module1.Invoke.Invoke(4237)).Invoke(this, ref nm, ref on, ref or));
            }
            catch { throw; }
        }
        public virtual bool ProcessBoolArrayQuad(ref bool[] nm, ref byte[] on, ref byte[] or, ref byte[] pd)
        {
            try
            {
                // A bool array is followed by three byte arrays, all passed by ref. The callee may
                // replace any of the four references.
                return (((GetBoolArrayFourDelegate)Module1.Invoke.Invoke(4238)).Invoke(this, ref nm, ref on, ref or, ref pd));
            }
            catch { throw; }
        }
        public virtual bool ProcessBoolArrayQuint(ref bool[] nm, ref byte[] on, ref byte[] or, ref byte[] pd, ref byte[] pi)
        {
            try
            {
                // This five-array form differs from ProcessBoolArrayQuad by the extra pi array and
                // uses key 4239.
                return (((GetBoolArrayFiveDelegate)Module1.Invoke.Invoke(4239)).Invoke(this, ref nm, ref on, ref or, ref pd, ref pi));
            }
            catch { throw; }
        }
        public virtual bool ProcessBoolArrayQuadAlt(ref bool[] nm, ref byte[] on, ref byte[] or, ref byte[] pd)
        {
            try
            {
                return (((GetBoolArrayFourBDelegate)Module1.Invoke.Invoke(4240)).Invoke(this, ref nm, ref on, ref or, ref pd));
            }
            catch { throw; }
        }
        public virtual bool ProcessBoolArrayQuintAlt(ref bool[] nm, ref byte[] on, ref byte[] or, ref byte[] pd, ref byte[] pi)
        {
            try
            {
                return (((GetBoolArrayFiveBDelegate)Module1.Invoke.Invoke(4241)).Invoke(this, ref nm, ref on, ref or, ref pd, ref pi));
            }
            catch { throw; }
        }
        public virtual bool ProcessBufferSet(ref byte[] nm, ref byte[] on, ref byte[] or, ref byte[] pd, ref byte[] pi, ref byte[] ra, ref byte[] rt, ref byte[] st, ref byte[] vs, ref byte[] acc, ref byte[] add, ref byte[] alt, ref byte[] and, ref byte[] arg, ref byte[] arm, ref byte[] cdu)
        {
            try
            {
                // Sixteen byte arrays are passed by ref in declared order. The delegate must list
                // them in the same order, or buffers land in the wrong slots with no error.
                return (((GetSixteenArraysDelegate)Module1.Invoke.Invoke(4242)).Invoke(this, ref nm, ref on, ref or, ref pd, ref pi, ref ra, ref rt, ref st, ref vs, ref acc, ref add, ref alt, ref and, ref arg, ref arm, ref cdu));
            }
            catch { throw; }
        }
        public virtual bool ProcessBufferSetAlt(ref byte[] nm, ref byte[] on, ref byte[] or, ref byte[] pd, ref byte[] pi, ref byte[] ra, ref byte[] rt, ref byte[] st, ref byte[] vs, ref byte[] acc, ref byte[] add, ref byte[] alt, ref byte[] and, ref byte[] arg, ref byte[] arm, ref byte[] cdu)
        {
            try
            {
                // This passes the same sixteen ref arrays as ProcessBufferSet through a different
                // delegate type and key, 4243. The cast at this line requires that exact delegate
                // type.
                return (((GetSeventeenArraysDelegate)Module1.Invoke.Invoke(4243)).Invoke(this, ref nm, ref on, ref or, ref pd, ref pi, ref ra, ref rt, ref st, ref vs, ref acc, ref add, ref alt, ref and, ref arg, ref arm, ref cdu));
            }
            catch { throw; }
        }
        public virtual bool ReadByteIntRef(byte nm, ref int on)
        {
            try
            {
                return (((GetByteIntRefDelegate)Module1.Invoke.Invoke(4244)).Invoke(this, nm, ref on));
            }
            catch { throw; }
        }
        public virtual int GetCounterValue()
        {
            try
            {
                // This returns the raw int from the dispatched operation, with no range checking
                // here.
                return (((GetCounterValueDelegate)Module1.Invoke.Invoke(4245)).Invoke(this));
            }
            catch { throw; }
        }
        public virtual bool CheckIntArray(ref int[] nm)
        {
            try
            {
                return (((CheckIntArrayDelegate)Module1.Invoke.Invoke(4246)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ReadByteRefAlt(byte nm, ref byte on)
        {
            try
            {
                return (((GetByteRefCDelegate)Module1.Invoke.Invoke(4247)).Invoke(this, nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool ReadUnsignedRefAlt(ref uint nm)
        {
            try
            {
                return (((GetUintRefBDelegate)Module1.Invoke.Invoke(4248)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool TestUnsigned(uint nm)
        {
            try
            {
                return (((SetUintDelegate)Module1.Invoke.Invoke(4249)).Invoke(this, nm));
            }
            catch { throw; }
        }
        public virtual bool SetByteValue(byte nm, byte on)
        {
            try
            {
                // The two SetByteValue overloads differ only by the type of the second argument.
                // C# picks one at compile time: a byte argument calls key 4250 and an int argument
                // calls key 4251. Changing an argument's type at a call site therefore changes
                // which operation runs.
                return (((SetTwoBytesSixDelegate)Module1.Invoke.Invoke(4250)).Invoke(this, nm, on));
            }
            catch { throw; }
        }
        public virtual bool SetByteValue(byte nm, int on)
        {
            try
            {
                // An int literal or variable binds here rather than to the byte overload, even
                // when its value fits in a byte.
                return (((SetByteIntDelegate)Module1.Invoke.Invoke(4251)).Invoke(this, nm, on));
            }
            catch { throw; }
        }
        public virtual bool ProcessBoolArray(ref bool[] nm)
        {
            try
            {
                // The bool-array operations from here to ProcessBoolArraySixth each use their own
                // key, 4252 to 4257. Their identical signatures mean a wrong key would still pass
                // the cast and run the wrong operation.
                return (((GetBoolArrayBDelegate)Module1.Invoke.Invoke(4252)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ProcessBoolArrayAlt(ref bool[] nm)
        {
            try
            {
                return (((GetBoolArrayCDelegate)Module1.Invoke.Invoke(4253)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ProcessBoolArrayThird(ref bool[] nm)
        {
            try
            {
                return (((GetBoolArrayDDelegate)Module1.Invoke.Invoke(4254)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ProcessBoolArrayFourth(ref bool[] nm)
        {
            try
            {
                return (((GetBoolArrayEDelegate)Module1.Invoke.Invoke(4255)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ProcessBoolArrayFifth(ref bool[] nm)
        {
            try
            {
                return (((GetBoolArrayFDelegate)Module1.Invoke.Invoke(4256)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ProcessBoolArraySixth(ref bool[] nm)
        {
            try
            {
                return (((GetBoolArrayGDelegate)Module1.Invoke.Invoke(4257)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ExchangeByteArrayPairBis(ref byte[] nm, ref byte[] on)
        {
            try
            {
                return (((ExchangeByteArrayPairBisDelegate)Module1.Invoke.Invoke(4258)).Invoke(this, ref nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool MixByteAndIntArrays(ref byte[] nm, ref int[] on)
        {
            try
            {
                // The byte array and the int array are both passed by ref, and either may be
                // reassigned.
                return (((MixByteAndIntArraysDelegate)Module1.Invoke.Invoke(4259)).Invoke(this, ref nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool ReadByteRefFlag(byte nm, ref byte on)
        {
            try
            {
                return (((ReadByteRefFlagDelegate)Module1.Invoke.Invoke(4260)).Invoke(this, nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool ReadByteFlag(byte nm)
        {
            try
            {
                return (((ReadByteFlagDelegate)Module1.Invoke.Invoke(4261)).Invoke(this, nm));
            }
            catch { throw; }
        }
        public virtual bool TestBytePairBis(byte nm, byte on)
        {
            try
            {
                return (((TestBytePairBisDelegate)Module1.Invoke.Invoke(4262)).Invoke(this, nm, on));
            }
            catch { throw; }
        }
        public virtual bool CheckByteBis(byte nm)
        {
            try
            {
                return (((CheckByteBisDelegate)Module1.Invoke.Invoke(4263)).Invoke(this, nm));
            }
            catch { throw; }
        }
        public virtual bool CheckNoArgsBis()
        {
            try
            {
                return (((CheckNoArgsBisDelegate)Module1.Invoke.Invoke(4264)).Invoke(this));
            }
            catch { throw; }
        }
        public virtual bool ReadStringByte(byte nm, string on)
        {
            try
            {
                // The string goes in by value. The callee cannot hand back a different string
                // reference, unlike ReadStringRef.
                return (((ReadStringByteDelegate)Module1.Invoke.Invoke(4265)).Invoke(this, nm, on));
            }
            catch { throw; }
        }
        public virtual bool ProcessByteQuad(byte nm, byte on, byte or, byte pd)
        {
            try
            {
                return (((ProcessByteQuadDelegate)Module1.Invoke.Invoke(4266)).Invoke(this, nm, on, or, pd));
            }
            catch { throw; }
        }
        public virtual bool ReadByteRefOut(byte nm, ref byte on)
        {
            try
            {
                return (((GetByteRefBDelegate)Module1.Invoke.Invoke(4267)).Invoke(this, nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool ReadStringRef(byte nm, ref string on)
        {
            try
            {
                // The string is passed by ref, so the callee may assign a new string or null to
                // the caller's variable.
                return (((GetStringRefDelegate)Module1.Invoke.Invoke(4268)).Invoke(this, nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool ProcessByteQuadRef(byte nm, byte on, ref byte or, ref byte pd)
        {
            try
            {
                // The first two bytes are inputs and the last two are passed by ref for the callee
                // to set.
                return (((GetTwoBytesRefsDelegate)Module1.Invoke.Invoke(4269)).Invoke(this, nm, on, ref or, ref pd));
            }
            catch { throw; }
        }
        public virtual bool ReadIntRef(ref int nm)
        {
            try
            {
                return (((GetIntRefBDelegate)Module1.Invoke.Invoke(4270)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ProcessBoolArraySeventh(ref bool[] nm)
        {
            try
            {
                return (((GetBoolArrayDelegate)Module1.Invoke.Invoke(4271)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
        public virtual bool ReadStringRefAlt(byte nm, ref string on)
        {
            try
            {
                return (((GetStringByteRefDelegate)Module1.Invoke.Invoke(4272)).Invoke(this, nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool ReadStringByteAlt(byte nm, string on)
        {
            try
            {
                return (((ReadStringByteAltDelegate)Module1.Invoke.Invoke(4273)).Invoke(this, nm, on));
            }
            catch { throw; }
        }
        public virtual bool ProcessByteArrayPairRef(byte nm, ref byte[] on, ref byte[] or)
        {
            try
            {
                return (((ProcessByteArrayPairRefDelegate)Module1.Invoke.Invoke(4274)).Invoke(this, nm, ref on, ref or));
            }
            catch { throw; }
        }
        public virtual bool ProcessByteArrayQuad(byte nm, byte on, byte[] or, byte[] pd)
        {
            try
            {
                // The two arrays go in by value. The callee may change their elements but cannot
                // replace the caller's references.
                return (((ProcessByteArrayQuadDelegate)Module1.Invoke.Invoke(4275)).Invoke(this, nm, on, or, pd));
            }
            catch { throw; }
        }
        public virtual bool ReadByteIntRefAlt(byte nm, ref int on)
        {
            try
            {
                return (((ReadByteIntRefAltDelegate)Module1.Invoke.Invoke(4276)).Invoke(this, nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool TestByteUnsigned(byte nm, uint on)
        {
            try
            {
                return (((TestByteUnsignedDelegate)Module1.Invoke.Invoke(4277)).Invoke(this, nm, on));
            }
            catch { throw; }
        }
        public virtual bool ReadByteArrayRefOut(byte nm, ref byte[] on)
        {
            try
            {
                // The byte selects the operation's target. The array is passed by ref and may be
                // replaced.
                return (((ReadByteArrayRefOutDelegate)Module1.Invoke.Invoke(4278)).Invoke(this, nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool ReadIntArrayByteRef(byte nm, ref int[] on)
        {
            try
            {
                return (((ReadIntArrayByteRefDelegate)Module1.Invoke.Invoke(4279)).Invoke(this, nm, ref on));
            }
            catch { throw; }
        }

        /// <summary>
        /// NoInlining keeps this as a real call that the JIT does not fold into callers. This is
        /// the only member that reads a field directly instead of going through the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int GetSequence()
        {
            // The value comes straight from heartbeatInterval, with no dispatch, so it never
            // throws from the table lookup.
            return heartbeatInterval;
        }

        public virtual bool ExchangeByteArrayPairFinal(ref byte[] nm, ref byte[] on)
        {
            try
            {
                // Dispatch resumes here with key 4280 after GetSequence, continuing the numbering
                // from ReadIntArrayByteRef at 4279.
                return (((ExchangeByteArrayPairFinalDelegate)Module1.Invoke.Invoke(4280)).Invoke(this, ref nm, ref on));
            }
            catch { throw; }
        }
        public virtual bool ReadByteArrayFinal(ref byte[] nm)
        {
            try
            {
                // This is the last key used in this file, 4281. A new operation added after it
                // would need a table entry under its own key.
                return (((ReadByteArrayFinalDelegate)Module1.Invoke.Invoke(4281)).Invoke(this, ref nm));
            }
            catch { throw; }
        }
    }
}
