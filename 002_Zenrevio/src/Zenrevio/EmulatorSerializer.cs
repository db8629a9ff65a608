/*
 * Runs a timed sequence for one side, indexed by childSession, and turns the seconds counted since
 * its start into values by linear interpolation over the rows of managerLength, with
 * EngineFaultEnum faults changing the results. The constructor builds Failure objects whose onFail
 * and onReset handlers set or clear namesInitialized and call OrderMenuItem. RegisterReference
 * supplies the second fault source, pathDisposed, and starts or stops the sequence. While it runs,
 * EditPane, CopyImage, ProcessDirectory and CloseView each read the elapsed time through
 * EditStream and look up one table column. Reading EditStream can itself end the sequence, so
 * these readers share the running flag.
 */
using CyvoTor;
using BeldaLor;
using System;
using EngineFaultEnum = ZenreVio.DialogSite.EngineFaultEnum;

namespace ZenreVio
{
    internal sealed partial class EmulatorSerializer
    {
        private DateTime parentNames = DateTime.MinValue;
        /// <summary>
        /// True while a sequence runs. Only RegisterReference(true, ...) sets it;
        /// DisconnectTextFile and CopyImage clear it. Every table reader returns null while it is
        /// false.
        /// </summary>
        private bool parentVersion;
        /// <summary>
        /// Start time of the sequence. default(DateTime) means no start was ever stamped, and
        /// RegisterReference checks for that before it handles a stop.
        /// </summary>
        private DateTime propStoreLength;
        /// <summary>
        /// Seconds that EditStream subtracts once FormatXmlFile is true, so the count resumes from
        /// the 27-second cap.
        /// </summary>
        private double keywordsMap = 0.0;
        private bool dataAvailable;
        private bool activePath;
        private const double namesAvailable = 27.0;
        /// <summary>
        /// Lookup table. Column 0 holds the seconds, which must ascend. Columns 1 to 4 are read by
        /// CopyImage, ProcessDirectory, EditPane and CloseView.
        /// </summary>
        private double[,] managerLength;
        private Calibrator generatorAvailable;
        /// <summary>
        /// Fault set by the Failure handlers below. NavigateConnection reads it only when
        /// pathDisposed is null.
        /// </summary>
        internal EngineFaultEnum? namesInitialized;
        internal EngineFaultEnum? pathDisposed;
        /// <summary>
        /// 0 when constructed with true and 1 otherwise. It is the index into the per-side arrays
        /// of PathTree.EditClient.
        /// </summary>
        private int childSession;
        /// <summary>
        /// Start flag from the last RegisterReference call. When it and FormatXmlFile are both
        /// false, reading EditStream ends the sequence.
        /// </summary>
        private bool activeMessage;
        /// <summary>
        /// Last non-null EditPane value, returned in its place under HungStart.
        /// </summary>
        private double syncObject = 0.0;
        internal Failure messageHandle;
        internal Failure keywordsCount;

