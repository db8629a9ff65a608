/*
 * Nested panel classes of CockpitBridge hold the lookup tables that tie numeric hardware indices
 * to ObdeTro.GlobalEntityEnum entries. McpPanelBase declares the shared tables: index-to-entity
 * state, primary and alternate maps, per-entity index sets, level maps, private per-entity value,
 * counter and timestamp stores, and static step sizes and ordinals shared by every instance.
 * EfisPanel and MappedPanelBase fill these tables in their constructors after the base constructor
 * has run, so the empty EntityIndexSets from the base is replaced by a subclass dictionary.
 * EfisPanel picks entities by side and variant, MappedPanelBase adds LED and indicator indices,
 * and DefaultPanelMap only overrides FallbackValue.
 */
using System;
using System.Collections.Generic;

namespace AlteLin
{
	internal partial class CockpitBridge : IPanelView, IDeviceNotifier, IHardwareProvider, IXmlConfigurable2, _UNt6v41OOFG57wCbJA9CFJ9w8GG
	{
		internal partial class GlobalEntityProxy : CockpitBridge.BoardOutput
		{
		}

		/// <summary>
		/// Base for the panel types below: it owns the per-instance tables that subclass
		/// constructors fill and the static per-entity tables shared across all panels.
		/// </summary>
		internal class McpPanelBase : CockpitBridge.BoardOutput
		{
			/// <summary>
			/// Virtual, so the override of the runtime type decides the result even through a
			/// McpPanelBase reference: null here, 16 for MappedPanelBase, 5 for DefaultPanelMap.
			/// </summary>
			protected virtual int? FallbackValue
			{
				// NoInlining keeps the JIT from inlining this getter; the overrides carry the same
				// attribute.
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return null;
				}
			}

			/// <summary>
			/// Only EntityIndexSets is created here; the three index maps stay null until a
			/// subclass constructor assigns them.
			/// </summary>
			internal McpPanelBase(BoardCapabilities context, string name, int session) : base(context, name, session)
			{
				// Both subclass constructors shown assign a new dictionary to this field, so this
				// empty one is replaced on those types.
				this.EntityIndexSets = new Dictionary<ObdeTro.GlobalEntityEnum, int[]>();
			}

			/// <summary>
			/// Keyed by hardware index. In EfisPanel it is the partner of PrimaryIndexMap for the
			/// same entities; in MappedPanelBase each alternate index is the primary index plus
			/// one.
			/// </summary>
			internal Dictionary<int, ObdeTro.GlobalEntityEnum> AlternateIndexMap;

			/// <summary>
			/// Left null for an EfisPanel built with the ProMx5 variant, so code reading it must
			/// allow for null.
			/// </summary>
			internal Dictionary<int, ObdeTro.GlobalEntityEnum> PrimaryIndexMap;

			/// <summary>
			/// Maps a single index to the entity it drives; each panel type assigns its own set of
			/// keys.
			/// </summary>
			internal Dictionary<int, ObdeTro.GlobalEntityEnum> StateIndexMap;

			/// <summary>
			/// Maps an entity to an ordered array of indices; a -1 entry holds a position that has
			/// no index.
			/// </summary>
			internal Dictionary<ObdeTro.GlobalEntityEnum, int[]> EntityIndexSets;

			/// <summary>
			/// Starts empty per instance; nothing in these constructors seeds it.
			/// </summary>
			internal Dictionary<ObdeTro.GlobalEntityEnum, int> EntityLevels = new Dictionary<ObdeTro.GlobalEntityEnum, int>();

			internal Dictionary<int, int> IndexLevels = new Dictionary<int, int>();

			/// <summary>
			/// These three stores are private, so subclasses cannot reach them directly; all start
			/// empty.
			/// </summary>
			private Dictionary<ObdeTro.GlobalEntityEnum, double> EntityValues = new Dictionary<ObdeTro.GlobalEntityEnum, double>();

			private Dictionary<ObdeTro.GlobalEntityEnum, int> EntityCounters = new Dictionary<ObdeTro.GlobalEntityEnum, int>();

			private Dictionary<ObdeTro.GlobalEntityEnum, DateTime> EntityTimestamps = new Dictionary<ObdeTro.GlobalEntityEnum, DateTime>();

