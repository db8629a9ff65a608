/*
 * Models one aircraft radio whose active and standby frequencies are kept as integers in
 * hundredths, so 118.50 is held as 11850, and are parsed from and formatted back to strings.
 * Setting a value through a property writes it to the owning PathTree with AddResource, stamps
 * lastWrite and raises UpdateContext or ShowPath. processSlow and processState read values back
 * from the aircraft and from consumed global updates, changing the backing fields directly so
 * nothing is written back. The step methods move the whole part, the fraction, the ADF leading
 * digits or single 0 to 7 code digits, wrapping within a per-radio range. A navaid matching the
 * active frequency is looked up at most every five seconds and cached for distance, position,
 * ident and type-flag queries.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System.Collections.Concurrent;

namespace ZenreVio
{
        partial class QueueConverter : Element
        {

                /// <summary>
                /// The owning aircraft: target of every AddResource write and source of every
                /// CloseProcess readback.
                /// </summary>
                private PathTree aircraft;

                /// <summary>AM reception selected (the radio panel's AM switch; the HF radios light their AM lamp).</summary>
                public bool AMModulation;

                /// <summary>The radio of the id on the aircraft (CloseOptions makes each).</summary>
                internal QueueConverter(PathTree aircraft, RadioIDEnum id) : base(id.ToString())
                {
                        this.aircraft = aircraft;
                        this.id = id;
                }

                /// <summary>
                /// Navaid found by GenerateAssistant for the active value, or null; refreshed only
                /// through ExitBitmap's five-second throttle.
                /// </summary>
                internal CyvoTor.Navaid _databaseCache;
                /// <summary>
                /// Time of the last navaid lookup; it starts at DateTime.MinValue, so the first
                /// query always searches.
                /// </summary>
                private DateTime databaseCheck;

                public delegate void ContextConverter();

                /// <summary>
                /// Raised after the active value changes, whether it was set locally or read back
                /// from the aircraft.
                /// </summary>
                public event ContextConverter UpdateContext
                {
                        add { activeUpdateCallback += value; }
                        remove { activeUpdateCallback -= value; }
                }

                /// <summary>
                /// Raised after the standby value is set or read back; the setters raise it even on
                /// radios without a standby, where nothing is written to the aircraft.
                /// </summary>
                public event ContextConverter ShowPath
                {
                        add { standbyUpdateCallback += value; }
                        remove { standbyUpdateCallback -= value; }
                }

                /// <summary>
                /// Decides the frequency ranges, the step size, the power bus and whether a standby
                /// is kept on the aircraft.
                /// </summary>
                public RadioIDEnum id { get; private set; }

                /// <summary>
                /// Values as produced by EditRegistry; with the base parser these are hundredths,
                /// so 118.50 is 11850.
                /// </summary>
                int _active;
                int _standby;

                /// <summary>
                /// When true, ViewResource and AttachRegistry return the value unchanged, but their
                /// void overloads still assign it through the setter, so a write and an event still
                /// happen.
                /// </summary>
                public bool data
                {
                        get;
                        set;
                }

                /// <summary>
                /// Reflects the last processSlow check of the active NAV value; radios other than
                /// NAV1 and NAV2 keep the default false, and the flag is not updated during the
                /// one-second hold after a write.
                /// </summary>
                public bool isILSfreq
                {
                        get
                        {
                                return _isILSFreq;
                        }
                }

                ContextConverter activeUpdateCallback;
                ContextConverter standbyUpdateCallback;

                /// <summary>
                /// When set, processState consumes pending global updates for these two ids and
                /// applies them through activeInt and standbyInt.
                /// </summary>
                public GlobalEntityEnum? activeId;
                public GlobalEntityEnum? standbyId;
                public GlobalEntityEnum? tfcId;

                public GlobalEntityEnum? innerShaftId;
                public GlobalEntityEnum? outerShaftId;
                public GlobalEntityEnum? innerShaftActiveId;
                public GlobalEntityEnum? outerShaftActiveId;

                public GlobalEntityEnum? radioFreqId;
                public GlobalEntityEnum? standbyFreqId;

                /// <summary>
                /// Time of the last local write to the aircraft; processSlow skips its readback
                /// until one second after it.
                /// </summary>
                private DateTime lastWrite;

                /// <summary>
                /// Each switch supplies one character of an ATC code, in array order; processState
                /// reads them only when the array is not null.
                /// </summary>
                private ISwitch[] selectorSwitches;

                /// <summary>
                /// True only for the COM, NAV, ADF and HF radios listed; any other id keeps
                /// _standby locally and never writes it to the aircraft or reads it back.
                /// </summary>
                private bool hasStandby
                {
                        get
                        {
                                return
                                id == RadioIDEnum.COM1 ||
                                id == RadioIDEnum.COM2 ||
                                id == RadioIDEnum.COM3 ||
                                id == RadioIDEnum.NAV1 ||
                                id == RadioIDEnum.NAV2 ||
                                id == RadioIDEnum.ADF1 ||
                                id == RadioIDEnum.ADF2 ||
                                id == RadioIDEnum.HF1 ||
                                id == RadioIDEnum.HF2;
                        }
                }
                public String activeString
                {
                        get
                        {
                                return FreeNode(_active);
                        }
                        set
                        {
                                // Parsing comes first, so a malformed string throws before
                                // anything is written or raised.
                                _active = EditRegistry(value);

                                // The true flag marks the active slot, matching CloseProcess(id,
                                // true) in processSlow.
                                aircraft.AddResource(this.id, value, true);

                                SplitAssembly();
                                // Holds off processSlow's readback for one second, so the
                                // aircraft's older copy cannot replace the value just set.
                                lastWrite = System.DateTime.Now;
                        }
                }

                public String standbyString
                {
                        get
                        {
                                return FreeNode(_standby);
                        }
                        set
                        {
                                _standby = EditRegistry(value);

                                // Only radios that keep a standby push it to the aircraft and
                                // start the readback hold.
                                if (hasStandby)
                                {

                                        aircraft.AddResource(this.id, value, false);

                                        lastWrite = System.DateTime.Now;

                                }
                                // Raised whether or not the value went to the aircraft.
                                CleanFunction();
                        }
                }

                public virtual bool hasPower
                {
                        get
                        {
                                // With the configuration's uri flag off, power is not modelled and
                                // every radio counts as powered.
                                if (!DiskSet.instance.configuration.uri)
                                { return true; }

                                // ADF2, COM2 and NAV2 depend on transfer bus 1; every other id,
                                // including ADF1, COM1 and NAV1, depends on the DC standby bus.
                                switch (this.id)
                                {
                                        case RadioIDEnum.ADF2:
                                        case RadioIDEnum.COM2:
                                        case RadioIDEnum.NAV2:
                                                return PathTree.EditClient.electrical.transferBus[1].isActive();
                                }

                                return PathTree.EditClient.electrical.DCStandbyBus.isActive();
                        }
                }

                /// <summary>
                /// Same write, event and time stamp as activeString's setter, but taking the
                /// integer with no parsing.
                /// </summary>
                public int activeInt
                {
                        get
                        {
                                return _active;
                        }
                        set
                        {
                                _active = value;
                                // The aircraft receives the text FreeNode formats from the new
                                // integer.
                                aircraft.AddResource(this.id, activeString, true);

                                SplitAssembly();
                                lastWrite = System.DateTime.Now;
                        }
                }

                public int standbyInt
                {
                        get
                        {
                                return _standby;
                        }
                        set
                        {
                                _standby = value;

                                if (hasStandby)
                                {

                                        aircraft.AddResource(this.id, standbyString, false);

                                        lastWrite = System.DateTime.Now;
                                }
                                CleanFunction();

                        }
                }

                //////////////////

                private void SplitAssembly()
                {
                        if (activeUpdateCallback != null) { activeUpdateCallback(); }
                }

                private void CleanFunction()
                {
                        if (standbyUpdateCallback != null) { standbyUpdateCallback(); }
                }

                /// <summary>
                /// Checks whether typed text suits this radio, using half-open ranges in
                /// hundredths: NAV takes 108.00 to 117.99, COM 118.00 to 135.99, ADF 20.00 to
                /// 174.99. Any parse failure is caught and gives false; ids not listed pass once
                /// parsing succeeds.
                /// </summary>
                internal virtual bool HideNetwork(String frequency)
                {
                        try
                        {
                                int radioValue = EditRegistry(frequency);
                                switch (id)
                                {
                                        case RadioIDEnum.NAV1:
                                        case RadioIDEnum.NAV2:
                                                if (!(radioValue >= 10800 && radioValue < 11800)) { return false; }
                                                break;
                                        case RadioIDEnum.COM1:
                                        case RadioIDEnum.COM2:
                                        case RadioIDEnum.COM3:
                                                if (!(radioValue >= 11800 && radioValue < 13600)) { return false; }
                                                break;
                                        case RadioIDEnum.ADF1:
                                        case RadioIDEnum.ADF2:
                                                if (!(radioValue >= 2000 && radioValue < 17500)) { return false; }
                                                break;
                                        case RadioIDEnum.ATC:
                                                // Each character must be a digit from 0 to 7, so
                                                // 1200 passes and 1280 fails.
                                                foreach (char c in frequency)
                                                {
                                                        if (!(char.IsDigit(c) && c <= '7')) { return false; }
                                                }
                                                break;
                                }

                                return true;
                        }
                        catch { }
                        return false;
                }

                internal virtual String FreeNode(int frequency)
                {
                        // Gives the template the whole part and the hundredths separately: 11805
                        // supplies 118 and 5.
                        return String.Format(NetworkConverter.AttachTemplate(174352), frequency / 100, frequency % 100);
                }

                /// <summary>
                /// A single fractional digit counts as tenths: "118.5" gives 11850, "118.05" gives
                /// 11805 and "118" gives 11800.
                /// </summary>
                internal virtual int EditRegistry(String frequency)
                {
                        // Any part after a second dot is ignored; int.Parse throws on a
                        // non-numeric part, which HideNetwork catches.
                        String[] splitValue = frequency.Split('.');
                        int value;
                        value = int.Parse(splitValue[0]) * 100;
                        if (splitValue.Count() > 1)
                        {
                                int temp = int.Parse(splitValue[1]);
                                if (splitValue[1].Count() == 1)
                                {
                                        temp *= 10;
                                }
                                value += temp;
                        }
                        return value;
                }

                /// <summary>
                /// Steps the standby fraction; the two-argument form picks the side.
                /// </summary>
                internal virtual void ViewResource(int steps)
                {
                        ViewResource(steps, false);
                }

                internal virtual void ViewResource(int steps, bool active)
                {
                        // The result is assigned through the property, so it is written to the
                        // aircraft and raises the matching event.
                        int result = ViewResource(steps, active ? activeInt : standbyInt);
                        if (active) { activeInt = result; }
                        else { standbyInt = result; }
                }

                /// <summary>
                /// Moves only the hundredths and never carries into the whole part; COM radios step
                /// by 2, all others by 5.
                /// </summary>
                internal virtual int ViewResource(int steps, int frequency)
                {
                        if (data) { return frequency; };

                        int multi = id == RadioIDEnum.COM1 || id == RadioIDEnum.COM2 || id == RadioIDEnum.COM3 ? 2 : 5;
                        int radioString = frequency % 100;
                        radioString += steps * multi;

                        // Going below zero wraps to the top of the fraction: 95 for non-COM
                        // radios, 98 for COM, which the next check lowers to 97.
                        if (radioString < 0)
                        {
                                radioString = 100 - multi;
                        }
                        // COM fractions are nudged so the steps run 00, 02, 05, 07, 10, 12, 15: 02
                        // plus 2 gives 04, raised to 05; 05 minus 2 gives 03, lowered to 02.
                        if (multi == 2)
                        {
                                if (radioString % 10 == 4 || radioString % 10 == 9) { radioString += 1; }
                                if (radioString % 10 == 8 || radioString % 10 == 3) { radioString -= 1; }
                        }

                        // Past 99 the fraction wraps to 00 with no carry: COM 11897 plus one step
                        // gives 99, raised to 100, so 11800.
                        if (radioString >= 100) { radioString = 0; }
                        frequency = (frequency / 100 * 100) + radioString;
                        return frequency;
                }

                /// <summary>
                /// On ADF radios, steps the thousands and above of the active value, the tens of
                /// the whole part, wrapping between 2 and 17: 3550 stepped +1 gives 4550, and 17550
                /// stepped +1 gives 2550. Other radios only get the flag set.
                /// </summary>
                internal virtual void QuoteImage(int steps)
                {
                        hasHunderds = true;
                        if (this.id == RadioIDEnum.ADF1 || this.id == RadioIDEnum.ADF2)
                        {
                                int min = 2; int max = 17;
                                int result = activeInt / 1000; result += steps;
                                if (result > max) { result = min; }
                                else if (result < min) { result = max; }

                                this.activeInt = (activeInt % 1000) + 1000 * result;
                        }
                }

                internal virtual void AttachRegistry(int steps)
                {
                        AttachRegistry(steps, false);
                }

                internal virtual void AttachRegistry(int steps, bool active)
                {
                        int result = AttachRegistry(steps, active ? activeInt : standbyInt);
                        if (active) { activeInt = result; }
                        else { standbyInt = result; }
                }

                /// <summary>
                /// Steps the whole part within an inclusive per-radio range, keeping the
                /// hundredths; past either end it jumps to the other end.
                /// </summary>
                internal virtual int AttachRegistry(int steps, int frequency)
                {
                        if (data) { return frequency; };

                        int max, min;
                        if ((id == RadioIDEnum.COM1 || id == RadioIDEnum.COM2 || id == RadioIDEnum.COM3))
                        {
                                max = 136;
                                min = 118;
                        }
                        else if (id == RadioIDEnum.NAV1 || id == RadioIDEnum.NAV2)
                        {
                                max = 118;
                                min = 108;
                        }
                        else
                        {
                                // Any other id uses 20 to 175.
                                min = 20;
                                max = 175;
                        }
                        int addition = frequency / 100;
                        addition += steps;

                        // For example, NAV 11850 stepped +1 gives 119, above 118, so 108 and
                        // 10850.
                        if (addition > max) { addition = min; }
                        else if (addition < min) { addition = max; }

                        frequency = (frequency % 100) + (100 * addition);

                        return frequency;
                }

                /// <summary>
                /// Changes one decimal digit of activeInt, digit 0 being the units, keeping it
                /// within 0 to 7; the other digits stay as they are.
                /// </summary>
                private void ShowTemplate(int digit, int steps)
                {
                        int multiplier = 1;
                        for (int i = 0; i < digit; i++)
                        {
                                multiplier *= 10;
                        }
                        int switchValue = activeInt / multiplier % 10;
                        // remainder is activeInt with the chosen digit set to zero.
                        int remainder = activeInt - (multiplier * switchValue);
                        switchValue += steps;
                        // Any result above 7 becomes 0 and any below 0 becomes 7: 1270 with digit
                        // 1 stepped +1 gives 8, so 1200.
                        if (switchValue > 7) { switchValue = 0; }
                        if (switchValue < 0) { switchValue = 7; }
                        activeInt = remainder + (switchValue * multiplier);
                }

                /// <summary>
                /// Asks the selcal unit about this radio's id only while powered and not failed;
                /// the answer is kept in a local.
                /// </summary>
                internal void GenerateEditor()
                {
                        if (!hasPower || failed) { return; }

                        bool selcalFound = this.aircraft.communication.selcal.FindSelection(this.id);
                }


                /// <summary>
                /// On a change of state, sends beacon filters for COM1, COM2 and COM3 on channels 0
                /// to 2, all enabled when the new state is 1 and disabled otherwise, at volume 100,
                /// whichever radio calls it.
                /// </summary>
                private void OpenPackage(int previousState, int newState)
                {
                        if (newState != previousState)
                        {
                                BeaconDescriptor b1 = new BeaconDescriptor() { channel = 0, enabled = newState == 1 ? true : false, filterType = FilterTypeEnum.BEACON, volume = 100, radio = RadioIDEnum.COM1 };
                                BeaconDescriptor b2 = new BeaconDescriptor() { channel = 1, enabled = newState == 1 ? true : false, filterType = FilterTypeEnum.BEACON, volume = 100, radio = RadioIDEnum.COM2 };
                                BeaconDescriptor b3 = new BeaconDescriptor() { channel = 2, enabled = newState == 1 ? true : false, filterType = FilterTypeEnum.BEACON, volume = 100, radio = RadioIDEnum.COM3 };

                                if (b1 != null && b2 != null)
                                {
                                        AudioService.Instance.SetBeacons(new BeaconDescriptor[] { b1, b2, b3 });
                                }
                        }
                }

                /// <summary>
                /// On a change of state, sets test mode on the DME receiver and on either the ILS
                /// or the VOR receiver while the new state is 1; NAV1 uses index 0 and any other id
                /// index 1.
                /// </summary>
                private void ChangeActivator(int previousState, int newState)
                {
                        if (previousState != newState)
                        {
                                aircraft.navigation.dmeReceivers[id == RadioIDEnum.NAV1 ? 0 : 1].testMode = (newState == 1);

                                
                                // Uses the ILS flag from the last processSlow pass; the receiver
                                // not chosen keeps its previous test mode.
                                if (this.isILSfreq)
                                {
                                        aircraft.navigation.ilsReceivers[id == RadioIDEnum.NAV1 ? 0 : 1].testMode = (newState == 1);
                                            
                                }
                                else {
                                        aircraft.navigation.vorReceivers[id == RadioIDEnum.NAV1 ? 0 : 1].testMode = (newState == 1);
                                }
                                
                        }
                }

                /// <summary>
                /// Builds a navigation-domain switch named from a template and the one-based index,
                /// bound to the global id of entity, with nine position labels.
                /// </summary>
                private ISwitch DisableVector(int index, int position, GlobalEntityEnum entity)
                {
                        String name = DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(174381), index + 1);
                        GlobalEntityId globalId = StubDesigner.DisableDisk(entity);
                        Domain domain = Domain.Navigation;

                        return new Switch(name, globalId, domain, new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(38663), NetworkConverter.AttachTemplate(20408), NetworkConverter.AttachTemplate(20414), NetworkConverter.AttachTemplate(52626), NetworkConverter.AttachTemplate(20411), NetworkConverter.AttachTemplate(31220), NetworkConverter.AttachTemplate(52629) , NetworkConverter.AttachTemplate(52632) });
                }

                public override void processSlow(double elapsed)
                {
                        // Skips the whole pass, the ILS check included, until one second after the
                        // last local write.
                        if (lastWrite.AddSeconds(1).CompareTo(DateTime.Now) > 0)
                        {
                                return;
                        }

                        // The readback is assigned to _active directly, so it is not written back
                        // and lastWrite is left alone.
                        string available = aircraft.CloseProcess(id, true);

                        if (available != null)
                        {
                                int frequency = EditRegistry(available);
                                if (frequency != _active)
                                {
                                        _active = frequency;
                                        SplitAssembly();
                                }
                        }


                        // ILS channels here are 108.00 to 111.95 with an odd tenths digit: 10910
                        // gives 1091, odd, so ILS; 10900 gives 1090, even, so not ILS.
                        if (id == RadioIDEnum.NAV1 || id == RadioIDEnum.NAV2)
                        {
                                if (activeInt >= 10800 && activeInt < 11200)
                                {

                                        _isILSFreq = (Math.Abs((activeInt / 10) % 2) == 1);
                                }
                                else
                                {
                                        _isILSFreq = false;
                                }

                        }
                }

                public override void processState()
                {
                        string s;
                        int? value;

                        // Consumed updates go through the setters, so they are written to the
                        // aircraft and raise the events.
                        if (activeId.HasValue)
                        {
                                value = SolutionList.QuoteImage.consumeUpdate(StubDesigner.DisableDisk(activeId.Value), out s);
                                if (value.HasValue) { activeInt = value.Value; }
                        }

                        if (standbyId.HasValue)
                        {
                                value = SolutionList.QuoteImage.consumeUpdate(StubDesigner.DisableDisk(standbyId.Value), out s);
                                if (value.HasValue) { standbyInt = value.Value; }
                        }


                        // When no selector switch is at state 0, state n gives the digit n minus 1
                        // (state 1 is '0', state 8 is '7'), and the ATC radio's active code is
                        // replaced if ResourceSet.DisableDisk approves the new string against the
                        // current one.
                        if (selectorSwitches != null)
                        {
                                ISwitch[] switches = selectorSwitches;
                                if (switches.All(s2 => s2.getState() != 0))
                                {
                                        string value2 = new string(switches.Select(s2 => (char)('0' + (s2.getState() - 1))).ToArray());
                                        if (ResourceSet.DisableDisk(value2, PathTree.EditClient.currentId[RadioIDEnum.ATC].activeString))
                                        {
                                                PathTree.EditClient.currentId[RadioIDEnum.ATC].activeString = value2;
                                        }
                                        // Returns whether or not the code changed, so the standby
                                        // readback is skipped on that pass.
                                        return;
                                }
                        }

                        // The standby readback sets _standby directly, as processSlow does for the
                        // active side, but with no one-second hold.
                        if (hasStandby)
                        {
                                string available = aircraft.CloseProcess(id, false);
                                // A null readback ends the pass.
                                if (available == null) { return; }
                                int value2 = EditRegistry(available);
                                if (value2 != _standby)
                                {
                                        _standby = value2;
                                        CleanFunction();
                                }
                        }
                }

                /// <summary>
                /// Swaps through the setters, standby first, so both sides are written to the
                /// aircraft and both events fire, the active one last.
                /// </summary>
                public void EnableMenu()
                {
                        int stor = standbyInt;
                        standbyInt = activeInt;
                        activeInt = stor;
                }

                /// <summary>
                /// ADF, HF and ATC/TCAS ids get their own subclasses; any other id uses this class
                /// directly.
                /// </summary>
                public static QueueConverter CloseOptions(PathTree parent, RadioIDEnum radioId)
                {
                        switch (radioId)
                        {
                                case RadioIDEnum.ADF1:
                                case RadioIDEnum.ADF2: return new GroupQueue(parent, radioId);
                                case RadioIDEnum.HF1:
                                case RadioIDEnum.HF2: return new PathManager(parent, radioId);
                                case RadioIDEnum.ATC:
                                case RadioIDEnum.TCAS: return new ViewCollection(parent, radioId);
                                default: return new QueueConverter(parent, radioId);
                        }
                }

                private Boolean _isILSFreq;

                /// <summary>
                /// Picks the closest navaid of type 1, 2 or 4 whose frequency, times 100, equals
                /// the active value. The result is null when none match. The scaled frequency is
                /// rounded to the nearest hundredth before comparing.
                /// </summary>
                internal virtual void GenerateAssistant(double latitude, double longitude)
                {
                        // Each call filters and sorts the full navaid list by distance; the public
                        // queries below reach it only through ExitBitmap's throttle.
                        _databaseCache = DataBase.instance.getNavaids().Where(UpdateMethod).
                        OrderBy
                        ((navaid) => BeldaLor.util.distance(latitude, longitude, navaid.lat, navaid.lon)).
                        FirstOrDefault();
                }

                private void ExitBitmap(double latitude, double longitude)
                {

                        // Refreshes at most once every five seconds; positions passed in between
                        // are not used, so a retune or a move may show up to five seconds late.
                        if (DateTime.Now.Subtract(databaseCheck).TotalSeconds < 5)
                        {
                                return;
                        }

                        databaseCheck = DateTime.Now;
                        GenerateAssistant(latitude, longitude);
                }

                /// <summary>
                /// Distance between the cached station and the position, as util.distance computes
                /// it; 0 is returned both when no station is cached and when the position is on the
                /// station.
                /// </summary>
                public double SaveXmlFile(double latitude, double longitude)
                {
                        ExitBitmap(latitude, longitude);
                        if (_databaseCache != null)
                        {
                                return util.distance(_databaseCache.lat, _databaseCache.lon, latitude, longitude);
                        }
                        return 0;
                }

                /// <summary>
                /// The position of the tuned station (the cached navaid); valid is false, and the
                /// position 0, when none is cached.
                /// </summary>
                public void EditAddin(double latitude, double longitude, out double stationLat, out double stationLon, out bool valid)
                {
                        ExitBitmap(latitude, longitude);
                        valid = _databaseCache != null;
                        stationLat = valid ? _databaseCache.lat : 0;
                        stationLon = valid ? _databaseCache.lon : 0;
                }

                /// <summary>
                /// Ident of the cached station, or null when none is cached.
                /// </summary>
                public string ProcessAction(double latitude, double longitude)
                {
                        ExitBitmap(latitude, longitude);
                        if (_databaseCache != null)
                        {
                                return _databaseCache.ident;
                        }
                        return null;
                }

                /// <summary>
                /// Packs the cached navaid's type into flags: 0x1 for types 4, 6 or 9, 0x2 for
                /// types 2 or 3, and 0x4 when none is cached. The type sets do not overlap, so the
                /// result is 0, 1, 2 or 4; a type 1 station gives 0.
                /// </summary>
                internal byte BatchBuildLine(double latitude, double longitude)
                {
                        byte state = 0;
                        ExitBitmap(latitude, longitude);
                        if (_databaseCache != null)
                        {
                                if (_databaseCache.type == 4 || _databaseCache.type == 6 || _databaseCache.type == 9)
                                {
                                        state |= 0x1;
                                }
                        }
                        if (_databaseCache != null)
                        {
                                if (_databaseCache.type == 2 || _databaseCache.type == 3)
                                {
                                        state |= 0x2;
                                }
                        }
                        if (_databaseCache == null)
                        {
                                state |= 0x4;
                        }
                        return state;
                }


                /// <summary>
                /// Forwards to ChangeActivator only while not failed and powered; a state change
                /// outside that time is not applied later.
                /// </summary>
                private void ResolveDrive(int previousState, int newState)
                {
                        if (!failed)
                        {
                                if (hasPower)
                                {
                                        ChangeActivator(previousState, newState);
                                }
                        }
                }

                /// <summary>
                /// Forwards to OpenPackage under the same failed and power conditions.
                /// </summary>
                private void DisposeToolbox(int previousState, int newState)
                {
                        if (!failed)
                        {
                                if (hasPower)
                                {
                                        OpenPackage(previousState, newState);
                                }
                        }
                }

                /// <summary>
                /// Reports activeInt with a scale of 100, so 11850 reads as 118.50, or -1 when
                /// unpowered.
                /// </summary>
                private double TogglePciture(out int scale)
                {
                        scale = 100;
                        return hasPower ? activeInt : -1;
                }

                /// <summary>
                /// Assigns through the property, so the value is written to the aircraft and raises
                /// the event.
                /// </summary>
                private void FreeToolbar(int value)
                {
                        activeInt = value;
                }


                /// <summary>
                /// The standby counterpart of TogglePciture, with the same scale and -1 when
                /// unpowered.
                /// </summary>
                private double FindPlugin(out int scale)
                {
                        scale = 100;
                        return hasPower ? standbyInt : -1;
                }

                private void OpenStub(int value)
                {
                        standbyInt = value;
                }

                /// <summary>
                /// Swaps active and standby once, on the change into state 1; staying at 1 or
                /// changing to any other state does nothing.
                /// </summary>
                private void BuildBookmark(int previousState, int newState)
                {
                        if (previousState != newState)
                        {
                                if (newState == 1)
                                {
                                        EnableMenu();
                                }
                        }
                }

                /// <summary>
                /// Each of these four steps one code digit: ShowXmlFile the hundreds, EnableAddin
                /// the thousands, DisposePane the units and FindXmlFile the tens.
                /// </summary>
                private void ShowXmlFile(int steps)
                {
                        ShowTemplate(2, steps);
                }

                private void EnableAddin(int steps)
                {
                        ShowTemplate(3, steps);
                }

                private void DisposePane(int steps)
                {
                        ShowTemplate(0, steps);
                }

                private void FindXmlFile(int steps)
                {
                        ShowTemplate(1, steps);
                }

                /// <summary>
                /// GenerateImage and RegisterOutline step the standby and active fraction;
                /// CheckTreeNode and DeployQueue step the standby and active whole part.
                /// </summary>
                private void GenerateImage(int steps)
                {
                        ViewResource(steps);
                }

                private void RegisterOutline(int steps)
                {
                        ViewResource(steps, true);
                }

                private void CheckTreeNode(int steps)
                {
                        AttachRegistry(steps);
                }

                private void DeployQueue(int steps)
                {
                        AttachRegistry(steps, true);
                }


                /// <summary>
                /// Both step the ADF leading digits on the active side; neither touches standby.
                /// </summary>
                private void CloneStream(int steps)
                {
                        QuoteImage(steps);
                }
                private void ConnectPciture(int steps)
                {
                        QuoteImage(steps);
                }

                /// <summary>
                /// Set to true by every QuoteImage call, for any radio.
                /// </summary>
                bool hasHunderds;

                /// <summary>
                /// Reads activeInt when the filter runs, so a retune is matched on the next
                /// refresh.
                /// </summary>
                private bool UpdateMethod(CyvoTor.Navaid navaid)
                {
                        return ((navaid.type == 1 || navaid.type == 2 || navaid.type== 4 ) && (int)Math.Round(navaid.freq * 100) == (activeInt));
                }

        }
}