        public EmulatorSerializer(bool parentVersion)
        {
            this.childSession = ((!parentVersion) ? 1 : 0);
            string t = DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(47209), parentVersion ? 1 : 2);
            // The five fault Failures are built only when DatabaseHelper.keywordsCount.isEnabled,
            // and they are not kept in fields here. Each onFail puts one EngineFaultEnum value
            // into namesInitialized. Each onReset clears it and reruns OrderMenuItem.
            if (DatabaseHelper.keywordsCount.isEnabled)
            {
                string s = ComponentInfo.DisableDisk(t, NetworkConverter.AttachTemplate(47224));
                short[] anon = StreamType.DisableDisk(1);
                anon[0] = 80;
                Failure failure = new Failure(s, null, new ATA(anon), NetworkConverter.AttachTemplate(47245), NetworkConverter.AttachTemplate(47278), t, new FailGroupEnum[0]);
                failure.onFail += QuoteImage;
                failure.onReset += AttachRegistry;
                string s2 = ComponentInfo.DisableDisk(t, NetworkConverter.AttachTemplate(47297));
                short[] anon2 = StreamType.DisableDisk(1);
                anon2[0] = 80;
                Failure failure2 = new Failure(s2, null, new ATA(anon2), NetworkConverter.AttachTemplate(47334), NetworkConverter.AttachTemplate(47383), t, new FailGroupEnum[0]);
                failure2.onFail += GenerateAssistant;
                failure2.onReset += QuoteWindow;
                string s3 = ComponentInfo.DisableDisk(t, NetworkConverter.AttachTemplate(47418));
                short[] anon3 = StreamType.DisableDisk(1);
                anon3[0] = 80;
                Failure failure3 = new Failure(s3, null, new ATA(anon3), NetworkConverter.AttachTemplate(47441), NetworkConverter.AttachTemplate(47476), t, new FailGroupEnum[0]);
                failure3.onFail += ClearStore;
                failure3.onReset += DeployStub;
                string s4 = ComponentInfo.DisableDisk(t, NetworkConverter.AttachTemplate(47497));
                short[] anon4 = StreamType.DisableDisk(1);
                anon4[0] = 80;
                Failure value = new Failure(s4, null, new ATA(anon4), NetworkConverter.AttachTemplate(47510), NetworkConverter.AttachTemplate(47510), t, new FailGroupEnum[0]);
                value.onFail += CloseSymbol;
                value.onReset += RemoveTreeNode;
                string s5 = ComponentInfo.DisableDisk(t, NetworkConverter.AttachTemplate(47539));
                short[] anon5 = StreamType.DisableDisk(1);
                anon5[0] = 80;
                Failure value2 = new Failure(s5, null, new ATA(anon5), NetworkConverter.AttachTemplate(47564), NetworkConverter.AttachTemplate(47564), t, new FailGroupEnum[0]);
                value2.onFail += ClearContext;
                value2.onReset += EnableEditor;
            }
            EmulatorSerializer emulatorSerializer = this;
            string s6 = ComponentInfo.DisableDisk(t, NetworkConverter.AttachTemplate(47587));
            short[] anon6 = StreamType.DisableDisk(1);
            anon6[0] = 70;
            // Both onFail and onReset call OrderMenuItem, so its failed flag is read again on each
            // change. onFail also calls SplitPane.
            emulatorSerializer.messageHandle = new Failure(s6, null, new ATA(anon6), ComponentInfo.DisableDisk(t, NetworkConverter.AttachTemplate(47604)), NetworkConverter.AttachTemplate(47629), t, new FailGroupEnum[0]);
            this.messageHandle.onFail += OrderMenuItem;
            this.messageHandle.onReset += OrderMenuItem;
            this.messageHandle.onFail += delegate
            {
                PathTree.EditClient.SplitPane();
            };
            EmulatorSerializer emulatorSerializer2 = this;
            string s7 = ComponentInfo.DisableDisk(t, NetworkConverter.AttachTemplate(47658));
            short[] anon7 = StreamType.DisableDisk(1);
            anon7[0] = 70;
            // No handlers are attached to this Failure here.
            emulatorSerializer2.keywordsCount = new Failure(s7, null, new ATA(anon7), ComponentInfo.DisableDisk(t, NetworkConverter.AttachTemplate(47681)), NetworkConverter.AttachTemplate(47746), t, new FailGroupEnum[0]);
        }

        /// <summary>
        /// The fault passed to RegisterReference takes precedence over the handler fault.
        /// </summary>
        internal EngineFaultEnum? NavigateConnection
        {
            get
            {
                return pathDisposed ?? namesInitialized;
            }
        }

        /// <summary>
        /// ClearTemplate is told whether any fault or a messageHandle failure is present.
        /// DisableSymbol runs only when neither is present, this side's cut-off switch state is 0
        /// and fire.QuoteImage returns false.
        /// </summary>
        internal void OrderMenuItem()
        {
            bool flag = NavigateConnection.HasValue || messageHandle.failed;
            PathTree.EditClient.ClearTemplate(childSession, flag);
            if (!flag && PathTree.EditClient.fuel.cutOffSwitches[childSession].getState() == 0 && !PathTree.EditClient.fire.QuoteImage(childSession))
            {
                PathTree.EditClient.DisableSymbol(childSession);
            }
        }

        /// <summary>
        /// Setting the same value does nothing, so the offset is taken only on a real change.
        /// Example: turning it true 40 s after the start gives keywordsMap = 40 − 27 = 13. Before
        /// 27 s have passed, the offset is 0.
        /// </summary>
        public bool FormatXmlFile
        {
            get
            {
                return dataAvailable;
            }
            set
            {
                if (value == dataAvailable)
                {
                    return;
                }
                dataAvailable = value;
                if (parentVersion)
                {
                    double val = DateTime.Now.Subtract(propStoreLength).TotalSeconds;
                    keywordsMap = Math.Max(0.0, val - namesAvailable);
                }
                else
                {
                    keywordsMap = 0.0;
                }
            }
        }

