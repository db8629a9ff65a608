/*
 * Hard-coded lookup tables that tie numeric panel indices to GlobalEntityEnum entities, for two
 * panel-map variants nested in CockpitBridge. Each constructor fills the same six members:
 * LedIndices, EntityIndexSets, AlternateIndexMap, PrimaryIndexMap, IndicatorIndexMap and
 * StateIndexMap. Three of the maps go from index to entity, IndicatorIndexMap goes from entity to
 * index, and EntityIndexSets gives each entity an ordered array of indices. DefaultPanelMap
 * derives straight from MappedPanelBase. ReducedPanelMap derives from McpPanel, so it also picks
 * up McpPanel's null FallbackValue and its three virtual rule flags, each of which is resolved at
 * call time through a delegate.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UsbWrapper;
using ObdeTro;
using AlteLin;

namespace AlteLin
{
    internal partial class CockpitBridge : IPanelView, IDeviceNotifier, IHardwareProvider, IXmlConfigurable2, ICockpitModule
    {
        internal partial class DefaultPanelMap : MappedPanelBase
        {
            /// <summary>
            /// The base constructor runs before any of these assignments, so it cannot see the
            /// tables filled here. The fourth base argument is fixed at false, while
            /// ReducedPanelMap goes through McpPanel's three-argument constructor instead.
            /// </summary>
            internal DefaultPanelMap(BoardCapabilities x, string y, int z) : base(x, y, z, false)
            {
                // 23 indices in two runs: 209–223 (15 entries) and 233–240 (8 entries). None of
                // them clash with the IndicatorIndexMap values, which lie in 193–207 and 225–227.
                LedIndices = new int[] { 209, 210, 211, 212, 213, 214, 215, 216, 217, 218, 219, 220, 221, 222, 223, 233, 234, 235, 236, 237, 238, 239, 240 };

                // Array position carries meaning, not just membership. A -1 fills a slot so the
                // real indices stay in place: SEL1 {-1, 69, 70} puts 69 at position 1 and 70 at
                // position 2, while MINIMUMS_MODE {79, -1} keeps 79 at position 0 in a two-slot
                // array. BANK_LIMIT is not in ascending order ({29, 30, 26, 27, 28}), so
                // reordering any array changes which index sits at which position.
                EntityIndexSets = new Dictionary<GlobalEntityEnum, int[]>()
                {
                    {GlobalEntityEnum.S_MCP_EFIS1_MODE,new int[]{65, 66, 67, 68}},
                    {GlobalEntityEnum.S_MCP_EFIS1_RANGE,new int[]{89, 90, 91, 92, 93, 94, 95, 96}},
                    {GlobalEntityEnum.S_MCP_EFIS1_SEL1,new int[]{-1, 69, 70}},
                    {GlobalEntityEnum.S_MCP_EFIS1_SEL2,new int[]{-1, 71, 72}},
                    {GlobalEntityEnum.S_MCP_EFIS1_MINIMUMS_MODE,new int[]{79, -1}},
                    {GlobalEntityEnum.S_MCP_EFIS1_BARO_MODE,new int[]{80, -1}},
                    {GlobalEntityEnum.S_MCP_BANK_LIMIT,new int[]{29, 30, 26, 27, 28}},
                    {GlobalEntityEnum.S_MCP_EFIS2_MODE,new int[]{97, 98, 99, 100}},
                    {GlobalEntityEnum.S_MCP_EFIS2_RANGE,new int[]{121, 122, 123, 124, 125, 126, 127, 128}},
                    {GlobalEntityEnum.S_MCP_EFIS2_SEL1,new int[]{-1, 101, 102}},
                    {GlobalEntityEnum.S_MCP_EFIS2_SEL2,new int[]{-1, 103, 104}},
                    {GlobalEntityEnum.S_MCP_EFIS2_MINIMUMS_MODE,new int[]{111, -1}},
                    {GlobalEntityEnum.S_MCP_EFIS2_BARO_MODE,new int[]{112, -1}}
                };

                // This map pairs with PrimaryIndexMap, and each entity appears once in both.
                // Usually the alternate index is the primary plus one (COURSE1: 33 and 34, SPEED:
                // 35 and 36). EFIS2_MINIMUMS is the exception: primary 62, alternate 61.
                AlternateIndexMap = new Dictionary<int, GlobalEntityEnum>()
                {
                    { 34, GlobalEntityEnum.E_MCP_COURSE1 },
                    { 36, GlobalEntityEnum.E_MCP_SPEED },
                    { 38, GlobalEntityEnum.E_MCP_HEADING },
                    { 42, GlobalEntityEnum.E_MCP_ALT },
                    { 44, GlobalEntityEnum.E_MCP_VS },
                    { 46, GlobalEntityEnum.E_MCP_COURSE2 },
                    { 58, GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS },
                    { 60, GlobalEntityEnum.E_MCP_EFIS1_BARO },
                    { 61, GlobalEntityEnum.E_MCP_EFIS2_MINIMUMS },
                    { 64, GlobalEntityEnum.E_MCP_EFIS2_BARO }
                };

                // The same ten E_ entities as AlternateIndexMap, each under a different key.
                // Looking up an index that belongs to the other map, or index 39/40, yields no
                // entry here.
                PrimaryIndexMap = new Dictionary<int, GlobalEntityEnum>()
                {
                    { 33, GlobalEntityEnum.E_MCP_COURSE1 },
                    { 35, GlobalEntityEnum.E_MCP_SPEED },
                    { 37, GlobalEntityEnum.E_MCP_HEADING },
                    { 41, GlobalEntityEnum.E_MCP_ALT },
                    { 43, GlobalEntityEnum.E_MCP_VS },
                    { 45, GlobalEntityEnum.E_MCP_COURSE2 },
                    { 57, GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS },
                    { 59, GlobalEntityEnum.E_MCP_EFIS1_BARO },
                    { 62, GlobalEntityEnum.E_MCP_EFIS2_MINIMUMS },
                    { 63, GlobalEntityEnum.E_MCP_EFIS2_BARO }
                };

                // Keyed by entity, so there is exactly one output index per indicator. The 17
                // values are 193–199, 201–207 and 225–227. 200 is not used, and
                // I_MCP_CMD_B/I_MCP_CWS_A sit at 206/205, not in listing order.
                IndicatorIndexMap = new Dictionary<GlobalEntityEnum, int>()
                {
                    { GlobalEntityEnum.I_MCP_FCCA, 225 },
                    { GlobalEntityEnum.I_MCP_AT, 227 },
                    { GlobalEntityEnum.I_MCP_N1, 193 },
                    { GlobalEntityEnum.I_MCP_SPEED, 194 },
                    { GlobalEntityEnum.I_MCP_VNAV, 195 },
                    { GlobalEntityEnum.I_MCP_FCCB, 226 },
                    { GlobalEntityEnum.I_MCP_LVLCHANGE, 196 },
                    { GlobalEntityEnum.I_MCP_HDG_SEL, 197 },
                    { GlobalEntityEnum.I_MCP_LNAV, 198 },
                    { GlobalEntityEnum.I_MCP_VORLOC, 199 },
                    { GlobalEntityEnum.I_MCP_APP, 201 },
                    { GlobalEntityEnum.I_MCP_ALT_HOLD, 202 },
                    { GlobalEntityEnum.I_MCP_VS, 203 },
                    { GlobalEntityEnum.I_MCP_CMD_A, 204 },
                    { GlobalEntityEnum.I_MCP_CMD_B, 206 },
                    { GlobalEntityEnum.I_MCP_CWS_A, 205 },
                    { GlobalEntityEnum.I_MCP_CWS_B, 207 }
                };

                // Keys are unique, but entities are not. Indices 7 and 8 both map to
                // S_MCP_SPEED_INT, and 16 and 18 both map to S_MCP_ALT_INT. A reverse search from
                // entity to index can therefore find two answers. Index 11 and the EFIS selector
                // indices 79/80/111/112 are not keys here; they appear in EntityIndexSets instead.
                StateIndexMap = new Dictionary<int, GlobalEntityEnum>()
                {
                    { 2, GlobalEntityEnum.S_MCP_FD1 },
                    { 3, GlobalEntityEnum.S_MCP_AT },
                    { 4, GlobalEntityEnum.S_MCP_N1 },
                    { 5, GlobalEntityEnum.S_MCP_SPEED },
                    { 6, GlobalEntityEnum.S_MCP_CO },
                    { 7, GlobalEntityEnum.S_MCP_SPEED_INT },
                    { 8, GlobalEntityEnum.S_MCP_SPEED_INT },
                    { 9, GlobalEntityEnum.S_MCP_VNAV },
                    { 10, GlobalEntityEnum.S_MCP_LEVEL_CHANGE },
                    { 12, GlobalEntityEnum.S_MCP_HDG_SEL },
                    { 13, GlobalEntityEnum.S_MCP_LNAV },
                    { 14, GlobalEntityEnum.S_MCP_VORLOC },
                    { 15, GlobalEntityEnum.S_MCP_APP },
                    { 16, GlobalEntityEnum.S_MCP_ALT_INT },
                    { 17, GlobalEntityEnum.S_MCP_ALT_HOLD },
                    { 18, GlobalEntityEnum.S_MCP_ALT_INT },
                    { 19, GlobalEntityEnum.S_MCP_VS },
                    { 20, GlobalEntityEnum.S_MCP_CMD_A },
                    { 21, GlobalEntityEnum.S_MCP_CWS_A },
                    { 22, GlobalEntityEnum.S_MCP_AP_DISENGAGE },
                    { 23, GlobalEntityEnum.S_MCP_CMD_B },
                    { 24, GlobalEntityEnum.S_MCP_CWS_B },
                    { 25, GlobalEntityEnum.S_MCP_FD2 },
                    { 73, GlobalEntityEnum.S_MCP_EFIS1_FPV },
                    { 74, GlobalEntityEnum.S_MCP_EFIS1_MTRS },
                    { 75, GlobalEntityEnum.S_MCP_EFIS1_CTR },
                    { 76, GlobalEntityEnum.S_MCP_EFIS1_TFC },
                    { 77, GlobalEntityEnum.S_MCP_EFIS1_MINIMUMS_RESET },
                    { 78, GlobalEntityEnum.S_MCP_EFIS1_BARO_STD },
                    { 81, GlobalEntityEnum.S_MCP_EFIS1_WXR },
                    { 82, GlobalEntityEnum.S_MCP_EFIS1_STA },
                    { 83, GlobalEntityEnum.S_MCP_EFIS1_WPT },
                    { 84, GlobalEntityEnum.S_MCP_EFIS1_ARPT },
                    { 85, GlobalEntityEnum.S_MCP_EFIS1_DATA },
                    { 86, GlobalEntityEnum.S_MCP_EFIS1_POS },
                    { 87, GlobalEntityEnum.S_MCP_EFIS1_TERR },
                    { 105, GlobalEntityEnum.S_MCP_EFIS2_FPV },
                    { 106, GlobalEntityEnum.S_MCP_EFIS2_MTRS },
                    { 107, GlobalEntityEnum.S_MCP_EFIS2_CTR },
                    { 108, GlobalEntityEnum.S_MCP_EFIS2_TFC },
                    { 109, GlobalEntityEnum.S_MCP_EFIS2_MINIMUMS_RESET },
                    { 110, GlobalEntityEnum.S_MCP_EFIS2_BARO_STD },
                    { 113, GlobalEntityEnum.S_MCP_EFIS2_WXR },
                    { 114, GlobalEntityEnum.S_MCP_EFIS2_STA },
                    { 115, GlobalEntityEnum.S_MCP_EFIS2_WPT },
                    { 116, GlobalEntityEnum.S_MCP_EFIS2_ARPT },
                    { 117, GlobalEntityEnum.S_MCP_EFIS2_DATA },
                    { 118, GlobalEntityEnum.S_MCP_EFIS2_POS },
                    { 119, GlobalEntityEnum.S_MCP_EFIS2_TERR }
                };
            }
        }
        /// <summary>
        /// Inherits McpPanel rather than MappedPanelBase directly, so it shares McpPanel's
        /// FallbackValue override and rule properties. The constructor then overwrites the same six
        /// tables with its own contents.
        /// </summary>
        internal class ReducedPanelMap : McpPanel
        {
            /// <summary>
            /// Passes three arguments to McpPanel's constructor, so the fourth flag DefaultPanelMap
            /// passes is left to McpPanel's base call.
            /// </summary>
            internal ReducedPanelMap(BoardCapabilities x, string y, int z) : base(x, y, z)
            {
                // Identical to DefaultPanelMap's list: 23 LED indices in the runs 209–223 and
                // 233–240.
                LedIndices = new int[] { 209, 210, 211, 212, 213, 214, 215, 216, 217, 218, 219, 220, 221, 222, 223, 233, 234, 235, 236, 237, 238, 239, 240 };

                // Holds only the four EFIS1 sets: MODE, RANGE, SEL1 and SEL2. Here EFIS1
                // minimums/baro mode, BANK_LIMIT and all EFIS2 sets have no entry, while EFIS2
                // keys stay in the other maps. The trailing comma after the last entry is allowed
                // by C# collection initializers.
                EntityIndexSets = new Dictionary<GlobalEntityEnum, int[]>()
                {
                    {GlobalEntityEnum.S_MCP_EFIS1_MODE,new int[]{65, 66, 67, 68}},
                    {GlobalEntityEnum.S_MCP_EFIS1_RANGE,new int[]{89, 90, 91, 92, 93, 94, 95, 96}},
                    {GlobalEntityEnum.S_MCP_EFIS1_SEL1,new int[]{-1, 69, 70}},
                    {GlobalEntityEnum.S_MCP_EFIS1_SEL2,new int[]{-1, 71, 72}},
                };

                // Same pairs as DefaultPanelMap's alternate map, including the EFIS2 entries,
                // which keep EFIS2_MINIMUMS at 61.
                AlternateIndexMap = new Dictionary<int, GlobalEntityEnum>()
                {
                    { 34, GlobalEntityEnum.E_MCP_COURSE1 },
                    { 36, GlobalEntityEnum.E_MCP_SPEED },
                    { 38, GlobalEntityEnum.E_MCP_HEADING },
                    { 42, GlobalEntityEnum.E_MCP_ALT },
                    { 44, GlobalEntityEnum.E_MCP_VS },
                    { 46, GlobalEntityEnum.E_MCP_COURSE2 },
                    { 58, GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS },
                    { 60, GlobalEntityEnum.E_MCP_EFIS1_BARO },
                    { 61, GlobalEntityEnum.E_MCP_EFIS2_MINIMUMS },
                    { 64, GlobalEntityEnum.E_MCP_EFIS2_BARO }
                };

                // Same pairs as DefaultPanelMap's primary map; EFIS2_MINIMUMS is 62 here and 61 in
                // the alternate map.
                PrimaryIndexMap = new Dictionary<int, GlobalEntityEnum>()
                {
                    { 33, GlobalEntityEnum.E_MCP_COURSE1 },
                    { 35, GlobalEntityEnum.E_MCP_SPEED },
                    { 37, GlobalEntityEnum.E_MCP_HEADING },
                    { 41, GlobalEntityEnum.E_MCP_ALT },
                    { 43, GlobalEntityEnum.E_MCP_VS },
                    { 45, GlobalEntityEnum.E_MCP_COURSE2 },
                    { 57, GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS },
                    { 59, GlobalEntityEnum.E_MCP_EFIS1_BARO },
                    { 62, GlobalEntityEnum.E_MCP_EFIS2_MINIMUMS },
                    { 63, GlobalEntityEnum.E_MCP_EFIS2_BARO }
                };

                // Same 17 indicator-to-index pairs as DefaultPanelMap.
                IndicatorIndexMap = new Dictionary<GlobalEntityEnum, int>()
                {
                    { GlobalEntityEnum.I_MCP_FCCA, 225 },
                    { GlobalEntityEnum.I_MCP_AT, 227 },
                    { GlobalEntityEnum.I_MCP_N1, 193 },
                    { GlobalEntityEnum.I_MCP_SPEED, 194 },
                    { GlobalEntityEnum.I_MCP_VNAV, 195 },
                    { GlobalEntityEnum.I_MCP_FCCB, 226 },
                    { GlobalEntityEnum.I_MCP_LVLCHANGE, 196 },
                    { GlobalEntityEnum.I_MCP_HDG_SEL, 197 },
                    { GlobalEntityEnum.I_MCP_LNAV, 198 },
                    { GlobalEntityEnum.I_MCP_VORLOC, 199 },
                    { GlobalEntityEnum.I_MCP_APP, 201 },
                    { GlobalEntityEnum.I_MCP_ALT_HOLD, 202 },
                    { GlobalEntityEnum.I_MCP_VS, 203 },
                    { GlobalEntityEnum.I_MCP_CMD_A, 204 },
                    { GlobalEntityEnum.I_MCP_CMD_B, 206 },
                    { GlobalEntityEnum.I_MCP_CWS_A, 205 },
                    { GlobalEntityEnum.I_MCP_CWS_B, 207 }
                };

                // Same key/value pairs as DefaultPanelMap's StateIndexMap, but entries 77/78 and
                // 109/110 are added after the TERR entries. Keyed lookups give identical results.
                // Code that enumerates the dictionary may see a different order than in
                // DefaultPanelMap.
                StateIndexMap = new Dictionary<int, GlobalEntityEnum>()
                {
                    { 2, GlobalEntityEnum.S_MCP_FD1 },
                    { 3, GlobalEntityEnum.S_MCP_AT },
                    { 4, GlobalEntityEnum.S_MCP_N1 },
                    { 5, GlobalEntityEnum.S_MCP_SPEED },
                    { 6, GlobalEntityEnum.S_MCP_CO },
                    { 7, GlobalEntityEnum.S_MCP_SPEED_INT },
                    { 8, GlobalEntityEnum.S_MCP_SPEED_INT },
                    { 9, GlobalEntityEnum.S_MCP_VNAV },
                    { 10, GlobalEntityEnum.S_MCP_LEVEL_CHANGE },
                    { 12, GlobalEntityEnum.S_MCP_HDG_SEL },
                    { 13, GlobalEntityEnum.S_MCP_LNAV },
                    { 14, GlobalEntityEnum.S_MCP_VORLOC },
                    { 15, GlobalEntityEnum.S_MCP_APP },
                    { 16, GlobalEntityEnum.S_MCP_ALT_INT },
                    { 17, GlobalEntityEnum.S_MCP_ALT_HOLD },
                    { 18, GlobalEntityEnum.S_MCP_ALT_INT },
                    { 19, GlobalEntityEnum.S_MCP_VS },
                    { 20, GlobalEntityEnum.S_MCP_CMD_A },
                    { 21, GlobalEntityEnum.S_MCP_CWS_A },
                    { 22, GlobalEntityEnum.S_MCP_AP_DISENGAGE },
                    { 23, GlobalEntityEnum.S_MCP_CMD_B },
                    { 24, GlobalEntityEnum.S_MCP_CWS_B },
                    { 25, GlobalEntityEnum.S_MCP_FD2 },
                    { 73, GlobalEntityEnum.S_MCP_EFIS1_FPV },
                    { 74, GlobalEntityEnum.S_MCP_EFIS1_MTRS },
                    { 75, GlobalEntityEnum.S_MCP_EFIS1_CTR },
                    { 76, GlobalEntityEnum.S_MCP_EFIS1_TFC },
                    { 81, GlobalEntityEnum.S_MCP_EFIS1_WXR },
                    { 82, GlobalEntityEnum.S_MCP_EFIS1_STA },
                    { 83, GlobalEntityEnum.S_MCP_EFIS1_WPT },
                    { 84, GlobalEntityEnum.S_MCP_EFIS1_ARPT },
                    { 85, GlobalEntityEnum.S_MCP_EFIS1_DATA },
                    { 86, GlobalEntityEnum.S_MCP_EFIS1_POS },
                    { 87, GlobalEntityEnum.S_MCP_EFIS1_TERR }, 
                    { 77, GlobalEntityEnum.S_MCP_EFIS1_MINIMUMS_RESET },
                    { 78, GlobalEntityEnum.S_MCP_EFIS1_BARO_STD },
                    { 105, GlobalEntityEnum.S_MCP_EFIS2_FPV },
                    { 106, GlobalEntityEnum.S_MCP_EFIS2_MTRS },
                    { 107, GlobalEntityEnum.S_MCP_EFIS2_CTR },
                    { 108, GlobalEntityEnum.S_MCP_EFIS2_TFC },
                    { 113, GlobalEntityEnum.S_MCP_EFIS2_WXR },
                    { 114, GlobalEntityEnum.S_MCP_EFIS2_STA },
                    { 115, GlobalEntityEnum.S_MCP_EFIS2_WPT },
                    { 116, GlobalEntityEnum.S_MCP_EFIS2_ARPT },
                    { 117, GlobalEntityEnum.S_MCP_EFIS2_DATA },
                    { 118, GlobalEntityEnum.S_MCP_EFIS2_POS },
                    { 119, GlobalEntityEnum.S_MCP_EFIS2_TERR },
                    { 109, GlobalEntityEnum.S_MCP_EFIS2_MINIMUMS_RESET },
                    { 110, GlobalEntityEnum.S_MCP_EFIS2_BARO_STD }
                };
            }
        }
        internal partial class McpPanel : MappedPanelBase
        {
            /// <summary>
            /// Private per-instance state; ints start at 0 and bools at false until the class's own
            /// code assigns them.
            /// </summary>
            private int pendingIndex;
            private int pendingSecondIndex;

            private bool isReady;
            private bool isSecondReady;
            private bool isEnabled;
            private bool isSuspended;

            /// <summary>
            /// Always yields null, so McpPanel and ReducedPanelMap report no fallback value.
            /// </summary>
            protected override int? FallbackValue
            {
                // NoInlining keeps this getter a real call rather than letting the JIT fold the
                // null into callers.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// Fetches a delegate by a fixed numeric key from Module1.Invoke.Invoke, casts it to
            /// FlagGetter and calls it with this panel. The delegate decides the result. If the
            /// returned object is not a FlagGetter, the cast throws InvalidCastException. Being
            /// virtual, subclasses may replace the lookup entirely.
            /// </summary>
            protected virtual bool ApplyFirstRule
            {
                get
                {
                    try
                    {
                        // The cast happens on every read, so nothing is cached between calls.
                        return ((FlagGetter)Module1.Invoke.Invoke(11859))(this);
                    }
                    catch
                    {
                        // A bare throw rethrows the caught exception with its stack trace intact,
                        // so callers see exactly what the lookup or delegate threw.
                        throw;
                    }
                }
            }
            /// <summary>
            /// Same pattern as ApplyFirstRule, but with the next key and the FlagQuery delegate
            /// type. The delegate is looked up again on every read.
            /// </summary>
            protected virtual bool ApplySecondRule
            {
                get
                {
                    try
                    {
                        // A delegate of the wrong type here surfaces as InvalidCastException at
                        // this line, not at the lookup.
                        return ((FlagQuery)Module1.Invoke.Invoke(11860))(this);
                    }
                    catch
                    {
                        // Rethrows unchanged, as in ApplyFirstRule.
                        throw;
                    }
                }
            }
            /// <summary>
            /// Third flag in the sequence, using the next key and the FlagCheck delegate type. It
            /// also resolves and invokes the delegate on each read.
            /// </summary>
            protected virtual bool ApplyThirdRule
            {
                get
                {
                    try
                    {
                        // The delegate receives this panel instance, so its answer can depend on
                        // the panel's own state.
                        return ((FlagCheck)Module1.Invoke.Invoke(11861))(this);
                    }
                    catch
                    {
                        // Rethrows unchanged; the catch adds no handling of its own.
                        throw;
                    }
                }
            }
        }
    }
}
