/*
 * Gathers one shared instance, static predicate and selector delegates, and small instance methods
 * that each read a single member of a MapLeg, PathItem, LegRecord or dictionary entry. The static
 * Func fields start null, so invoking one before it is assigned throws NullReferenceException. The
 * instance methods match those delegate signatures, so they can be bound through Instance.
 */
using BeldaLor;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal partial class FlightRoute
	{
		[Serializable]
		private sealed class DelegateCache
		{
			/// <summary>
			/// Created once when the type initializes; it holds no data, so it can be shared.
			/// </summary>
			public static readonly DelegateCache Instance = new DelegateCache();

			public static Func<MapLeg, bool> IsLegStart;

			public static Func<MapLeg, bool> IsLegEnd;

			public static Func<MapLeg, bool> IsLegValid;

			public static Func<MapLeg, bool> IsLegPlaceholder;

			public static Func<PathItem, bool> IsItemReady;

			public static Func<PathItem, int> ItemIndexSelector;

			public static Func<PathItem, double[]> ItemVectorSelector;

			public static Func<PathItem, bool> IsItemFlagged;

			public static Func<PathItem, int> ItemOrderSelector;

			public static Func<LegRecord, int> RecordIndexSelector;

			public static Func<LegRecord, LegRecord> RecordIdentity;

			public static Func<MapLeg, bool> IsLegCounted;

			public static Func<KeyValuePair<int, TurnSegment>, int> EntryKeySelector;

			public static Func<KeyValuePair<int, TurnSegment>, double> EntryValueSelector;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DelegateCache()
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsLegMarked(MapLeg leg)
			{
				// Reads isMarked directly; a null leg throws NullReferenceException.
				return leg.isMarked;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsLabelItem(PathItem item)
			{
				return item.ItemType == PathItemTypeEnum.Label;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal int GetItemIndex(PathItem item)
			{
				return item.Index;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal int GetItemOrder(PathItem item)
			{
				// Returns Index, the same value as GetItemIndex, so sorting by either gives the
				// same order.
				return item.Index;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal int GetRecordIndex(LegRecord record)
			{
				return record.Index;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal LegRecord SelectRecord(LegRecord record)
			{
				// Identity selector: returns the same record reference unchanged.
				return record;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsLabelLeg(MapLeg leg)
			{
				return leg.itemType == PathItemTypeEnum.Label;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal int GetEntryKey(KeyValuePair<int, TurnSegment> entry)
			{
				// Gives the int key, so a sequence of entries can be ordered or grouped by index.
				return entry.Key;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal double GetEntryValue(KeyValuePair<int, TurnSegment> entry)
			{
				// Reads Length from the TurnSegment, so a null dictionary value throws
				// NullReferenceException.
				return entry.Value.Length;
			}
		}
	}
}