        /// <summary>
        /// Seconds since the start. The count freezes at 27 while FormatXmlFile is false. Once it
        /// is true, keywordsMap is subtracted: with an offset of 13, 45 s of wall time gives 32.
        /// Reading this property has side effects.
        /// </summary>
        private double EditStream
        {
            get
            {
                double num = DateTime.Now.Subtract(propStoreLength).TotalSeconds;
                if (num > namesAvailable)
                {
                    if (FormatXmlFile)
                    {
                        num -= keywordsMap;
                    }
                    else
                    {
                        num = namesAvailable;
                    }
                }
                // Past 62 counted seconds with no fault, the sequence ends and nameAvailable is
                // set true.
                if (parentVersion && num > 37.0 + 15.0 + 10.0 && NavigateConnection == null)
                {
                    DisconnectTextFile(new bool?(true));
                }
                // With no start flag and FormatXmlFile false, the sequence ends and nameAvailable
                // becomes true only when no fault is active. The value computed above is still
                // returned.
                if (!activeMessage && !FormatXmlFile)
                {
                    DisconnectTextFile(null);
                }
                return num;
            }
        }

        /// <summary>
        /// Always ends the sequence. The parameter shadows the field, and this.parentVersion is the
        /// running flag. The argument goes into this side's nameAvailable; a null argument stands
        /// for "no fault active".
        /// </summary>
        private void DisconnectTextFile(bool? parentVersion)
        {
            this.parentVersion = false;
            if (parentVersion == null)
            {
                parentVersion = new bool?(NavigateConnection == null);
            }
            PathTree.EditClient.nameAvailable[childSession] = parentVersion.Value;
        }

        /// <summary>
        /// A new start begins from a clean state: no release recorded, no hold offset and no held
        /// curve value from an earlier start.
        /// </summary>
        private void IncreaseQueue()
        {
            activePath = false;
            parentNames = DateTime.MinValue;
            keywordsMap = 0.0;
            syncObject = 0.0;
        }

