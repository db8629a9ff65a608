/*
 * Declares the helper types nested in PcitureLayout for exchanging data with a SimConnect-based
 * simulator. It has three kinds of type: small classes that hold state for callbacks, Pack = 1
 * sequential structs whose byte layouts are marshalled to or from unmanaged memory, and enums
 * whose ordinal values serve as numeric IDs. PaneList pairs a parsed weather observation with an
 * AutoResetEvent so a waiting thread learns when FormatContext has finished. FormFactory compares
 * a stored reference time against timestamped Network entries, and az filters string/double tuples
 * by a text marker. The structs carry no logic, so their correctness rests entirely on field
 * order, field types and fixed string sizes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using LockheedMartin.Prepar3D.SimConnect;
using GalveVio.Weather;

namespace ZenreVio
{
    internal sealed partial class PcitureLayout :
        ImageType
    {
        private sealed partial class az
        {
            /// <summary>
            /// Returns true only when the tuple's string is non-null and does not contain the
            /// marker text produced by NetworkConverter.AttachTemplate(100840). A null string
            /// yields false rather than throwing. The tuple itself must be non-null, because Item1
            /// is read without a check.
            /// </summary>
            internal bool SortDeployment(Tuple<string, double> parentVersion)
            {
                if (parentVersion.Item1 != null)
                {
                    return !parentVersion.Item1.Contains(NetworkConverter.AttachTemplate(100840));
                }
                return false;
            }
        }

        /// <summary>
        /// Holds a reference time so that AttachTemplate can act as a predicate over uint-keyed
        /// dictionary entries. The field must be set before the predicate runs. Otherwise it stays
        /// DateTime.MinValue, every subtraction gives a negative span, and every entry tests false.
        /// </summary>
        private sealed class FormFactory
        {
            public DateTime parentVersion;

            /// <summary>
            /// True when the entry's timestamp is more than five seconds earlier than the stored
            /// reference time. Example: with a reference of 12:00:10, an entry at 12:00:04 gives
            /// 6.0 s and so returns true. An entry at 12:00:05 gives exactly 5.0 s, which is not
            /// greater, so it returns false. Entries later than the reference give a negative span
            /// and also return false.
            /// </summary>
            internal bool AttachTemplate(KeyValuePair<uint, Tuple<DateTime, Network>> parentVersion)
            {
                return this.parentVersion.Subtract(parentVersion.Value.Item1).TotalSeconds > 5.0;
            }
        }

        /// <summary>
        /// Links a parsed observation to an AutoResetEvent. FormatContext fills parentVersion and
        /// then sets the event, so a thread waiting on propStoreLength can read parentVersion once
        /// its wait returns.
        /// </summary>
        private sealed class PaneList
        {
            public Observation parentVersion;
            /// <summary>
            /// Must be assigned before FormatContext runs, because Set is called on it
            /// unconditionally. As an AutoResetEvent it releases one waiting thread and then resets
            /// itself.
            /// </summary>
            public AutoResetEvent propStoreLength;

            /// <summary>
            /// Takes the raw payload as object so it matches the ReferenceInvoker signature. A null
            /// payload skips parsing but still signals the event, so a waiter is not left blocked.
            /// </summary>
            internal void FormatContext(object parentVersion)
            {
                if (parentVersion != null)
                {
                    // AddinLayout.DisableDisk yields the SimConnect weather-observation record;
                    // its szMetar field supplies the METAR text parsed below. This call sits
                    // outside the try, so only the Observation construction is guarded.
                    SIMCONNECT_RECV_WEATHER_OBSERVATION observation = AddinLayout.DisableDisk(parentVersion);
                    // Any exception from building the Observation is discarded. On a parse failure
                    // parentVersion keeps its previous value (null if never set), and the event is
                    // still set below.
                    try
                    {
                        this.parentVersion = new Observation(observation.szMetar, true);
                    }
                    catch
                    {
                    }
                }
                // Sits after both the null check and the try, so each call that gets this far
                // releases the waiter whether or not an observation was produced.
                propStoreLength.Set();
            }
        }

        /// <summary>
        /// Sequential with Pack = 1, so fields sit back to back in declaration order with no
        /// padding: two ints, 8 bytes. The layout must match the unmanaged data it is copied to or
        /// from, so fields cannot be reordered or retyped freely.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct CommandService
        {
            public int parentVersion;
            public int propStoreLength;
        }

        /// <summary>
        /// Three doubles, 24 bytes. It is internal rather than private, so code elsewhere in the
        /// assembly can name it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct ConditionSite
        {
            public double parentVersion;
            public double propStoreLength;
            public double keywordsMap;
        }

        /// <summary>
        /// Members take consecutive values from 0, with REQUEST_1 = 0 through
        /// CALCULATED_SPEED_REQUEST = 9. Each ID therefore depends on position: inserting or
        /// reordering members shifts later values, while appending keeps existing ones.
        /// </summary>
        private enum DATA_REQUESTS
        {
            REQUEST_1,
            WEIGHT_REQUEST,
            PAYLOADNAME_REQUEST,
            TCAS_REQUEST,
            REMOVE_AI,
            CREATE_AI,
            REQUEST_AIRCRAFT_DATA,
            REQUEST_CREATEWINDSHEAR,
            REQUEST_MAX,
            CALCULATED_SPEED_REQUEST
        }

        /// <summary>
        /// Uses the same positional numbering, from InputDataStruct = 0 to CalculatedSpeedStruct =
        /// 15.
        /// </summary>
        private enum DEFINITIONS
        {
            InputDataStruct,
            flightControlsStruct,
            fuelControlStruct,
            fuelModeControlStruct,
            TCASDataStruct,
            OBSControlStruct,
            PayloadControlStruct,
            PayloadNameStruct,
            RepositionStruct,
            FreezeStruct,
            AttitudeStruct,
            throttleControlStruct,
            EngineFail,
            flapControlStruct,
            FreezeStructAlt,
            CalculatedSpeedStruct
        }

        /// <summary>
        /// Nine fixed 64-character inline strings. Under the struct's default ANSI character set
        /// each takes 64 bytes, 576 bytes in all. When reading from unmanaged memory, each string
        /// ends at the first null in its buffer. A longer managed string is truncated to fit.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DeviceToken
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string parentVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string propStoreLength;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string keywordsMap;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string dataAvailable;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string activePath;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string managerLength;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string parentNames;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string generatorAvailable;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string namesAvailable;
        }

        /// <summary>
        /// Four doubles, four ints, then four more doubles. With Pack = 1 the ints occupy bytes
        /// 32–47 and the second double group starts at byte 48, for 80 bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DirectoryEventArgs
        {
            public double parentVersion;
            public double propStoreLength;
            public double keywordsMap;
            public double dataAvailable;
            public int activePath;
            public int managerLength;
            public int parentNames;
            public int generatorAvailable;
            public double namesAvailable;
            public double namesInitialized;
            public double pathDisposed;
            public double childSession;
        }

        /// <summary>
        /// Three doubles, 24 bytes; the same shape as ConditionSite but a distinct type.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DiskSettings
        {
            public double parentVersion;
            public double propStoreLength;
            public double keywordsMap;
        }

        /// <summary>
        /// Two ints, 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DriveType
        {
            public int parentVersion;
            public int propStoreLength;
        }

        /// <summary>
        /// One int, 4 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct EditorLoader
        {
            public int parentVersion;
        }

        /// <summary>
        /// Group1 has the value 0.
        /// </summary>
        private enum Event_Groups
        {
            Group1
        }

        /// <summary>
        /// Nine doubles, 72 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct MenuTable
        {
            public double parentVersion;
            public double propStoreLength;
            public double keywordsMap;
            public double dataAvailable;
            public double activePath;
            public double managerLength;
            public double parentNames;
            public double generatorAvailable;
            public double namesAvailable;
        }

        /// <summary>
        /// Six doubles, 48 bytes. It is the value payload inside the dictionary entries that
        /// FormFactory.AttachTemplate tests.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Network
        {
            public double parentVersion;
            public double propStoreLength;
            public double keywordsMap;
            public double dataAvailable;
            public double activePath;
            public double managerLength;
        }

        /// <summary>
        /// Two ints, 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct PathAttribute
        {
            public int parentVersion;
            public int propStoreLength;
        }

        /// <summary>
        /// Highest has the value 0.
        /// </summary>
        private enum Priority
        {
            Highest
        }

        /// <summary>
        /// One int, 4 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct ProcessEditor
        {
            public int parentVersion;
        }

        /// <summary>
        /// Two doubles, 16 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct QueueInvoker
        {
            public double parentVersion;
            public double propStoreLength;
        }

        /// <summary>
        /// Has the same shape as PaneList.FormatContext (void return, one object parameter), so
        /// that method can be bound to this delegate.
        /// </summary>
        private delegate void ReferenceInvoker(object data);

        /// <summary>
        /// Positional values start at PAUSE = 0. There are 70 members, so ADF2_COMPLETE_SET = 69,
        /// and inserting a member renumbers everything after it.
        /// </summary>
        private enum SIM_EVENTS
        {
            PAUSE,
            PAUSE_ON,
            PAUSE_OFF,
            SETNAV1ACTIVE,
            SETNAV1STANDBY,
            SETNAV2ACTIVE,
            SETNAV2STANDBY,
            SETCOM1ACTIVE,
            SETCOM1STANDBY,
            SETCOM2ACTIVE,
            SETCOM2STANDBY,
            SETXPDR,
            SETADF1,
            SETADF2,
            SETPITOTHEAT,
            SETPUSHBACK,
            SELECT_1,
            SELECT_2,
            SLEW_SET,
            SETSLEW_FWD,
            SETSLEW_SIDE,
            SETSLEW_ALT,
            SETZULU_HOURS,
            SETZULU_MINUTES,
            SETZULU_DAY,
            SETZULU_YEAR,
            SETCLOCK_HOURS,
            SETCLOCK_MINUTES,
            STROBES_SET,
            LANDING_LIGHTS_SET,
            TOGGLE_TAXI_LIGHTS,
            TOGGLE_LOGO_LIGHTS,
            TOGGLE_WING_LIGHTS,
            TOGGLE_NAV_LIGHTS,
            TOGGLE_RECOG_LIGHTS,
            TOGGLE_CABIN_LIGHTS,
            TOGGLE_BEACON_LIGHTS,
            TOGGLE_STROBE_LIGHTS,
            TOGGLE_PANEL_LIGHTS,
            RELOAD,
            TOGGLE_FUEL_VALVE1,
            TOGGLE_FUEL_VALVE2,
            KEY_AVIONICS_MASTER_SET,
            SIM_RATE,
            SIM_RATE_INCR,
            SIM_RATE_DECR,
            COM1_TRANSMIT_SELECT,
            COM2_TRANSMIT_SELECT,
            COM_RECEIVE_ALL_SET,
            PROSIM_LL_FIXED_LEFT,
            PROSIM_LL_FIXED_RIGHT,
            PROSIM_LL_RETRACT_LEFT,
            PROSIM_LL_RETRACT_RIGHT,
            PROSIM_RWY_TURN_LEFT,
            PROSIM_RWY_TURN_RIGHT,
            PROSIM_WHEEL_WELL_LIGHTS,
            PROSIM_WING_LIGHTS,
            PROSIM_MODULE,
            ADDITIONAL_VIEW_1,
            ADDITIONAL_VIEW_2,
            NAV1_WHOLE_SET,
            NAV2_WHOLE_SET,
            NAV1_SET,
            NAV2_SET,
            COM1_WHOLE_SET,
            COM2_WHOLE_SET,
            COM1_SET,
            COM2_SET,
            ADF_COMPLETE_SET,
            ADF2_COMPLETE_SET
        }

        /// <summary>
        /// Mixes ints, doubles, fixed 8-character strings and SIMCONNECT_DATA_LATLONALT fields.
        /// With Pack = 1 each field follows the previous one directly; for example, propStoreLength
        /// starts at byte 4, right after the leading int, rather than at 8. Any insertion or type
        /// change shifts every later offset, so edits must keep the order of the unmanaged data it
        /// mirrors.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct ServerAttribute
        {
            public int parentVersion;
            public double propStoreLength;
            public double keywordsMap;
            public double dataAvailable;
            public double activePath;
            public double managerLength;
            public double parentNames;
            public double generatorAvailable;
            public double namesAvailable;
            public double namesInitialized;
            public double pathDisposed;
            public double childSession;
            public double activeMessage;
            public double messageHandle;
            public double keywordsCount;
            public double syncObject;
            public double parentMessage;
            public double namesHandle;
            public double propStoreMap;
            public double nodeAvailable;
            public double addressCollection;
            public double filterID;
            public double lastPropStore;
            public double uri;
            public double logDisposed;
            public double nextValues;
            public double outputMap;
            public double logID;
            public double queryEnabled;
            public double currentId;
            public double containerHandle;
            public double colorLength;
            public double outputHandle;
            public int firstLine;
            public int queryHandle;
            public int syncObjectMap;
            public int nameAvailable;
            public int variableCount;
            public int previousCancel;
            public double rootNode;
            public double cancelHandle;
            public double fontMap;
            public double lastGenerator;
            public double namePosition;
            public double parentQuery;
            public double urlCount;
            public int timerInstance;
            public int activeVariable;
            public double filterHandle;
            public double categoryMap;
            public double parentFilter;
            public double firstWindow;
            public double parentWrapper;
            public double childCancel;
            public double logCache;
            public double generatorHeader;
            public double idHeader;
            public double queryCount;
            public double categoryCollection;
            public double nextLock;
            public double windowInitialized;
            public double syncObjectID;
            public double filterSet;
            public double uriInitialized;
            public double idPosition;
            public double generatorInstance;
            public double colorMap;
            public double dataHandle;
            public double addressHandle;
            public double queryInstance;
            public double containerSet;
            public double activeValues;
            public double idLength;
            public int lockCache;
            public double optionsHandle;
            public double activeLine;
            public double messageMap;
            public double handlerSet;
            public int parentTimer;
            public int lineCollection;
            public int categoryInstance;
            public int reasonCache;
            public int colorID;
            public int firstVariable;
            public int lockMap;
            public int containerCache;
            public int parentLine;
            public int queryInitialized;
            public int previousVersion;
            /// <summary>
            /// Each of these four strings occupies 8 bytes inline under the default ANSI character
            /// set.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string valuesAvailable;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string childVariable;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string windowEnabled;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string queryToken;
            public int categoryCache;
            public int currentManager;
            public int nextCancel;
            public int outputLength;
            public int rootQuery;
            public int firstUrl;
            public int sessionDisposed;
            public double filter;
            public double previousManager;
            public int rootFont;
            public int lineHandle;
            public double logLength;
            public double nameToken;
            public double lastKeywords;
            public double cancelCache;
            public double currentTimer;
            public double parentCaption;
            public int filterDisposed;
            public int dataList;
            public int currentCategory;
            public int parentColor;
            public int windowInstance;
            public int activeGenerator;
            public int lastCategory;
            public int parentOutput;
            public int nextManager;
            public int syncObjectToken;
            public int childOutput;
            public int nextSyncObject;
            public double valuesID;
            public double childAddress;
            /// <summary>
            /// SIMCONNECT_DATA_LATLONALT is three doubles (latitude, longitude, altitude), so each
            /// of these two fields spans 24 bytes.
            /// </summary>
            public SIMCONNECT_DATA_LATLONALT timerAvailable;
            public SIMCONNECT_DATA_LATLONALT childPath;
            public double outputInitialized;
            public double namesCache;
            public int addressLength;
            public int nameInitialized;
            public double activeTimer;
            public double generatorEnabled;
            public double versionID;
            public double namesCount;
            public double handlerHeader;
            public double nextPath;
            public double lockAvailable;
            public double versionInitialized;
            public double managerInitialized;
            public double optionsLength;
            public double reasonSet;
            public double firstOutput;
            public double previousCaption;
            public double lockCount;
            public double containerPosition;
            public double firstOptions;
            public int lastCancel;
            public int containerEnabled;
            public int activeWrapper;
            public int cancelEnabled;
            public int childHandler;
            public int dataCount;
            public int firstName;
            public double userDataSet;
        }

        /// <summary>
        /// One int, 4 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct SymbolContext
        {
            public int parentVersion;
        }
    }
}
