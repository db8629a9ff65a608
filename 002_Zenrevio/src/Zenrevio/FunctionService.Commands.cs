/*
 * Runs text commands for FunctionService. Each private handler takes (command, data, arg, extra)
 * and parses arg, or a number in brackets taken from command. It then writes the result into
 * keywordsMap, PathTree.EditClient, an entry of keywordsMap.alternates, or keywordsMap.routes[0].
 * A handler returns null when it accepts the input, and a string from
 * NetworkConverter.AttachTemplate when it rejects it; some pass on what a route or
 * SelectionStream.activePath call returns. Many choose a branch by testing command or a stored
 * value with ActionConverter.DisableDisk. The syncObject and messageHandle fields carry over
 * between calls, so later commands build on what earlier ones left.
 */
using ObdeTro;
using System;
using System.Linq;

namespace ZenreVio
{
    internal sealed partial class FunctionService : ICDUGlobal, PaneEditor
    {
        /// <summary>
        /// The AddinToken state is bound to this and holds the command and the parsed number, so
        /// the Action passed to CheckComponent has its own copy of both.
        /// </summary>
        private string positionUpdate(string command, string data, string arg, string extra)
        {
            AddinToken state = new AddinToken();
            state.keywordsMap = this;
            state.propStoreLength = command;
            // Only two ranges get past this test: 0.5 to 0.85 and 200 to 330, both inclusive. For
            // example, 1, 3 and 150 are all rejected by one of the middle clauses.
            if (!double.TryParse(arg, out state.parentVersion) || (state.parentVersion > 0.85 && state.parentVersion < 3) || state.parentVersion < 0.5 || state.parentVersion > 330 || (state.parentVersion > 1 && state.parentVersion < 200))
                return NetworkConverter.AttachTemplate(18950);

            // A value from the low range is scaled to the same scale as the high one, so 0.78
            // becomes 78.
            if (state.parentVersion < 1)
                state.parentVersion *= 100;

            CheckComponent(NetworkConverter.AttachTemplate(69786), new System.Action(state.DetachPciture));

            // The cast truncates, so 250.7 is stored as mode 250.
            keywordsMap.modDesMode = (DomainContext.climbModeEnum)(int)state.parentVersion;
            return null;
        }
        private string CMDAPUP(string command, string data, string arg, string extra)
        {
            // The flag is set before CheckComponent is called with ConnectSymbol, so that callback
            // already sees edCancel as true. CMDAPOut sets it back to false.
            keywordsMap.edCancel = true;
            QuoteImage.CheckComponent(NetworkConverter.AttachTemplate(70122), new System.Action(ConnectSymbol));
            return null;
        }
        private string CMDAPOut(string command, string data, string arg, string extra)
        {
            keywordsMap.edCancel = false;
            RemoveStream();
            return null;
        }
        private string CMDUPout(string command, string data, string arg, string extra)
        {
            RemoveStream();
            // The cruise mode is passed by ref, so DisableDisk acts on the field in keywordsMap
            // itself. The two handlers below do the same for the descent and climb modes.
            ConfigInvoker.DisableDisk(ref keywordsMap.modCrzMode);
            return null;
        }
        private string CMDindexDown(string command, string data, string arg, string extra)
        {
            RemoveStream();
            ConfigInvoker.DisableDisk(ref keywordsMap.modDesMode);
            // The default speed restriction flag for descent is cleared along with the mode.
            keywordsMap.defaultSpeedRestrictionDesMod = false;
            return null;
        }
        private string CMDindexUP(string command, string data, string arg, string extra)
        {
            RemoveStream();
            ConfigInvoker.DisableDisk(ref keywordsMap.modClimbMode);
            keywordsMap.defaultSpeedRestrictionClimbMod = false;
            return null;
        }
        private string vbaWaypointSet(string command, string data, string arg, string extra)
        {
            // With no arg, the waypoint is reset to ContextSettings.parentVersion and no parsing
            // is done.
            if (arg == null)
            {
                keywordsMap.vbaWaypoint = ContextSettings.parentVersion;
                return null;
            }

            // The array from TextFileConverter.DisableDisk(1) gets '/' as its first entry and is
            // used as the split separator; later handlers build their '[', ';' and ' ' separators
            // the same way.
            char[] separator = TextFileConverter.DisableDisk(1);
            separator[0] = '/';
            string[] parts = arg.Split(separator);
            int value;
            // arg must have exactly two parts, and the second must pass ProcessDatabase. "ABC/250"
            // gives "ABC" and 250, but "A/B/C" or a plain "ABC" is rejected.
            if (IconHelper.DisableDisk(parts) != 2 || !ProcessDatabase(parts[1], out value))
                return NetworkConverter.AttachTemplate(18950);

            return keywordsMap.routes[0].UpdateSymbol(parts[0], value, command);
        }
        private string SelectWhen(string command, string data, string arg, string extra)
        {
            string[] messageSplit;
            int index;
            char[] separator = TextFileConverter.DisableDisk(1);
            separator[0] = '[';
            messageSplit = command.Split(separator);
            // The number in brackets is 1-based and changed to 0-based: "X[3]" splits into "X" and
            // "3]", the closing bracket is cut off, and the index is 2. int.Parse throws if the
            // text in the brackets is not a number.
            index = int.Parse(messageSplit[1].Substring(0, messageSplit[1].Length - 1)) - 1;

            return keywordsMap.routes[0].ClearActivator(index, command, arg);
        }
        private string exitLine(string command, string data, string arg, string extra)
        {
            int fileSub0;
            int files;
            string[] marks;
            char[] pathArray = TextFileConverter.DisableDisk(1);
            pathArray[0] = '[';
            marks = command.Split(pathArray);
            // Unlike SelectWhen, the number in brackets is not shifted.
            fileSub0 = int.Parse(marks[1].Substring(0, marks[1].Length - 1));
            // The number is split into a quotient and a remainder by 3, so 7 gives files 2 and
            // dirs 1.
            files = fileSub0 / 3;
            int dirs = fileSub0 % 3;
            return keywordsMap.routes[0].SortStub(files, dirs, arg);
        }
        private string desForecastSet(string command, string data, string arg, string extra)
        {
            char[] separator = TextFileConverter.DisableDisk(1);
            separator[0] = '/';
            string[] parts = arg.Split(separator);
            int on, off;
            // Both halves must parse as integers. If arg is not exactly two parts, it is rejected.
            if (IconHelper.DisableDisk(parts) == 2 && int.TryParse(parts[0], out on) && int.TryParse(parts[1], out off))
            {
                // Values under 1000 are multiplied by 100. So "100/250" is stored as 10000 and
                // 25000, while "12000/5" is stored as 12000 and 500.
                if (on < 1000)
                    on *= 100;
                if (off < 1000)
                    off *= 100;

                int[] alts = QueueHelper.DisableDisk(2);
                alts[0] = on;
                alts[1] = off;
                keywordsMap.desForecastTaiAlts = alts;
                SelectControl(NetworkConverter.AttachTemplate(70145));
                return null;
            }
            return NetworkConverter.AttachTemplate(18950);
        }
        private string runwayConditionToggle(string command, string data, string arg, string extra)
        {
            // The condition cycles through three template values: 70158 goes to 70161, 70161 goes
            // to 46302, and any other value, including 46302, goes back to 70158.
            string condition = keywordsMap.runwayCondition;
            if (ActionConverter.DisableDisk(condition, NetworkConverter.AttachTemplate(70158)))
                keywordsMap.runwayCondition = NetworkConverter.AttachTemplate(70161);
            else if (ActionConverter.DisableDisk(condition, NetworkConverter.AttachTemplate(70161)))
                keywordsMap.runwayCondition = NetworkConverter.AttachTemplate(46302);
            else
                keywordsMap.runwayCondition = NetworkConverter.AttachTemplate(70158);

            // AllocateImage runs after each change of condition.
            keywordsMap.AllocateImage();
            return null;
        }
        private string searchSettingToggle(string command, string data, string arg, string extra)
        {
            // The same three-step cycle as the runway condition: 20414 goes to 20411, 20411 goes
            // to 70164, and anything else goes back to 20414. The value is kept on
            // PathTree.EditClient, not on keywordsMap.
            string setting = PathTree.EditClient.SearchBuilder;
            if (ActionConverter.DisableDisk(setting, NetworkConverter.AttachTemplate(20414)))
                PathTree.EditClient.SearchBuilder = NetworkConverter.AttachTemplate(20411);
            else if (ActionConverter.DisableDisk(setting, NetworkConverter.AttachTemplate(20411)))
                PathTree.EditClient.SearchBuilder = NetworkConverter.AttachTemplate(70164);
            else
                PathTree.EditClient.SearchBuilder = NetworkConverter.AttachTemplate(20414);

            return null;
        }
        private string runwaySlopeSet(string command, string data, string arg, string extra)
        {
            char[] separator = TextFileConverter.DisableDisk(1);
            separator[0] = '/';
            string[] parts = arg.Split(separator);
            // If the slope part is empty, the slope is left as it is. So "/90" changes only the
            // heading.
            if (parts[0].Length > 0)
            {
                float slope;
                // Two substrings are swapped for others before parsing. A slope outside -30 to 30
                // inclusive is rejected.
                if (!float.TryParse(parts[0].Replace(NetworkConverter.AttachTemplate(70177), NetworkConverter.AttachTemplate(38551)).Replace(NetworkConverter.AttachTemplate(66655), NetworkConverter.AttachTemplate(7423)), out slope) || slope > 30 || slope < -30)
                    return NetworkConverter.AttachTemplate(18950);

                // The slope is stored before the heading is checked, so "2/abc" keeps the new
                // slope 2 and still returns the rejection string.
                keywordsMap.runwaySlope = slope;
            }
            // The heading part is optional; it is read only when a second part exists and is not
            // empty.
            if (IconHelper.DisableDisk(parts) > 1 && parts[1].Length > 0)
            {
                int heading;
                if (!int.TryParse(parts[1], out heading))
                    return NetworkConverter.AttachTemplate(18950);

                keywordsMap.runwayHeading = heading;
            }
            return null;
        }
        private string vdinc(string command, string data, string arg, string extra)
        {
            if (arg == null)
            {
                // With no arg, thrustReduction is passed by ref to DomainScope.DisableDisk. With
                // an arg, any integer is accepted, with no range check.
                DomainScope.DisableDisk(ref keywordsMap.thrustReduction);
            }
            else
            {
                int vs;
                if (!int.TryParse(arg, out vs))
                    return NetworkConverter.AttachTemplate(18950);
                keywordsMap.thrustReduction = vs;
            }

            return null;
        }
        private string flchdec(string command, string data, string arg, string extra)
        {
            // The result of testing command against template 70180 decides whether the engine-out
            // height or the normal one is changed.
            var engineOut = ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70180));