        /// <summary>
        /// A true flag restarts the sequence: it clears held state, sets the running flag and
        /// stamps the start time. A false flag acts only after some start was stamped. It ends the
        /// sequence with nameAvailable false when fewer than 50 seconds were counted or the fault
        /// is HungStart. Otherwise it marks activePath and stamps parentNames.
        /// </summary>
        internal void RegisterReference(bool parentVersion, EngineFaultEnum? propStoreLength)
        {
            pathDisposed = propStoreLength;
            this.activeMessage = parentVersion;
            if (parentVersion)
            {
                IncreaseQueue();
                this.parentVersion = true;
                this.propStoreLength = DateTime.Now;
            }
            else if (this.propStoreLength != default(DateTime))
            {
                // activeMessage was just set false, so this EditStream read can already end the
                // sequence through its own checks.
                if (EditStream < 50.0 || propStoreLength == EngineFaultEnum.HungStart)
                {
                    DisconnectTextFile(new bool?(false));
                }
                else
                {
                    activePath = true;
                }
                if (activePath)
                {
                    parentNames = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Reads column 3 and keeps each non-null result in syncObject. Under HungStart a null
        /// lookup, such as one past the table's end, returns that held value instead.
        /// </summary>
        internal double? EditPane()
        {
            if (!parentVersion)
            {
                return null;
            }
            double? num = HideNetwork(EditStream, 3);
            if (num.HasValue)
            {
                syncObject = num.Value;
            }
            else if (NavigateConnection.GetValueOrDefault() == EngineFaultEnum.HungStart && NavigateConnection.HasValue)
            {
                num = new double?(syncObject);
            }
            return num;
        }

        /// <summary>
        /// Reads column 1. Under HungStart the result is capped at 13 and is never null. NoN1
        /// returns 0 before the null check, so it never ends the sequence. In other cases a null
        /// lookup ends the sequence.
        /// </summary>
        internal double? CopyImage()
        {
            if (!parentVersion)
            {
                return null;
            }
            double? num = HideNetwork(EditStream, 1);
            if (NavigateConnection.GetValueOrDefault() == EngineFaultEnum.HungStart && NavigateConnection.HasValue)
            {
                if (!num.HasValue || num.GetValueOrDefault() > 13.0)
                {
                    num = new double?(13.0);
                }
            }
            if (NavigateConnection.GetValueOrDefault() == EngineFaultEnum.NoN1 && NavigateConnection.HasValue)
            {
                return new double?(0.0);
            }
            if (!num.HasValue)
            {
                parentVersion = false;
            }
            return num;
        }

        /// <summary>
        /// Reads column 2, capped at 50 under HungStart. Other null lookups are returned without
        /// ending the sequence.
        /// </summary>
        internal double? ProcessDirectory()
        {
            if (!parentVersion)
            {
                return null;
            }
            double? num = HideNetwork(EditStream, 2);
            if (NavigateConnection.GetValueOrDefault() == EngineFaultEnum.HungStart && NavigateConnection.HasValue)
            {
                if (!num.HasValue || num.GetValueOrDefault() > 50.0)
                {
                    num = new double?(50.0);
                }
            }
            return num;
        }

        /// <summary>
        /// Reads column 4. A non-null result becomes 0 when CopyRegistry returns false for this
        /// side.
        /// </summary>
        internal double? CloseView()
        {
            if (!parentVersion)
            {
                return null;
            }
            double? num = HideNetwork(EditStream, 4);
            if (num.HasValue && !PathTree.EditClient.CopyRegistry(childSession))
            {
                num = new double?(0.0);
            }
            return num;
        }

        /// <summary>
        /// Linear interpolation at time parentVersion in column propStoreLength. Example: rows (10,
        /// 100) and (20, 200) at 15 give 100 + 100 × 5/10 = 150. The divisor is positive because
        /// row i's key exceeds the time and row i−1's does not.
        /// </summary>
        public double? HideNetwork(double parentVersion, int propStoreLength)
        {
            int length = managerLength.GetLength(0);
            for (int i = 0; i < length; i++)
            {
                if (managerLength[i, 0] > parentVersion)
                {
                    // The time lies before the first key.
                    if (i == 0)
                    {
                        return null;
                    }
                    double num = parentVersion - managerLength[i - 1, 0];
                    double num2 = managerLength[i, 0] - managerLength[i - 1, 0];
                    double num3 = managerLength[i, propStoreLength] - managerLength[i - 1, propStoreLength];
                    return new double?(managerLength[i - 1, propStoreLength] + num3 * (num / num2));
                }
            }
            // The time is at or past the last key.
            return null;
        }

        public bool FreeNode
        {
            get
            {
                return parentVersion;
            }
        }

        /// <summary>
        /// True only under Hotstart or HotstartFF once EditPane reaches 350. That call also updates
        /// syncObject and can end the sequence through EditStream.
        /// </summary>
        internal bool EditRegistry()
        {
            if ((NavigateConnection.GetValueOrDefault() == EngineFaultEnum.Hotstart && NavigateConnection.HasValue) || (NavigateConnection.GetValueOrDefault() == EngineFaultEnum.HotstartFF && NavigateConnection.HasValue))
            {
                double? num = EditPane();
                if (num.HasValue && num.Value >= 350.0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Needs three things for this side: CloneAssistant above 56, the starter's noCutoutFailure
        /// failed, and DetachMethod true.
        /// </summary>
        public bool ViewResource
        {
            get
            {
                return PathTree.EditClient.CloneAssistant()[childSession] > 56.0 && (PathTree.EditClient.pneumatic.starters[childSession].noCutoutFailure.failed && PathTree.EditClient.pneumatic.DetachMethod()[childSession]);
            }
        }

        /// <summary>
        /// Each onFail handler overwrites namesInitialized, so the failure fired last wins. Each
        /// onReset clears it outright, even while another failure is still active.
        /// </summary>
        private void QuoteImage()
        {
            namesInitialized = EngineFaultEnum.Hotstart;
        }

        private void AttachRegistry()
        {
            namesInitialized = null;
            OrderMenuItem();
        }

        private void GenerateAssistant()
        {
            namesInitialized = EngineFaultEnum.HotstartFF;
        }

        private void QuoteWindow()
        {
            namesInitialized = null;
            OrderMenuItem();
        }

        private void ClearStore()
        {
            namesInitialized = EngineFaultEnum.HungStart;
        }

        private void DeployStub()
        {
            namesInitialized = null;
            OrderMenuItem();
        }

        private void CloseSymbol()
        {
            namesInitialized = EngineFaultEnum.NoN1;
        }

        private void RemoveTreeNode()
        {
            namesInitialized = null;
            OrderMenuItem();
        }

        private void ClearContext()
        {
            namesInitialized = EngineFaultEnum.NoIgnition;
        }

        private void EnableEditor()
        {
            namesInitialized = null;
            OrderMenuItem();
        }
    }
}