			/// <summary>
			/// Static and shared by every panel instance. It covers eight entities; the two BARO
			/// entities listed in EntityOrdinals have no entry here.
			/// </summary>
			internal static Dictionary<ObdeTro.GlobalEntityEnum, int> StepSizeByEntity = new Dictionary<ObdeTro.GlobalEntityEnum, int>
			{
				{
					ObdeTro.GlobalEntityEnum.E_MCP_ALT,
					3
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_COURSE1,
					5
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_COURSE2,
					5
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_HEADING,
					5
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_VS,
					1
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_SPEED,
					3
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS,
					2
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_EFIS2_MINIMUMS,
					2
				}
			};

			/// <summary>
			/// Gives ten entities distinct ordinals 0 through 9, for example E_MCP_ALT is 3 and
			/// E_MCP_EFIS2_MINIMUMS is 9.
			/// </summary>
			internal static Dictionary<ObdeTro.GlobalEntityEnum, int> EntityOrdinals = new Dictionary<ObdeTro.GlobalEntityEnum, int>
			{
				{
					ObdeTro.GlobalEntityEnum.E_MCP_COURSE1,
					0
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_SPEED,
					1
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_HEADING,
					2
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_ALT,
					3
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_VS,
					4
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_COURSE2,
					5
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS,
					6
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_EFIS1_BARO,
					7
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_EFIS2_BARO,
					8
				},
				{
					ObdeTro.GlobalEntityEnum.E_MCP_EFIS2_MINIMUMS,
					9
				}
			};
		}

		internal class EfisPanel : CockpitBridge.McpPanelBase
		{
			/// <summary>
			/// Holds the values 1 through 7 in ascending order; per instance and private to
			/// EfisPanel.
			/// </summary>
			private int[] ScaleIndices = new int[]
			{
				1,
				2,
				3,
				4,
				5,
				6,
				7
			};

