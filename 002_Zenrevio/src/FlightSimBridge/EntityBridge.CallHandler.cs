using ObdeTro;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FlightSimBridge
{
    internal partial class EntityBridge : IPanelDevice, _Ah4bftyCJG4pd16spBcM5sFRuBAA
    {
        private partial class EntityCallHandler : EntityBridge.EntityChannelBase
        {
            /// <summary>
            /// Each wrapper in this class passes itself as the first delegate argument, so the
            /// resolved implementation works on this instance's state. Each uses its own key, and
            /// keys must not be reused between wrappers.
            /// </summary>
            internal bool TestEntityPair(byte group, byte index)
            {
                try
                {
                    // The key passed to Module1.Invoke picks the implementation, and the delegate
                    // type in the cast must match its signature exactly. A mismatch throws
                    // InvalidCastException here, before any work is done.
                    return ((EntityCallHandler.TestEntityPairHandler)Module1.Invoke(5427))(this, group, index);
                }
                catch
                {
                    // A bare throw rethrows the original exception with its stack trace intact, so
                    // callers see the same failure the implementation raised. Every wrapper below
                    // follows this pattern.
                    throw;
                }
            }

            /// <summary>
            /// This overrides the base channel's send, so payloads sent through an
            /// EntityChannelBase reference for this handler come here.
            /// </summary>
            internal override void SendPayload(byte[] payload)
            {
                try
                {
                    ((EntityCallHandler.SendPayloadHandler)Module1.Invoke(5428))(this, payload);
                }
                catch
                {
                    throw;
                }
            }

            private void ClearPair(byte group, byte index)
            {
                try
                {
                    ((EntityCallHandler.ClearPairHandler)Module1.Invoke(5429))(this, group, index);
                }
                catch
                {
                    throw;
                }
            }

            private void SetLinkState(GlobalEntityEnum source, GlobalEntityEnum target, byte group, byte index, byte value)
            {
                try
                {
                    ((EntityCallHandler.SetLinkStateHandler)Module1.Invoke(5430))(this, source, target, group, index, value);
                }
                catch
                {
                    throw;
                }
            }

            public override void Refresh()
            {
                try
                {
                    ((EntityCallHandler.RefreshHandler)Module1.Invoke(5431))(this);
                }
                catch
                {
                    throw;
                }
            }

            private void RemovePair(byte group, byte index)
            {
                try
                {
                    ((EntityCallHandler.RemovePairHandler)Module1.Invoke(5432))(this, group, index);
                }
                catch
                {
                    throw;
                }
            }

            private void Activate()
            {
                try
                {
                    ((EntityCallHandler.ActivateHandler)Module1.Invoke(5433))(this);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Leaving limit out passes null, not zero, so the implementation can tell "no limit"
            /// apart from a limit of zero.
            /// </summary>
            private void SetRange(byte group, byte index, byte value, byte? limit = default(byte?))
            {
                try
                {
                    ((EntityCallHandler.SetRangeHandler)Module1.Invoke(5434))(this, group, index, value, limit);
                }
                catch
                {
                    throw;
                }
            }

            internal void SetFlag(byte group, byte index, bool value)
            {
                try
                {
                    ((EntityCallHandler.SetFlagHandler)Module1.Invoke(5435))(this, group, index, value);
                }
                catch
                {
                    throw;
                }
            }

            private void Finish()
            {
                try
                {
                    ((EntityCallHandler.FinishHandler)Module1.Invoke(5436))(this);
                }
                catch
                {
                    throw;
                }
            }

            private void SetMode(GlobalEntityEnum entity)
            {
                try
                {
                    ((EntityCallHandler.SetModeHandler)Module1.Invoke(5437))(this, entity);
                }
                catch
                {
                    throw;
                }
            }

            internal void SetPairFlag(byte group, byte index, bool value)
            {
                try
                {
                    ((EntityCallHandler.SetPairFlagHandler)Module1.Invoke(5438))(this, group, index, value);
                }
                catch
                {
                    throw;
                }
            }

            internal void SetEnabled(bool enabled)
            {
                try
                {
                    ((EntityCallHandler.SetEnabledHandler)Module1.Invoke(5439))(this, enabled);
                }
                catch
                {
                    throw;
                }
            }

            internal void SetAllFlags(bool value)
            {
                try
                {
                    ((EntityCallHandler.SetAllFlagsHandler)Module1.Invoke(5440))(this, value);
                }
                catch
                {
                    throw;
                }
            }

            internal void SetTriple(byte group, byte index, byte value)
            {
                try
                {
                    ((EntityCallHandler.SetTripleHandler)Module1.Invoke(5441))(this, group, index, value);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Tick, Update and Refresh override the base channel's cycle methods and are reached
            /// through it.
            /// </summary>
            internal override void Tick()
            {
                try
                {
                    ((EntityCallHandler.TickHandler)Module1.Invoke(5442))(this);
                }
                catch
                {
                    throw;
                }
            }

            private void FlushPairs()
            {
                try
                {
                    ((EntityCallHandler.FlushPairsHandler)Module1.Invoke(5443))(this);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// The result is nullable, so callers must handle null as distinct from a count of
            /// zero.
            /// </summary>
            public int? GetEntityCount(GlobalEntityEnum entity)
            {
                try
                {
                    return ((EntityCallHandler.GetEntityCountHandler)Module1.Invoke(5444))(this, entity);
                }
                catch
                {
                    throw;
                }
            }

            public void SetEntityEnabled(GlobalEntityEnum entity, bool enabled)
            {
                try
                {
                    ((EntityCallHandler.SetEntityEnabledHandler)Module1.Invoke(5445))(this, entity, enabled);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// The returned array comes from the resolved implementation. Its length and layout are
            /// defined there.
            /// </summary>
            private byte[] BuildPayload(EntityState state)
            {
                try
                {
                    return ((EntityCallHandler.BuildPayloadHandler)Module1.Invoke(5446))(this, state);
                }
                catch
                {
                    throw;
                }
            }

            private void SetTierFlag(EntityState state, bool value)
            {
                try
                {
                    ((EntityCallHandler.SetTierFlagHandler)Module1.Invoke(5447))(this, state, value);
                }
                catch
                {
                    throw;
                }
            }

            private void SetTierValue(EntityState state, byte value)
            {
                try
                {
                    ((EntityCallHandler.SetTierValueHandler)Module1.Invoke(5448))(this, state, value);
                }
                catch
                {
                    throw;
                }
            }

            internal void SetEntityFlag(GlobalEntityEnum entity, bool value)
            {
                try
                {
                    ((EntityCallHandler.SetEntityFlagHandler)Module1.Invoke(5449))(this, entity, value);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// The buffer is written in place at the given offset, so the caller must supply an
            /// array with room from that offset.
            /// </summary>
            private void WriteFloat(byte[] buffer, int offset, float value)
            {
                try
                {
                    ((EntityCallHandler.WriteFloatHandler)Module1.Invoke(5450))(this, buffer, offset, value);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Notify defaults to true, so callers that want to change the value without notifying
            /// must pass false explicitly.
            /// </summary>
            internal void SetEntityValue(GlobalEntityEnum entity, double value, bool notify = true)
            {
                try
                {
                    ((EntityCallHandler.SetEntityValueHandler)Module1.Invoke(5451))(this, entity, value, notify);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Both state and notify are required here, unlike SetEntityValue where notify has a
            /// default.
            /// </summary>
            public void SetGlobalEntityState(BeldaLor.GlobalEntityId entityId, bool state, bool notify)
            {
                try
                {
                    ((EntityCallHandler.SetGlobalEntityStateHandler)Module1.Invoke(5452))(this, entityId, state, notify);
                }
                catch
                {
                    throw;
                }
            }

            private void SetEntityTimedValue(GlobalEntityEnum entity, EntityState state, double value)
            {
                try
                {
                    ((EntityCallHandler.SetEntityTimedValueHandler)Module1.Invoke(5453))(this, entity, state, value);
                }
                catch
                {
                    throw;
                }
            }

            internal void SetEntityCount(GlobalEntityEnum entity, int count)
            {
                try
                {
                    ((EntityCallHandler.SetEntityCountHandler)Module1.Invoke(5454))(this, entity, count);
                }
                catch
                {
                    throw;
                }
            }

            private void SetSlotPair(int first, int second, EntityState state)
            {
                try
                {
                    ((EntityCallHandler.SetSlotPairHandler)Module1.Invoke(5455))(this, first, second, state);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// The display mode is passed together with an index and the state to act on. Keep the
            /// argument order in step with SetDisplayModeHandler.
            /// </summary>
            private void SetDisplayMode(RMPDisplayMode mode, int index, EntityState state)
            {
                try
                {
                    ((EntityCallHandler.SetDisplayModeHandler)Module1.Invoke(5456))(this, mode, index, state);
                }
                catch
                {
                    throw;
                }
            }

            internal override void Update()
            {
                try
                {
                    ((EntityCallHandler.UpdateHandler)Module1.Invoke(5457))(this);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// This returns a bool, so a false result lets the caller skip the send without an
            /// exception.
            /// </summary>
            private bool CanSend(EntityQuery query)
            {
                try
                {
                    return ((EntityCallHandler.CanSendHandler)Module1.Invoke(5458))(this, query);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Each delegate below must keep the parameter order and types of the wrapper that
            /// casts to it. The handler is always the first parameter.
            /// </summary>
            private delegate bool TestEntityPairHandler(EntityCallHandler handler, byte group, byte index);

            private delegate void SendPayloadHandler(EntityCallHandler handler, byte[] payload);

            private delegate void ClearPairHandler(EntityCallHandler handler, byte group, byte index);

            private delegate void SetLinkStateHandler(EntityCallHandler handler, GlobalEntityEnum source, GlobalEntityEnum target, byte group, byte index, byte value);

            private delegate void RefreshHandler(EntityCallHandler handler);

            private delegate void RemovePairHandler(EntityCallHandler handler, byte group, byte index);

            private delegate void ActivateHandler(EntityCallHandler handler);

            private delegate void SetRangeHandler(EntityCallHandler handler, byte group, byte index, byte value, byte? limit);

            private delegate void SetFlagHandler(EntityCallHandler handler, byte group, byte index, bool value);

            private delegate void FinishHandler(EntityCallHandler handler);

            private delegate void SetModeHandler(EntityCallHandler handler, GlobalEntityEnum entity);

            private delegate void SetPairFlagHandler(EntityCallHandler handler, byte group, byte index, bool value);

            private delegate void SetEnabledHandler(EntityCallHandler handler, bool enabled);

            private delegate void SetAllFlagsHandler(EntityCallHandler handler, bool value);

            private delegate void SetTripleHandler(EntityCallHandler handler, byte group, byte index, byte value);

            private delegate void TickHandler(EntityCallHandler handler);

            private delegate void FlushPairsHandler(EntityCallHandler handler);

            private delegate int? GetEntityCountHandler(EntityCallHandler handler, GlobalEntityEnum entity);

            private delegate void SetEntityEnabledHandler(EntityCallHandler handler, GlobalEntityEnum entity, bool enabled);

            private delegate byte[] BuildPayloadHandler(EntityCallHandler handler, EntityState state);

            private delegate void SetTierFlagHandler(EntityCallHandler handler, EntityState state, bool value);

            private delegate void SetTierValueHandler(EntityCallHandler handler, EntityState state, byte value);

            private delegate void SetEntityFlagHandler(EntityCallHandler handler, GlobalEntityEnum entity, bool value);

            private delegate void WriteFloatHandler(EntityCallHandler handler, byte[] buffer, int offset, float value);

            private delegate void SetEntityValueHandler(EntityCallHandler handler, GlobalEntityEnum entity, double value, bool notify);

            private delegate void SetGlobalEntityStateHandler(EntityCallHandler handler, BeldaLor.GlobalEntityId entityId, bool state, bool notify);

            private delegate void SetEntityTimedValueHandler(EntityCallHandler handler, GlobalEntityEnum entity, EntityState state, double value);

            private delegate void SetEntityCountHandler(EntityCallHandler handler, GlobalEntityEnum entity, int count);

            private delegate void SetSlotPairHandler(EntityCallHandler handler, int first, int second, EntityState state);

            private delegate void SetDisplayModeHandler(EntityCallHandler handler, RMPDisplayMode mode, int index, EntityState state);

            private delegate void UpdateHandler(EntityCallHandler handler);

            private delegate bool CanSendHandler(EntityCallHandler handler, EntityQuery query);

            /// <summary>
            /// This holds per-item state that the payload, tier and timed-value helpers read and
            /// change. Each instance belongs to one Owner.
            /// </summary>
            private class EntityState
            {
                public _O5VpBkuLvmFPOsL9HnJ5tOkIy7H Owner;

                public byte Tier;

                public byte Priority;

                public byte Channel;

                /// <summary>
                /// Revision starts at 2, not 0, for every new state. Code that creates states
                /// relies on that starting value.
                /// </summary>
                public byte Revision = 2;

                public byte Kind;

                public byte Status;

                /// <summary>
                /// A null min or max means no bound has been set, which is distinct from a bound of
                /// zero.
                /// </summary>
                public int? MinValue;

                public int? MaxValue;

                public int[] Levels;

                public int[] Thresholds;

                /// <summary>
                /// A null here means no pending count, which is distinct from zero pending.
                /// </summary>
                public int? PendingCount;

                public int Sequence;

                private int attempts;

                private bool isActive;

                private bool isLocked;

                private bool isReady;

                /// <summary>
                /// This queue is not created here and stays null until assigned. The timestamps
                /// queue below, by contrast, starts empty.
                /// </summary>
                public Queue<int> PendingSlots;

                public bool IsActive
                {
                    // NoInlining keeps each accessor as its own call, so reads and writes always
                    // go through the property methods.
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        return isActive;
                    }
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    set
                    {
                        isActive = value;
                    }
                }

                public bool IsLocked
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        return isLocked;
                    }
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    set
                    {
                        isLocked = value;
                    }
                }

                private Queue<DateTime> timestamps = new Queue<DateTime>();

                /// <summary>
                /// The table is keyed by three bytes in turn, ending in a byte array. A null result
                /// means no count was resolved.
                /// </summary>
                public int? FindCount(Dictionary<byte, Dictionary<byte, Dictionary<byte, byte[]>>> table)
                {
                    try
                    {
                        return ((EntityState.ResolveSlot)Module1.Invoke(5459))(this, table);
                    }
                    catch
                    {
                        throw;
                    }
                }

                internal void AddSlot(int slot)
                {
                    try
                    {
                        ((EntityState.SetLevel)Module1.Invoke(5460))(this, slot);
                    }
                    catch
                    {
                        throw;
                    }
                }

                /// <summary>
                /// These overloads differ only in the value type. A bool, ulong, byte[] or byte
                /// argument each selects a different implementation, so casting the argument
                /// changes which one runs.
                /// </summary>
                public void SetPayload(
                    byte[] payload,
                    bool value
                )
                {
                    try
                    {
                        ((EntityState.ApplyFlag)Module1.Invoke(5461))(this, payload, value);
                    }
                    catch
                    {
                        throw;
                    }
                }

                public void SetPayload(byte[] payload, ulong value)
                {
                    try
                    {
                        ((EntityState.ApplyCode)Module1.Invoke(5462))(this, payload, value);
                    }
                    catch
                    {
                        throw;
                    }
                }

                public void SetPayload(byte[] payload, byte[] value)
                {
                    try
                    {
                        ((EntityState.ApplyBlock)Module1.Invoke(5463))(this, payload, value);
                    }
                    catch
                    {
                        throw;
                    }
                }

                /// <summary>
                /// A small integer constant argument binds to this byte overload rather than the
                /// ulong one, because byte is the better conversion.
                /// </summary>
                public void SetPayload(byte[] payload, byte value)
                {
                    try
                    {
                        ((EntityState.ApplyTag)Module1.Invoke(5464))(this, payload, value);
                    }
                    catch
                    {
                        throw;
                    }
                }

                internal void QueueSlot(int slot)
                {
                    try
                    {
                        ((EntityState.SetCapacity)Module1.Invoke(5465))(this, slot);
                    }
                    catch
                    {
                        throw;
                    }
                }

                /// <summary>
                /// The result can be null, for example when nothing is queued, so callers must
                /// check it before use.
                /// </summary>
                internal int? DequeueCount()
                {
                    try
                    {
                        return ((EntityState.GetNextCount)Module1.Invoke(5466))(this);
                    }
                    catch
                    {
                        throw;
                    }
                }

                internal bool HasPayload(byte[] payload)
                {
                    try
                    {
                        return ((EntityState.CheckPayload)Module1.Invoke(5467))(this, payload);
                    }
                    catch
                    {
                        throw;
                    }
                }

                /// <summary>
                /// This returns a plain int, not a nullable one, so every payload passed in yields
                /// a size.
                /// </summary>
                internal int ReadSize(byte[] payload)
                {
                    try
                    {
                        return ((EntityState.ReadLength)Module1.Invoke(5468))(this, payload);
                    }
                    catch
                    {
                        throw;
                    }
                }

                private delegate int? ResolveSlot(EntityState state, Dictionary<byte, Dictionary<byte, Dictionary<byte, byte[]>>> table);

                private delegate void SetLevel(EntityState state, int slot);

                private delegate void ApplyFlag(EntityState state, byte[] payload, bool value);

                private delegate void ApplyCode(EntityState state, byte[] payload, ulong value);

                private delegate void ApplyBlock(EntityState state, byte[] payload, byte[] value);

                private delegate void ApplyTag(EntityState state, byte[] payload, byte value);

                private delegate void SetCapacity(EntityState state, int slot);

                private delegate int? GetNextCount(EntityState state);

                private delegate bool CheckPayload(EntityState state, byte[] payload);

                private delegate int ReadLength(EntityState state, byte[] payload);
            }

            /// <summary>
            /// This holds the criteria that CanSend evaluates. Ranges is a jagged array, so each
            /// inner array can have a different length.
            /// </summary>
            private class EntityQuery
            {
                public byte Day;

                public byte Shift;

                public float Weight;

                public int Rank;

                public int[][] Ranges;
                [MethodImpl(MethodImplOptions.NoInlining)]
                public EntityQuery()
                {
                }

                /// <summary>
                /// This tests a double against this query's criteria. The matching rule lives in
                /// the resolved implementation.
                /// </summary>
                public bool Matches(double value)
                {
                    try
                    {
                        return ((EntityQuery.Accepts)Module1.Invoke(5469))(this, value);
                    }
                    catch
                    {
                        throw;
                    }
                }

                private delegate bool Accepts(EntityQuery query, double value);
            }

            /// <summary>
            /// This maps a byte code to a text label for its owning handler.
            /// </summary>
            private sealed class NameLookup
            {
                public byte Code;

                public EntityCallHandler Owner;

                [MethodImpl(MethodImplOptions.NoInlining)]
                public NameLookup()
                {
                }

                /// <summary>
                /// The label for a code comes from the resolved implementation, so whether a null
                /// is returned for an unknown code is decided there.
                /// </summary>
                internal string GetLabel(byte code)
                {
                    try
                    {
                        return ((NameLookup.Describe)Module1.Invoke(5470))(this, code);
                    }
                    catch
                    {
                        throw;
                    }
                }

                private delegate string Describe(NameLookup lookup, byte code);
            }
        }
    }
}