            if (arg == null)
            {
                if (engineOut)
                    DomainScope.DisableDisk(ref keywordsMap.eoAccelHeight);
                else
                    DomainScope.DisableDisk(ref keywordsMap.accelHeight);
            }
            else
            {
                int alt;
                // The height must be an integer from 400 to 9999 inclusive.
                if (!int.TryParse(arg, out alt) || alt < 400 || alt > 9999)
                    return NetworkConverter.AttachTemplate(18950);

                if (engineOut)
                    keywordsMap.eoAccelHeight = alt;
                else
                    keywordsMap.accelHeight = alt;
            }

            return null;
        }
        private string CMDAReDnwn(string command, string data, string arg, string extra)
        {

            // Off the ground the command does nothing and returns null.
            if (!PathTree.EditClient.onGround)
                return null;



            // restoreAlt is worked out again on every press, both when cutBack is turned on and
            // when it is turned off. It is the value from ToggleAddin plus actRestoreHeight, cut
            // to an int.
            keywordsMap.restoreAlt = (int)(keywordsMap.ToggleAddin() + keywordsMap.actRestoreHeight);


            keywordsMap.cutBack = !keywordsMap.cutBack;



            return null;
        }
        private string stubTimeout(string command, string data, string arg, string extra)
        {
            keywordsMap.qrhOn = !keywordsMap.qrhOn;


            return null;
        }
        private string closeAcBtn(string command, string data, string arg, string extra)
        {
            // closeAcBtn passes data, and the public EnableMenuItem passes its own argument, to
            // the same SelectionStream.activePath.UpdateEmulator call.
            return SelectionStream.activePath.UpdateEmulator(data);
        }
        public string EnableMenuItem(string temp)
        {
            return SelectionStream.activePath.UpdateEmulator(temp);
        }
        private string defaultError(string command, string data, string arg, string extra)
        {
            // The first 13 characters of command are dropped, so command must be at least that
            // long or Substring throws. What is left, for example "NAME[4]", gives the name "NAME"
            // and the index 4, with no shift to 0-based.
            command = command.Substring(13);
            string[] commandSplit;
            string name;
            int index;
            char[] formArray = TextFileConverter.DisableDisk(1);
            formArray[0] = '[';
            commandSplit = command.Split(formArray);
            name = commandSplit[0];
            index = int.Parse(commandSplit[1].Substring(0, commandSplit[1].Length - 1));
            return SelectionStream.activePath.LoadResource(name, index);
        }
        private string PACKToggled(string command, string data, string arg, string extra)
        {
            keywordsMap.IANGlideslopeOn = !keywordsMap.IANGlideslopeOn;

            return null;
        }
        private string PACKOff(string command, string data, string arg, string extra)
        {
            // Flips ground power availability. Only when it is made available is checkLightState
            // also cleared.
            if (PathTree.EditClient.electrical.groundPower.available)
            {
                PathTree.EditClient.electrical.groundPower.available = false;
            }
            else
            {
                PathTree.EditClient.electrical.groundPower.available = true;
                PathTree.EditClient.electrical.groundPower.checkLightState = false;
            }

            return null;
        }
        private string xpdrInc(string command, string data, string arg, string extra)
        {
            // A connected ground air source is disconnected. A disconnected one is connected only
            // if it is available; otherwise nothing changes.
            if (PathTree.EditClient.pneumatic.groundPneumatic.connected)
            {
                PathTree.EditClient.pneumatic.groundPneumatic.connected = false;
            }
            else if (PathTree.EditClient.pneumatic.groundPneumatic.available)
            {
                PathTree.EditClient.pneumatic.groundPneumatic.connected = true;
            }

            return null;
        }
        private string crzDec(string command, string data, string arg, string extra)
        {
            // Command 70211 cycles messageHandle through 70253, 70258 and 70269, and any other
            // value goes back to 70253. Command 70228 uses that choice.
            if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70211)))
            {
                string mode = messageHandle;
                if (ActionConverter.DisableDisk(mode, NetworkConverter.AttachTemplate(70253)))
                    messageHandle = NetworkConverter.AttachTemplate(70258);
                else if (ActionConverter.DisableDisk(mode, NetworkConverter.AttachTemplate(70258)))
                    messageHandle = NetworkConverter.AttachTemplate(70269);
                else
                    messageHandle = NetworkConverter.AttachTemplate(70253);
            }
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70228)))
            {
                // InsertDatabase switches between 3 and the value chosen by messageHandle. From 3,
                // template 70253 gives 0, 70258 gives 2, and 70269 gives 1. An unknown
                // messageHandle leaves it at 3.
                if (PathTree.EditClient.InsertDatabase == 3)
                {
                    string mode = messageHandle;
                    if (ActionConverter.DisableDisk(mode, NetworkConverter.AttachTemplate(70253)))
                        PathTree.EditClient.InsertDatabase = 0;
                    else if (ActionConverter.DisableDisk(mode, NetworkConverter.AttachTemplate(70258)))
                        PathTree.EditClient.InsertDatabase = 2;
                    else if (ActionConverter.DisableDisk(mode, NetworkConverter.AttachTemplate(70269)))
                        PathTree.EditClient.InsertDatabase = 1;
                }
                else
                {
                    PathTree.EditClient.InsertDatabase = 3;
                }
            }
            return null;
        }
        private string applyStep(string command, string data, string arg, string extra)
        {
            // The DatabaseSerializer is bound to this. Its parentVersion gets the waypoint name
            // below, for the FormatContext callback.
            DatabaseSerializer state = new DatabaseSerializer();
            state.propStoreLength = this;
            // Command 70280 calls UpdateEmulator, resets syncObject to
            // ClientDictionary.parentVersion and stops, so the next entry starts a new waypoint.
            if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70280)))
            {
                UpdateEmulator(NetworkConverter.AttachTemplate(70297));
                syncObject = ClientDictionary.parentVersion;
                return null;
            }

            char[] nameSeparator = TextFileConverter.DisableDisk(1);
            nameSeparator[0] = ';';
            // The waypoint name is the text in data before the first ';'.
            state.parentVersion = data.Split(nameSeparator)[0];
            CyvoTor.Waypoint[] found = CyvoTor.DataBase.instance.getWaypoint(state.parentVersion, true);
            // A name that the database finds, but whose first match gives null through
            // IconEventArgs.DisableDisk, is rejected.
            if (ActionSerializer.DisableDisk(found) != 0 && IconEventArgs.DisableDisk(found[0]) == null)
                return NetworkConverter.AttachTemplate(18950);

            // With no match, syncObject keeps the waypoint left by earlier calls. This is how the
            // latitude, longitude and reference entries add up over several commands.
            syncObject = ActionSerializer.DisableDisk(found) == 0 ? syncObject : IconEventArgs.DisableDisk(found[0]);
            if (syncObject == null)
            {
                // A new private waypoint starts with no position. NaN in lat and lon marks it as
                // not yet placed.
                syncObject = new CyvoTor.PrivateWaypoint(state.parentVersion);
                syncObject.lat = syncObject.lon = double.NaN;
            }

            if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70318)))
            {
                double latitude;
                // EditMenuItem parses the latitude and BatchBuildClient the longitude. Setting
                // only one of them leaves the other NaN, so nothing is committed until both are
                // set.
                if (!EditMenuItem(arg, out latitude))
                    return NetworkConverter.AttachTemplate(18950);
                syncObject.lat = latitude;
            }
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70331)))
            {
                double longitude;
                if (!BatchBuildClient(arg, out longitude))
                    return NetworkConverter.AttachTemplate(18950);
                syncObject.lon = longitude;
            }
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70344)))
            {
                string ident = arg;
                // If the ident holds a ';', only the part after the first ';' is used, wrapped in
                // template 26208 on both sides.
                if (ident.Contains(';'))
                {
                    char[] separator = TextFileConverter.DisableDisk(1);
                    separator[0] = ';';
                    ident = WindowFactory.DisableDisk(NetworkConverter.AttachTemplate(26208), ident.Split(separator)[1], NetworkConverter.AttachTemplate(26208));
                }
                CyvoTor.Waypoint[] matches = CyvoTor.DataBase.instance.getWaypoint(ident);
                if (ActionSerializer.DisableDisk(matches) == 0)
                    return NetworkConverter.AttachTemplate(18950);

                // When the ident matches more than one waypoint, the list is handed to
                // routes[0].ChangeStore for a choice, and that call's result is returned. Nothing
                // is stored here.
                if (ActionSerializer.DisableDisk(matches) > 1)
                {
                    string title = ComponentInfo.DisableDisk(state.parentVersion, NetworkConverter.AttachTemplate(18555));
                    return keywordsMap.routes[0].ChangeStore(command, title, arg, matches, 0, 0);
                }

                // Setting a reference clears lat and lon, so the position must be worked out again
                // from the radial and distance.
                syncObject.refIdent = matches[0].id;
                syncObject.lat = syncObject.lon = double.NaN;
            }
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70357)))
            {
                char[] separator = TextFileConverter.DisableDisk(1);
                separator[0] = '/';
                string[] parts = arg.Split(separator);
                float radial, distance;
                // arg must be "radial/distance" with both parts parsing as floats, for example
                // "270/12.5".
                if (IconHelper.DisableDisk(parts) != 2 || !float.TryParse(parts[0], out radial) || !float.TryParse(parts[1], out distance))
                    return NetworkConverter.AttachTemplate(18950);

                syncObject.dist = distance;
                syncObject.rad = radial;
                syncObject.lat = syncObject.lon = double.NaN;
            }

            // A waypoint with no lat and lon but with a distance and a reference is placed from
            // that reference. The radial is read as magnetic and changed to true at the reference
            // before BeldaLor.util.translate moves the distance along it.
            if (syncObject != null && double.IsNaN(syncObject.lat) && double.IsNaN(syncObject.lon) && syncObject.dist.HasValue && syncObject.refIdent.HasValue)
            {
                CyvoTor.Waypoint reference = CyvoTor.DataBase.instance.getWaypoint(syncObject.refIdent.Value);
                BeldaLor.util.translate(reference.lat, reference.lon, CyvoTor.MagDec.instance.magneticToTrue(syncObject.rad.Value, reference.lat, reference.lon), syncObject.dist.Value, out syncObject.lat, out syncObject.lon);
            }

            // The waypoint is committed through the state's FormatContext callback only once both
            // coordinates are numbers.
            if (syncObject != null && !double.IsNaN(syncObject.lat) && !double.IsNaN(syncObject.lon))
                CheckComponent(NetworkConverter.AttachTemplate(70297), new System.Action(state.FormatContext));

            return null;
        }
        private string runwayExtensionSet(string command, string data, string arg, string extra)
        {
            float value;
            if (!float.TryParse(arg, out value))
                return NetworkConverter.AttachTemplate(18950);

            // Command 70378 sets the extension distance (1 to 25 inclusive), and 70405 sets the
            // flight path angle (2 to 5.5 inclusive).
            if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70378)))
            {
                if (value < 1 || value > 25)
                    return NetworkConverter.AttachTemplate(18950);

                keywordsMap.runwayExtDist = value;
                // The angle defaults to 3 the first time a distance is set, and a later angle
                // entry replaces it.
                if (!keywordsMap.runwayExtFPA.HasValue)
                    keywordsMap.runwayExtFPA = 3f;
            }
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70405)))
            {
                if (value < 2 || value > 5.5)
                    return NetworkConverter.AttachTemplate(18950);

                keywordsMap.runwayExtFPA = value;
            }

            // The route is updated, and SaveSymbol(0) called, only once a distance exists. An
            // angle entered before any distance is just stored. For example, distance 10 with no
            // angle calls ResolveMethod(10, 3).
            if (keywordsMap.runwayExtDist.HasValue)
            {
                keywordsMap.routes[0].ResolveMethod(keywordsMap.runwayExtDist.Value, keywordsMap.runwayExtFPA ?? 3f);
                SaveSymbol(0);
            }
            return null;
        }
        private string navaidUpdateToggle(string command, string data, string arg, string extra)
        {
            // Each of four commands flips one navaid update flag: DME, VOR, LOC or GPS. Any other
            // command changes nothing.
            if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70434)))
                keywordsMap.dmeUpdate = !keywordsMap.dmeUpdate;
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70455)))
                keywordsMap.vorUpdate = !keywordsMap.vorUpdate;
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70476)))
                keywordsMap.locUpdate = !keywordsMap.locUpdate;
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70497)))
                keywordsMap.gpsUpdate = !keywordsMap.gpsUpdate;

            return null;
        }
        private string tankFuelSet(string command, string data, string arg, string extra)
        {
            // Command 70518 only flips queryHandle and skips the fuel entry.
            if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70518)))
            {
                PathTree.EditClient.queryHandle = !PathTree.EditClient.queryHandle;
                return null;
            }

            char[] separator = TextFileConverter.DisableDisk(1);
            separator[0] = '[';
            // Only the first character after '[' is read, so the tank number is one digit.
            int tank = int.Parse(command.Split(separator)[1].Substring(0, 1));
            double value;
            if (!double.TryParse(arg, out value))
                return NetworkConverter.AttachTemplate(18950);

            // The entered number goes through OptionsOptions.DetachPciture.GenerateStream to
            // become a Weight. That weight is then capped at 13066 kg for tank 1 and at 3915 kg
            // for every other tank.
            BeldaLor.Weight weight = OptionsOptions.DetachPciture.GenerateStream(value);
            if (tank == 1)
            {
                if (weight.kg > 13066)
                    weight.kg = 13066;
            }
            else if (weight.kg > 3915)
            {
                weight.kg = 3915;
            }

            PathTree.EditClient.syncObjectMap[tank] = weight;
            return null;
        }
        private string alternateFieldSet(string command, string data, string arg, string extra)
        {
            char[] separator = TextFileConverter.DisableDisk(1);
            separator[0] = '[';
            string[] parts = command.Split(separator);
            // Index 0 to 4 picks from keywordsMap.alternates, and 5 and up picks from
            // keywordsMap.nearestAirports with 5 taken off. The index is a single digit read after
            // '['.
            int index = int.Parse(parts[1].Substring(0, 1));
            AddinTable alternate = index >= 5 ? keywordsMap.nearestAirports[index - 5] : keywordsMap.alternates[index];

            char[] space = TextFileConverter.DisableDisk(1);
            space[0] = ' ';
            // The field name is what follows the first space in the text before '['. Without a
            // space, the [1] lookup throws.
            string field = parts[0].Split(space, 2)[1];

            // Field 70539 replaces or clears the slot in keywordsMap.alternates itself, whatever
            // alternate was read above. The other fields change the alternate object in place and
            // do nothing when it is null.
            if (ActionConverter.DisableDisk(field, NetworkConverter.AttachTemplate(70539)))
            {
                if (arg == null)
                {
                    keywordsMap.alternates[index] = null;
                }
                else
                {
                    CyvoTor.Airport airport = CyvoTor.Airport.getByIcao(arg);
                    if (airport == null)
                        return NetworkConverter.AttachTemplate(69265);
                    keywordsMap.alternates[index] = new AddinTable(airport);
                }
            }
            else if (ActionConverter.DisableDisk(field, NetworkConverter.AttachTemplate(70548)))
            {
                if (alternate != null)
                    alternate.propStoreLength = !alternate.propStoreLength;
            }
            else if (ActionConverter.DisableDisk(field, NetworkConverter.AttachTemplate(22883)))
            {
                if (alternate != null)
                {
                    if (arg == null)
                    {
                        alternate.activePath = ComponentList.parentVersion;
                    }
                    else
                    {
                        // The parse result is stored before the null check, so an unreadable wind
                        // leaves activePath null as well as returning the rejection string.
                        alternate.activePath = CyvoTor.WindVector.parse(arg);
                        if (alternate.activePath == null)
                            return NetworkConverter.AttachTemplate(18950);
                    }
                }
            }
            else if (ActionConverter.DisableDisk(field, NetworkConverter.AttachTemplate(70565)))
            {
                if (alternate != null)
                {
                    if (arg == null)
                    {
                        // For each numeric field, a null arg passes the field by ref to a clearing
                        // call. An entry that fails to parse is rejected and the old value kept.
                        DomainScope.DisableDisk(ref alternate.managerLength);
                    }
                    else
                    {
                        int value;
                        if (!ProcessDatabase(arg, out value))
                            return NetworkConverter.AttachTemplate(18950);
                        alternate.managerLength = value;
                    }
                }
            }
            else if (ActionConverter.DisableDisk(field, NetworkConverter.AttachTemplate(70580)))
            {
                if (alternate != null)
                {
                    if (arg == null)
                    {
                        PluginSettings.DisableDisk(ref alternate.keywordsMap);
                    }
                    else
                    {
                        double value;
                        if (!double.TryParse(arg, out value))
                            return NetworkConverter.AttachTemplate(18950);
                        alternate.keywordsMap = value;
                    }
                }
            }
            else if (ActionConverter.DisableDisk(field, NetworkConverter.AttachTemplate(70587)))
            {
                if (alternate != null)
                {
                    if (arg == null)
                    {
                        PluginSettings.DisableDisk(ref alternate.dataAvailable);
                    }
                    else
                    {
                        double value;
                        if (!double.TryParse(arg, out value))
                            return NetworkConverter.AttachTemplate(18950);
                        alternate.dataAvailable = value;
                    }
                }
            }
            return null;
        }
        private string splitVisit(string command, string data, string arg, string extra)
        {
            string[] clientArray;
            int heightSub;
            char[] nameArray = TextFileConverter.DisableDisk(1);
            nameArray[0] = '[';
            clientArray = command.Split(nameArray);

            // The slot is a single digit read after '['.
            heightSub = int.Parse(clientArray[1].Substring(0, 1));


            // The alternates array object is the lock, so this check-and-write is serialized only
            // with other code that locks the same object.
            lock (keywordsMap.alternates)
            {
                if (arg == null)
                {
                    // Clearing an empty slot returns template 69142. Clearing a filled one returns
                    // MenuItemDesigner.parentVersion.
                    if (keywordsMap.alternates[heightSub] == null)
                        return NetworkConverter.AttachTemplate(69142);
                    keywordsMap.alternates[heightSub] = null;


                    return MenuItemDesigner.parentVersion;
                }

                var air = CyvoTor.Airport.getByIcao(arg);
                // An ICAO code with no matching airport returns template 69265 and leaves the slot
                // unchanged.
                if (air == null)
                    return NetworkConverter.AttachTemplate(69265);

                var wptAlt = new AddinTable(air);
                keywordsMap.alternates[heightSub] = wptAlt;
            }
            return null;
        }
        private string cutScan(string command, string data, string arg, string extra)
        {
            // The NetworkInvoker state is bound to this and, once filled, carries bearing and
            // distance to the DetachPciture callback.
            NetworkInvoker state = new NetworkInvoker();
            state.keywordsMap = this;
            // Command 70618 puts armedPositionShift back to MenuItemDesigner.parentVersion and
            // calls SelectControl and RemoveStream.
            if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70618)))
            {
                keywordsMap.armedPositionShift = MenuItemDesigner.parentVersion;
                SelectControl(NetworkConverter.AttachTemplate(70649));
                RemoveStream();
                return null;
            }

            double? latitude, longitude;
            CopyAspect(command, out latitude, out longitude);
            // If CopyAspect cannot read both coordinates from command, nothing is armed and null
            // is returned with no message.
            if (!latitude.HasValue || !longitude.HasValue)
                return null;

            keywordsMap.armedPositionShift = command;
            // The bearing and distance run from the aircraft's current position in
            // PathTree.EditClient to the entered point.
            state.parentVersion = BeldaLor.util.trueBearing(PathTree.EditClient.latitude, PathTree.EditClient.longitude, latitude.Value, longitude.Value);
            state.propStoreLength = BeldaLor.util.distance(PathTree.EditClient.latitude, PathTree.EditClient.longitude, latitude.Value, longitude.Value);
            SelectControl(NetworkConverter.AttachTemplate(70649));
            CheckComponent(NetworkConverter.AttachTemplate(70678), new System.Action(state.DetachPciture));
            // When the distance is 50 or more, template 70695 is returned. The shift has already
            // been armed and the callback passed on at that point.
            if (state.propStoreLength >= 50)
                return NetworkConverter.AttachTemplate(70695);

            return null;
        }
        private string loadWeightSet(string command, string data, string arg, string extra)
        {
            double value;
            // Negative or unreadable weights are rejected before any command test.
            if (!double.TryParse(arg, out value) || value < 0)
                return NetworkConverter.AttachTemplate(18950);

            BeldaLor.Weight weight = OptionsOptions.DetachPciture.GenerateStream(value);
            // Six commands map to HidePane slots 3 to 8, and three map to PrintRegistry slots 0 to
            // 2. A command that matches none of them converts the weight and stores nothing.
            if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70734)))
                PathTree.EditClient.HidePane(3, weight);
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70745)))
                PathTree.EditClient.HidePane(4, weight);
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70756)))
                PathTree.EditClient.HidePane(5, weight);
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70767)))
                PathTree.EditClient.HidePane(6, weight);
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70778)))
                PathTree.EditClient.HidePane(7, weight);
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70797)))
                PathTree.EditClient.HidePane(8, weight);
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70816)))
                PathTree.EditClient.PrintRegistry(0, weight);
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70829)))
                PathTree.EditClient.PrintRegistry(1, weight);
            else if (ActionConverter.DisableDisk(command, NetworkConverter.AttachTemplate(70842)))
                PathTree.EditClient.PrintRegistry(2, weight);

            return null;
        }
        private string apuAction(string command, string data, string arg, string extra)
        {
            // The call is made whatever the command and arg, and the handler always returns null.
            PathTree.EditClient.electrical.apu.LoadPath();
            return null;
        }
    }
}