			/// <summary>
			/// isCaptainSide selects EFIS1 or EFIS2 entities, while the index numbers are the same
			/// on both sides apart from the BARO_MODE order. variant decides between a
			/// primary/alternate map pair and the ProMx5 five-slot index sets.
			/// </summary>
			internal EfisPanel(BoardCapabilities context, string name, int session, bool isCaptainSide, CockpitBridge.EfisPanel.EfisVariant variant) : base(context, name, session)
			{
				// The two branches mirror each other; an edit to one side's indices usually needs
				// the same edit on the other.
				if (isCaptainSide)
				{
					// Keys are 9 to 15 and 17 to 22; index 16 is not mapped.
					this.StateIndexMap = new Dictionary<int, ObdeTro.GlobalEntityEnum>
					{
						{
							17,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_FPV
						},
						{
							18,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_MTRS
						},
						{
							19,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_CTR
						},
						{
							20,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_TFC
						},
						{
							9,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_WXR
						},
						{
							10,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_STA
						},
						{
							11,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_WPT
						},
						{
							12,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_ARPT
						},
						{
							13,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_DATA
						},
						{
							14,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_POS
						},
						{
							15,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_TERR
						},
						{
							21,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_MINIMUMS_RESET
						},
						{
							22,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_BARO_STD
						}
					};
					// SEL1 and SEL2 begin with -1, so their position 0 has no index.
					this.EntityIndexSets = new Dictionary<ObdeTro.GlobalEntityEnum, int[]>
					{
						{
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_SEL1,
							new int[]
							{
								-1,
								1,
								2
							}
						},
						{
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_SEL2,
							new int[]
							{
								-1,
								3,
								4
							}
						},
						{
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_MINIMUMS_MODE,
							new int[]
							{
								7,
								8
							}
						},
						{
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_BARO_MODE,
							(variant == CockpitBridge.EfisPanel.EfisVariant.Base) ? new int[]
							{
								5,
								6
							} : new int[]
							{
								6,
								5
							}
						},
						{
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_MODE,
							new int[]
							{
								33,
								34,
								35,
								36
							}
						},
						{
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_RANGE,
							new int[]
							{
								25,
								26,
								27,
								28,
								29,
								30,
								31,
								32
							}
						}
					};
					// Any variant other than ProMx5 gets the map pair and returns early, skipping
					// the ProMx5 index sets below.
					if (variant != CockpitBridge.EfisPanel.EfisVariant.ProMx5)
					{
						// ProMxExtended gives primary 41 for MINIMUMS and 43 for BARO with
						// alternates 42 and 44; Base swaps each pair, so primary is 42 and
						// alternate 41.
						this.PrimaryIndexMap = new Dictionary<int, ObdeTro.GlobalEntityEnum>
						{
							{
								(variant == CockpitBridge.EfisPanel.EfisVariant.ProMxExtended) ? 41 : 42,
								ObdeTro.GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS
							},
							{
								(variant == CockpitBridge.EfisPanel.EfisVariant.ProMxExtended) ? 43 : 44,
								ObdeTro.GlobalEntityEnum.E_MCP_EFIS1_BARO
							}
						};
						this.AlternateIndexMap = new Dictionary<int, ObdeTro.GlobalEntityEnum>
						{
							{
								(variant == CockpitBridge.EfisPanel.EfisVariant.ProMxExtended) ? 42 : 41,
								ObdeTro.GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS
							},
							{
								(variant == CockpitBridge.EfisPanel.EfisVariant.ProMxExtended) ? 44 : 43,
								ObdeTro.GlobalEntityEnum.E_MCP_EFIS1_BARO
							}
						};
						// Returning here leaves MINIMUMS and BARO without entries in
						// EntityIndexSets for non-ProMx5 variants.
						return;
					}
					// For ProMx5 the indices 25 to 28 here are also the first four entries of the
					// RANGE set, and the BARO set below reuses 29 to 32, its last four.
					this.EntityIndexSets[ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_MINIMUMS] = new int[]
					{
						-1,
						27,
						26,
						28,
						25
					};
					this.EntityIndexSets[ObdeTro.GlobalEntityEnum.S_MCP_EFIS1_BARO] = new int[]
					{
						-1,
						31,
						30,
						32,
						29
					};
					return;
				}
				else
				{
					// Same index keys as the captain side, bound to the EFIS2 entities.
					this.StateIndexMap = new Dictionary<int, ObdeTro.GlobalEntityEnum>
					{
						{
							17,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_FPV
						},
						{
							18,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_MTRS
						},
						{
							19,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_CTR
						},
						{
							20,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_TFC
						},
						{
							9,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_WXR
						},
						{
							10,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_STA
						},
						{
							11,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_WPT
						},
						{
							12,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_ARPT
						},
						{
							13,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_DATA
						},
						{
							14,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_POS
						},
						{
							15,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_TERR
						},
						{
							21,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_MINIMUMS_RESET
						},
						{
							22,
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_BARO_STD
						}
					};
					this.EntityIndexSets = new Dictionary<ObdeTro.GlobalEntityEnum, int[]>
					{
						{
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_SEL1,
							new int[]
							{
								-1,
								1,
								2
							}
						},
						{
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_SEL2,
							new int[]
							{
								-1,
								3,
								4
							}
						},
						{
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_MINIMUMS_MODE,
							new int[]
							{
								7,
								8
							}
						},
						{
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_BARO_MODE,
							new int[]
							{
								5,
								6
							}
						},
						{
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_MODE,
							new int[]
							{
								33,
								34,
								35,
								36
							}
						},
						{
							ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_RANGE,
							new int[]
							{
								25,
								26,
								27,
								28,
								29,
								30,
								31,
								32
							}
						}
					};
					// As on the captain side, ProMx5 gets index sets instead of the map pair, and
					// the map pair is then left null.
					if (variant != CockpitBridge.EfisPanel.EfisVariant.ProMx5)
					{
						this.PrimaryIndexMap = new Dictionary<int, ObdeTro.GlobalEntityEnum>
						{
							{
								(variant == CockpitBridge.EfisPanel.EfisVariant.ProMxExtended) ? 41 : 42,
								ObdeTro.GlobalEntityEnum.E_MCP_EFIS2_MINIMUMS
							},
							{
								(variant == CockpitBridge.EfisPanel.EfisVariant.ProMxExtended) ? 43 : 44,
								ObdeTro.GlobalEntityEnum.E_MCP_EFIS2_BARO
							}
						};
						this.AlternateIndexMap = new Dictionary<int, ObdeTro.GlobalEntityEnum>
						{
							{
								(variant == CockpitBridge.EfisPanel.EfisVariant.ProMxExtended) ? 42 : 41,
								ObdeTro.GlobalEntityEnum.E_MCP_EFIS2_MINIMUMS
							},
							{
								(variant == CockpitBridge.EfisPanel.EfisVariant.ProMxExtended) ? 44 : 43,
								ObdeTro.GlobalEntityEnum.E_MCP_EFIS2_BARO
							}
						};
						return;
					}
					this.EntityIndexSets[ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_MINIMUMS] = new int[]
					{
						-1,
						27,
						26,
						28,
						25
					};
					this.EntityIndexSets[ObdeTro.GlobalEntityEnum.S_MCP_EFIS2_BARO] = new int[]
					{
						-1,
						31,
						30,
						32,
						29
					};
					return;
				}
			}

			/// <summary>
			/// No explicit values, so Base is 0, ProMxExtended is 1 and ProMx5 is 2.
			/// </summary>
			internal enum EfisVariant
			{
				Base,
				ProMxExtended,
				ProMx5
			}
		}

		/// <summary>
		/// Fills the tables for a panel with six paired encoder entities, LED and indicator
		/// indices, a mode-state map and an optional bank-limit index set.
		/// </summary>
		internal class MappedPanelBase : CockpitBridge.McpPanelBase
		{
			internal Dictionary<ObdeTro.GlobalEntityEnum, int> IndicatorIndexMap;

			/// <summary>
			/// Each of these 14 indices is one less than an IndicatorIndexMap value, in that map's
			/// order once 227, 231 and 229 are skipped: 193 pairs with I_MCP_N1 at 194, and 219
			/// with I_MCP_CWS_B at 220.
			/// </summary>
			internal int[] LedIndices;

			protected override int? FallbackValue
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return 16;
				}
			}

			/// <summary>
			/// hasBankLimit only changes the S_MCP_BANK_LIMIT index set; every other table is the
			/// same for all instances.
			/// </summary>
			internal MappedPanelBase(BoardCapabilities context, string name, int session, bool hasBankLimit) : base(context, name, session)
			{
				this.LedIndices = new int[]
				{
					193,
					195,
					211,
					215,
					209,
					213,
					207,
					205,
					203,
					201,
					199,
					197,
					217,
					219
				};
				// Runs once per construction with this instance's session, before any table below
				// is assigned.
				CockpitBridge.interfaceIT_7Segment_Enable(session, true);
				// Without a bank limit the key is still present but maps to a zero-length array,
				// so lookups find the entry and get no indices.
				this.EntityIndexSets = new Dictionary<ObdeTro.GlobalEntityEnum, int[]>
				{
					{
						ObdeTro.GlobalEntityEnum.S_MCP_BANK_LIMIT,
						hasBankLimit ? new int[]
						{
							28,
							29,
							25,
							26,
							27
						} : new int[0]
					}
				};
				// Each alternate index is the matching primary plus one: COURSE1 uses 59 and 60,
				// SPEED 49 and 50.
				this.AlternateIndexMap = new Dictionary<int, ObdeTro.GlobalEntityEnum>
				{
					{
						60,
						ObdeTro.GlobalEntityEnum.E_MCP_COURSE1
					},
					{
						50,
						ObdeTro.GlobalEntityEnum.E_MCP_SPEED
					},
					{
						52,
						ObdeTro.GlobalEntityEnum.E_MCP_HEADING
					},
					{
						54,
						ObdeTro.GlobalEntityEnum.E_MCP_ALT
					},
					{
						56,
						ObdeTro.GlobalEntityEnum.E_MCP_VS
					},
					{
						58,
						ObdeTro.GlobalEntityEnum.E_MCP_COURSE2
					}
				};
				this.PrimaryIndexMap = new Dictionary<int, ObdeTro.GlobalEntityEnum>
				{
					{
						59,
						ObdeTro.GlobalEntityEnum.E_MCP_COURSE1
					},
					{
						49,
						ObdeTro.GlobalEntityEnum.E_MCP_SPEED
					},
					{
						51,
						ObdeTro.GlobalEntityEnum.E_MCP_HEADING
					},
					{
						53,
						ObdeTro.GlobalEntityEnum.E_MCP_ALT
					},
					{
						55,
						ObdeTro.GlobalEntityEnum.E_MCP_VS
					},
					{
						57,
						ObdeTro.GlobalEntityEnum.E_MCP_COURSE2
					}
				};
				// Seventeen indicator entities; the FCCA, AT and FCCB entries (227, 231, 229) have
				// no partner in LedIndices.
				this.IndicatorIndexMap = new Dictionary<ObdeTro.GlobalEntityEnum, int>
				{
					{
						ObdeTro.GlobalEntityEnum.I_MCP_FCCA,
						227
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_AT,
						231
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_N1,
						194
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_SPEED,
						196
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_VNAV,
						212
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_FCCB,
						229
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_LVLCHANGE,
						216
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_HDG_SEL,
						210
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_LNAV,
						214
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_VORLOC,
						208
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_APP,
						206
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_ALT_HOLD,
						204
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_VS,
						202
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_CMD_A,
						200
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_CMD_B,
						198
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_CWS_A,
						218
					},
					{
						ObdeTro.GlobalEntityEnum.I_MCP_CWS_B,
						220
					}
				};
				// Keys cover 1 through 22 except 5, giving 21 entries.
				this.StateIndexMap = new Dictionary<int, ObdeTro.GlobalEntityEnum>
				{
					{
						2,
						ObdeTro.GlobalEntityEnum.S_MCP_FD1
					},
					{
						4,
						ObdeTro.GlobalEntityEnum.S_MCP_AT
					},
					{
						6,
						ObdeTro.GlobalEntityEnum.S_MCP_N1
					},
					{
						7,
						ObdeTro.GlobalEntityEnum.S_MCP_SPEED
					},
					{
						21,
						ObdeTro.GlobalEntityEnum.S_MCP_CO
					},
					{
						22,
						ObdeTro.GlobalEntityEnum.S_MCP_SPEED_INT
					},
					{
						15,
						ObdeTro.GlobalEntityEnum.S_MCP_VNAV
					},
					{
						17,
						ObdeTro.GlobalEntityEnum.S_MCP_LEVEL_CHANGE
					},
					{
						14,
						ObdeTro.GlobalEntityEnum.S_MCP_HDG_SEL
					},
					{
						16,
						ObdeTro.GlobalEntityEnum.S_MCP_LNAV
					},
					{
						13,
						ObdeTro.GlobalEntityEnum.S_MCP_VORLOC
					},
					{
						12,
						ObdeTro.GlobalEntityEnum.S_MCP_APP
					},
					{
						20,
						ObdeTro.GlobalEntityEnum.S_MCP_ALT_INT
					},
					{
						11,
						ObdeTro.GlobalEntityEnum.S_MCP_ALT_HOLD
					},
					{
						10,
						ObdeTro.GlobalEntityEnum.S_MCP_VS
					},
					{
						9,
						ObdeTro.GlobalEntityEnum.S_MCP_CMD_A
					},
					{
						18,
						ObdeTro.GlobalEntityEnum.S_MCP_CWS_A
					},
					{
						1,
						ObdeTro.GlobalEntityEnum.S_MCP_AP_DISENGAGE
					},
					{
						8,
						ObdeTro.GlobalEntityEnum.S_MCP_CMD_B
					},
					{
						19,
						ObdeTro.GlobalEntityEnum.S_MCP_CWS_B
					},
					{
						3,
						ObdeTro.GlobalEntityEnum.S_MCP_FD2
					}
				};
			}

			/// <summary>
			/// A permutation of 0 to 4, static and shared by every MappedPanelBase instance; its
			/// length matches the five-entry bank-limit set.
			/// </summary>
			protected static int[] RotaryOrder = new int[]
			{
				2,
				3,
				4,
				0,
				1
			};
		}

		internal partial class DefaultPanelMap : CockpitBridge.MappedPanelBase
		{
			/// <summary>
			/// Overrides MappedPanelBase's 16, so a DefaultPanelMap reports 5 through any
			/// base-typed reference.
			/// </summary>
			protected override int? FallbackValue
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return 5;
				}
			}
		}
	}
}
