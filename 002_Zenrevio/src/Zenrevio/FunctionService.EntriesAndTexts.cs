/*
 * Input handlers share one signature and either validate entered text and store it, or turn route,
 * database and holding data into display strings. Entered text arrives in maximizeText, and a null
 * maximizeText is handled as a request to clear or reset. Handlers return null on success, and on
 * rejection a string from NetworkConverter.AttachTemplate, mostly key 18950. Accepted values go to
 * keywordsMap, to the pathDisposed dictionary (keyed by TemplateSpecifier or by AttachTemplate
 * keys) or to simulator objects under PathTree.EditClient. Static parsers (SplitPage with
 * EditMenuItem and BatchBuildClient, and the ProcessDatabase overloads) convert coordinate and
 * altitude text into numbers.
 */
using LockheedMartin.Prepar3D.SimConnect;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.ServiceModel;

namespace ZenreVio
{
    internal sealed partial class FunctionService : ICDUGlobal, PaneEditor
    {
        /// <summary>
        /// Splits the entry on '/' into two optional parts, and an empty part is skipped. Example:
        /// "12.5/30" passes 12500 to CloseSelection and 30 to InsertToolbar, while "/30" only
        /// applies the 30.
        /// </summary>
        private string RebuildDockingPane(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            string text = maximizeText;
            char[] separator = new char[1] { '/' };
            string[] array = text.Split(separator);
            if (array[0].Length > 0)
            {
                // The first part must parse as a non-negative double and is scaled by 1000 before
                // keywordsMap.CloseSelection judges it.
                if (!double.TryParse(array[0], out var result) || result < 0.0)
                {
                    return NetworkConverter.AttachTemplate(18950);
                }
                // The first part is applied before the second is parsed, so a bad second part is
                // rejected after a good first part has already been passed on.
                if (!keywordsMap.CloseSelection(result * 1000.0, false))
                {
                    return NetworkConverter.AttachTemplate(18950);
                }
            }
            if (array.Length > 1 && array[1].Length > 0)
            {
                // The second part must parse as a float from 0 to 100 inclusive.
                if (!float.TryParse(array[1], out var percent) || percent < 0f || percent > 100f)
                {
                    return NetworkConverter.AttachTemplate(18950);
                }
                keywordsMap.InsertToolbar(percent);
            }
            return null;
        }

        /// <summary>
        /// Acts only on a clear (null entry): dexMovement is taken as an armed-failure id, and the
        /// first ArmedFailure with that id is removed. An unknown id does nothing, and any non-null
        /// entry is ignored; both return null.
        /// </summary>
        private string SearchEditor(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            if (maximizeText == null)
            {
                int width = int.Parse(dexMovement);
                ArmedFailure armedFailure = (from AF in ArmedFailure.allArmedFailures()
                    where AF.id == width
                    select AF).FirstOrDefault();
                armedFailure?.remove();
            }
            return null;
        }

        private string TestPane(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
			// The whole entry is refused unless the aircraft reports onGround.
			if (!PathTree.EditClient.onGround) { return NetworkConverter.AttachTemplate(18950); }

			if (maximizeText == null)
			{
				// Clearing drops the custom height but still recomputes restoreAlt, so restoreAlt
				// is refreshed on both paths.
				keywordsMap.restoreHeight = null;
				// restoreAlt is ToggleAddin() plus actRestoreHeight, truncated to int, and is
				// evaluated after restoreHeight has been written.
				keywordsMap.restoreAlt = (int)(keywordsMap.ToggleAddin() + keywordsMap.actRestoreHeight);
			}
			else
			{
				// A non-integer height is rejected before either field changes.
				if (!int.TryParse(maximizeText, out var height)) {
         			return NetworkConverter.AttachTemplate(18950);
				}
				keywordsMap.restoreHeight = height;
				keywordsMap.restoreAlt = (int)(keywordsMap.ToggleAddin() + keywordsMap.actRestoreHeight);
			}
			return null;
		}

        private string OrderServer(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            RadioIDEnum radioId;
            try
            {
                // TemplateSpecifier names a RadioIDEnum member and is matched case-insensitively.
                radioId = (RadioIDEnum)Enum.Parse(typeof(RadioIDEnum), TemplateSpecifier, ignoreCase: true);
            }
            catch
            {
                // A name that does not parse returns MenuItemDesigner.parentVersion instead of the
                // usual rejection string.
                return MenuItemDesigner.parentVersion;
            }
            QueueConverter radio = PathTree.EditClient.currentId[radioId];
            // The radio's HideNetwork check decides whether the text is acceptable, and
            // activeString is written only when it returns true.
            if (!radio.HideNetwork(maximizeText))
            {
                return NetworkConverter.AttachTemplate(18950);
            }
            radio.activeString = maximizeText;
            return null;
        }

        /// <summary>
        /// TemplateSpecifier has the form name[n] with n counted from 1. The text after '[' loses
        /// its last character and has one subtracted, so "X[3]" becomes "3]", then "3", then index
        /// 2.
        /// </summary>
        private string RemoveAssistant(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            string text = TemplateSpecifier;
            char[] separator = new char[1] { '[' };
            string[] array = text.Split(separator);
            int num = int.Parse(array[1].Substring(0, array[1].Length - 1)) - 1;
            // The flags are set only when the CDUFixes array exists and holds an entry at that
            // index; otherwise the call returns null with no effect.
            if (keywordsMap.CDUFixes != null && keywordsMap.CDUFixes[num] != null)
            {
                keywordsMap.CDUFixes[num].parentVersion = true;
                keywordsMap.CDUFixes[num].dataAvailable = true;
            }
            return null;
        }

        /// <summary>
        /// Loads a named company route into the active route. A name with no match returns key
        /// 69265, and a route whose prepare() fails returns key 70855.
        /// </summary>
        private string CloseClient(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            CompanyRoute companyRoute = CompanyRoute.byName(maximizeText);
            if (companyRoute == null)
            {
                return NetworkConverter.AttachTemplate(69265);
            }
            if (!companyRoute.prepare())
            {
                return NetworkConverter.AttachTemplate(70855);
            }
            // The route is joined into routes[0] before its origin is passed to SearchFile. Then
            // UpdateDeployment and SaveSymbol(0) run with the entered text.
            keywordsMap.routes[0].JoinEditor(companyRoute);
            if (companyRoute.origin != null)
            {
                keywordsMap.SearchFile(companyRoute.origin.icao);
            }
            UpdateDeployment(TemplateSpecifier, maximizeText);
            SaveSymbol(0);
            return null;
        }

        private string OpenDirectory(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            if (int.TryParse(maximizeText, out var result))
            {
                // Only integers strictly between 50 and 200 (51 to 199) are stored. The
                // TemplateSpecifier key picks vSpeeds slot 0, 1 or 2.
                if (result > 50 && result < 200)
                {
                    if (TemplateSpecifier == NetworkConverter.AttachTemplate(66576))
                    {
                        keywordsMap.vSpeeds[0] = result;
                    }
                    else if (TemplateSpecifier == NetworkConverter.AttachTemplate(66935))
                    {
                        keywordsMap.vSpeeds[1] = result;
                    }
                    else if (TemplateSpecifier == NetworkConverter.AttachTemplate(22892))
                    {
                        keywordsMap.vSpeeds[2] = result;
                    }
                }
            }
            else
            {
                // Only non-integer text is rejected. An out-of-range number or an unmatched key is
                // dropped silently and still reaches GenerateStream below.
                return NetworkConverter.AttachTemplate(18950);
            }
            // takeoffSpeedsDeleted.GenerateStream runs after every accepted integer, whether or
            // not a slot was written.
            keywordsMap.takeoffSpeedsDeleted.GenerateStream();
            return null;
        }

        private string AllocateImage(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
			// The entry must equal one of five AttachTemplate values exactly, so int.Parse below
			// only ever sees one of those five.
			if (maximizeText != NetworkConverter.AttachTemplate(20408) && maximizeText != NetworkConverter.AttachTemplate(31220) && maximizeText != NetworkConverter.AttachTemplate(31215) && maximizeText != NetworkConverter.AttachTemplate(52557) && maximizeText != NetworkConverter.AttachTemplate(52562))
			{
				return NetworkConverter.AttachTemplate(18950);
			}
			keywordsMap.ClearTemplate(int.Parse(maximizeText));
			return null;
		}

        /// <summary>
        /// A clear removes the value stored under TemplateSpecifier. Otherwise the text must be an
        /// airport ICAO that getByIcao resolves, and it is stored exactly as typed.
        /// </summary>
        private string CheckDisk(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            if (maximizeText == null)
            {
                pathDisposed[TemplateSpecifier] = maximizeText;
                return null;
            }
            if (CyvoTor.Airport.getByIcao(maximizeText) == null)
            {
                return NetworkConverter.AttachTemplate(69265);
            }
            pathDisposed[TemplateSpecifier] = maximizeText;
            return null;
        }

        private string ExitClient(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            // A clear also resets keys 70884, 70921 and 70952. Key 70921 is the one ListPartition
            // fills, so clearing the airport also drops the start position chosen for it.
            if (maximizeText == null)
            {
                pathDisposed[TemplateSpecifier] = null;
                pathDisposed[NetworkConverter.AttachTemplate(70884)] = null;
                pathDisposed[NetworkConverter.AttachTemplate(70921)] = null;
                pathDisposed[NetworkConverter.AttachTemplate(70952)] = null;
                return null;
            }
            // An unknown airport returns key 69265 and leaves pathDisposed unchanged.
            CyvoTor.Airport byIcao = CyvoTor.Airport.getByIcao(maximizeText);
            if (byIcao == null)
            {
                return NetworkConverter.AttachTemplate(69265);
            }
            pathDisposed[TemplateSpecifier] = maximizeText;
            keywordsMap.SearchFile(byIcao.icao);
            // Key 70884 receives the airport's lat and lon joined by the AttachTemplate(4647)
            // separator.
            pathDisposed[NetworkConverter.AttachTemplate(70884)] = byIcao.lat + NetworkConverter.AttachTemplate(4647) + byIcao.lon;
            return null;
        }

        private string InsertDisk(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            // A trailing AttachTemplate(4647) suffix marks a non-Celsius entry. Conversion to
            // Celsius happens only when TemplateSpecifier is not key 70969, because that key
            // routes the raw value to NavigateMethod.
            bool celsius = true;
            bool convert = TemplateSpecifier != NetworkConverter.AttachTemplate(70969);
            int temperature;
            if (maximizeText == null)
            {
                // A clear passes int.MinValue down as the temperature, and celsius stays true.
                temperature = int.MinValue;
            }
            else
            {
                celsius = !maximizeText.EndsWith(NetworkConverter.AttachTemplate(4647));
                if (!celsius)
                {
                    // The suffix is assumed to be one character and is stripped before parsing.
                    maximizeText = maximizeText.Substring(0, maximizeText.Length - 1);
                }
                if (!int.TryParse(maximizeText, out temperature))
                {
                    return NetworkConverter.AttachTemplate(18950);
                }
                if (!celsius && convert)
                {
                    // The conversion is (F − 32) × 5 / 9, rounded half to even. Example: 59 gives
                    // 15, and 100 gives 37.78, which rounds to 38.
                    temperature = (int)Math.Round((temperature - 32) * 5f / 9f);
                }
            }
            bool accepted = true;
            if (TemplateSpecifier == NetworkConverter.AttachTemplate(70969))
            {
                // For key 70969 the unit decides the setter: ConnectPackage for Celsius,
                // NavigateMethod for the unconverted value.
                accepted = (celsius ? keywordsMap.ConnectPackage(temperature) : keywordsMap.NavigateMethod(temperature));
            }
            else if (TemplateSpecifier == NetworkConverter.AttachTemplate(70984))
            {
                accepted = keywordsMap.TestPartition(temperature);
            }
            else
            {
                // Other keys store the number as text, including "-2147483648" after a clear.
                pathDisposed[TemplateSpecifier] = temperature.ToString();
            }
            if (!accepted)
            {
                return NetworkConverter.AttachTemplate(18950);
            }
            return null;
        }

        /// <summary>
        /// Key 70999 parses a float heading and passes it to the ADIRS via CloneDeployment. Key
        /// 71014 parses a coordinate through SplitPage and stores latitude and longitude with
        /// keywordsMap.SaveSymbol. Any other key does nothing.
        /// </summary>
        private string OrderReference(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            if (TemplateSpecifier == NetworkConverter.AttachTemplate(70999))
            {
                if (!float.TryParse(maximizeText, out var heading))
                {
                    return NetworkConverter.AttachTemplate(18950);
                }
                PathTree.EditClient.navigation.adirs.CloneDeployment(heading);
            }
            else if (TemplateSpecifier == NetworkConverter.AttachTemplate(71014))
            {
                // The formatted position output of SplitPage is not used here; only the two
                // numbers are stored.
                if (!SplitPage(maximizeText, out var latitude, out var longitude, out var position))
                {
                    return NetworkConverter.AttachTemplate(18950);
                }
                keywordsMap.SaveSymbol(latitude, longitude);
            }
            return null;
        }

        private string SearchPlugin(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            // The flight number is stored as typed, null included, with no validation.
            keywordsMap.flightNumber = maximizeText;
            return null;
        }

        private string ListPartition(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            // A clear resets both the runway text and the start-position coordinates under key
            // 70921.
            if (maximizeText == null)
            {
                pathDisposed[TemplateSpecifier] = null;
                pathDisposed[NetworkConverter.AttachTemplate(70921)] = null;
                return null;
            }
            // The value read through DisableBuilder(71037) is the airport key for the
            // start-position lookup. When it is null the entry is rejected with key 18950, not
            // with the not-found key.
            string text = DisableBuilder(NetworkConverter.AttachTemplate(71037));
            if (text != null)
            {
                // Matching is exact and case-sensitive against the AttachTemplate(71060) prefix
                // followed by the entered text.
                string startName = NetworkConverter.AttachTemplate(71060) + maximizeText;
                StartPosition startPosition = (from rw in CyvoTor.Airport.getStartpositions(text)
                    where rw.name.Equals(startName)
                    select rw).FirstOrDefault();
                if (startPosition != null)
                {
                    pathDisposed[TemplateSpecifier] = maximizeText;
                    // Key 70921 receives the start position's lat and lon joined by the
                    // AttachTemplate(4647) separator, the same layout ExitClient writes to key
                    // 70884.
                    pathDisposed[NetworkConverter.AttachTemplate(70921)] = startPosition.lat + NetworkConverter.AttachTemplate(4647) + startPosition.lon;
                    return null;
                }
                return NetworkConverter.AttachTemplate(69265);
            }
            return NetworkConverter.AttachTemplate(18950);
        }

        private string SortView(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            // Enum.Parse is called without ignoreCase, so the text must match a ThrustLimitEnum
            // name in exact case.
            ThrustLimitEnum result = (ThrustLimitEnum)Enum.Parse(typeof(ThrustLimitEnum), maximizeText);
            keywordsMap.thrustlimitOverride = result;
            return null;
        }

        private string RegisterLine(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            ThrustLimitEnum climbDerate;
            if (maximizeText == null)
            {
                // A clear restores automatic climb derate.
                climbDerate = ThrustLimitEnum.auto;
            }
            else
            {
                climbDerate = (ThrustLimitEnum)Enum.Parse(typeof(ThrustLimitEnum), maximizeText);
            }
            keywordsMap.climbDerate = climbDerate;
            return null;
        }

        private string GeneratePartition(string TemplateSpecifier, string dexMovement, string maximizeText, string TemplateAssistant)
        {
            ThrustLimitEnum thrustLimitEnum;
            if (maximizeText == null)
            {
                // A clear selects default(ThrustLimitEnum), the member whose value is zero.
                thrustLimitEnum = default(ThrustLimitEnum);
            }
            else
            {
                thrustLimitEnum = (ThrustLimitEnum)Enum.Parse(typeof(ThrustLimitEnum), maximizeText);
                // Choosing a takeoff derate can raise the climb derate. FLEX moves auto to
                // clb15PFLX, and D1 moves auto or clb15PFLX to clb10P. Any other climb derate that
                // was already chosen is left alone.
                if (thrustLimitEnum == ThrustLimitEnum.FLEX && keywordsMap.climbDerate == ThrustLimitEnum.auto)
                {
                    keywordsMap.climbDerate = ThrustLimitEnum.clb15PFLX;
                }
                if (thrustLimitEnum == ThrustLimitEnum.D1 && (keywordsMap.climbDerate == ThrustLimitEnum.auto || keywordsMap.climbDerate == ThrustLimitEnum.clb15PFLX))
                {
                    keywordsMap.climbDerate = ThrustLimitEnum.clb10P;
                }
            }
            // keywordsMap.AllocateImage runs only when the takeoff derate actually changes, and it
            // runs before toDerate is overwritten.
            if (keywordsMap.toDerate != thrustLimitEnum)
            {
                keywordsMap.AllocateImage();
            }
            keywordsMap.toDerate = thrustLimitEnum;
            return null;
        }

        internal static bool SplitPage(string coordinates, out double latitude, out double longitude, out string position)
        {
            // Degree signs and backticks become spaces, then every occurrence of
            // AttachTemplate(7751) is removed before the length checks.
            coordinates = coordinates.Replace('°', ' ').Replace('`', ' ').Replace(NetworkConverter.AttachTemplate(7751), "");
            position = "";
            latitude = 0.0;
            longitude = 0.0;
            if (coordinates.Length < 7)
            {
                return false;
            }
            // The text is split at the first 'W', or at the first 'E' if there is no 'W'. A
            // latitude half starts with N or S followed by digits, so it contains neither letter.
            int num = coordinates.IndexOf('W');
            if (num < 0)
            {
                num = coordinates.IndexOf('E');
            }
            if (num < 0)
            {
                return false;
            }
            string text = coordinates.Substring(0, num);
            string text2 = coordinates.Substring(num);
            // The latitude half must be 3 characters (whole degrees, "N47") or 7 (degrees and
            // decimal minutes, "N4730.5"). The longitude half must be 4 ("W122") or 8
            // ("W12215.0").
            if (text.Length != 3 && text.Length != 7)
            {
                return false;
            }
            if (text2.Length != 4 && text2.Length != 8)
            {
                return false;
            }
            if (!EditMenuItem(text, out latitude) || !BatchBuildClient(text2, out longitude))
            {
                return false;
            }
            // position joins the two numbers with the AttachTemplate(4647) separator. Example:
            // "N4730.5W12215.0" gives 47.508333 and -122.25.
            position = latitude + NetworkConverter.AttachTemplate(4647) + longitude;
            return true;
        }

        /// <summary>
        /// Reads a latitude from "N" or "S" plus two degree digits, optionally followed by minutes
        /// in the form mm.m. South makes the value negative.
        /// </summary>
        internal static bool EditMenuItem(string text, out double latitude)
        {
            latitude = 0.0;
            int degrees;
            int num;
            if (text[0] == 'S')
            {
                num = -1;
            }
            else
            {
                if (text[0] != 'N')
                {
                    return false;
                }
                num = 1;
            }
            if (!int.TryParse(text.Substring(1, 2), out degrees))
            {
                return false;
            }
            // Degrees must lie between 0 and 90.
            if (degrees > 90 || degrees < 0)
            {
                return false;
            }
            latitude = degrees * num;
            if (text.Length == 7)
            {
                // In the 7-character form the decimal point must sit at index 5, and the minutes
                // text runs from index 3 ("30.5").
                if (text[5] != '.')
                {
                    return false;
                }
                if (!float.TryParse(text.Substring(3), out var minutes))
                {
                    return false;
                }
                // Minutes are converted to degrees and may not exceed 60 minutes. They take the
                // hemisphere's sign, so "S1030.0" gives -10.5.
                minutes /= 60f;
                if (minutes > 1f)
                {
                    return false;
                }
                latitude += (double)minutes * (double)num;
            }
            return true;
        }

        /// <summary>
        /// Works like EditMenuItem for longitude: "E" or "W" plus three degree digits from 0 to
        /// 180, with West negative.
        /// </summary>
        internal static bool BatchBuildClient(string text, out double longitude)
        {
            longitude = 0.0;
            int degrees;
            int num;
            if (text[0] == 'W')
            {
                num = -1;
            }
            else
            {
                if (text[0] != 'E')
                {
                    return false;
                }
                num = 1;
            }
            if (!int.TryParse(text.Substring(1, 3), out degrees))
            {
                return false;
            }
            if (degrees > 180 || degrees < 0)
            {
                return false;
            }
            longitude = degrees * num;
            if (text.Length == 8)
            {
                // In the 8-character form the point must sit at index 6, and the minutes text runs
                // from index 4. Example: "E00830.0" gives 8.5.
                if (text[6] != '.')
                {
                    return false;
                }
                if (!float.TryParse(text.Substring(4), out var minutes))
                {
                    return false;
                }
                minutes /= 60f;
                if (minutes > 1f)
                {
                    return false;
                }
                longitude += (double)minutes * (double)num;
            }
            return true;
        }

        internal bool ProcessDatabase(string TemplateSpecifier, out int retractableValues, out AlttypeEnum randomSlist)
        {
            // A trailing AttachTemplate(68910) or AttachTemplate(36842) marks the altitude type as
            // ap or sp. Exactly one character is stripped before the number is parsed. Text
            // without either suffix is baro.
            if (TemplateSpecifier.EndsWith(NetworkConverter.AttachTemplate(68910)))
            {
                randomSlist = AlttypeEnum.ap;
                return ProcessDatabase(TemplateSpecifier.Substring(0, TemplateSpecifier.Length - 1), out retractableValues);
            }
            if (TemplateSpecifier.EndsWith(NetworkConverter.AttachTemplate(36842)))
            {
                randomSlist = AlttypeEnum.sp;
                return ProcessDatabase(TemplateSpecifier.Substring(0, TemplateSpecifier.Length - 1), out retractableValues);
            }
            randomSlist = AlttypeEnum.baro;
            return ProcessDatabase(TemplateSpecifier, out retractableValues);
        }

        /// <summary>
        /// Parses altitude text into retractableValues and returns false when it cannot be read.
        /// </summary>
        internal bool ProcessDatabase(string TemplateSpecifier, out int retractableValues)
        {
            retractableValues = 0;
            // With the AttachTemplate(71071) prefix, the first two characters are dropped and the
            // rest is read in hundreds. Example: the prefix plus "350" gives 35000.
            if (TemplateSpecifier.StartsWith(NetworkConverter.AttachTemplate(71071)))
            {
                TemplateSpecifier = TemplateSpecifier.Substring(2);
                if (!int.TryParse(TemplateSpecifier, out retractableValues))
                {
                    return false;
                }
                retractableValues *= 100;
                return true;
            }
            // Text of up to three characters is also read in hundreds, so "80" gives 8000.
            if (TemplateSpecifier.Length <= 3)
            {
                if (!int.TryParse(TemplateSpecifier, out retractableValues))
                {
                    return false;
                }
                retractableValues *= 100;
                return true;
            }
            // Longer text is accepted only up to five characters.
            if (TemplateSpecifier.Length < 3 || TemplateSpecifier.Length > 5)
            {
                return false;
            }
            if (!int.TryParse(TemplateSpecifier, out retractableValues))
            {
                return false;
            }
            // The number is rounded to the nearest 10, with halves going to the even tens digit.
            // Example: 4567 gives 4570, and 12345 gives 12340.
            retractableValues = (int)(Math.Round((float)retractableValues / 10f) * 10.0);
            return true;
        }

        /// <summary>
        /// Formats a value plainly, or with the AttachTemplate(71076) format applied to getRow /
        /// 100 when it lies above the transition level. Example: 35000 gives 350 in that format,
        /// and 35050 also gives 350 because the division truncates.
        /// </summary>
        internal string DisconnectMenu(int getRow)
        {
            bool aboveTransition;
            if (keywordsMap.transLevel != null)
            {
                // A transLevel set on keywordsMap takes precedence. The comparison is strict, so a
                // value equal to the level is shown plainly.
                aboveTransition = getRow > keywordsMap.transLevel.Value;
            }
            else
            {
                var transitionLevel = keywordsMap.viewPerfInit.namesInitialized;
                // Without either level, every value is shown plainly.
                aboveTransition = transitionLevel != null && getRow > transitionLevel;
            }
            if (!aboveTransition)
            {
                return getRow.ToString();
            }
            return string.Format(NetworkConverter.AttachTemplate(71076), getRow / 100);
        }

        /// <summary>
        /// Returns null unless routes[0].ToggleProject exists with non-null propStoreLength and
        /// dataAvailable, and the runway that dataAvailable names is found in DataBase.instance.
        /// </summary>
        internal string AllocateToolbar(bool getRow)
        {
            if (keywordsMap.routes[0].ToggleProject == null || keywordsMap.routes[0].ToggleProject.propStoreLength == null || keywordsMap.routes[0].ToggleProject.dataAvailable == null)
            {
                return null;
            }
            MapRunway runway = DataBase.instance.getRunway(keywordsMap.routes[0].ToggleProject.dataAvailable);
            if (runway == null)
            {
                return null;
            }
            // true returns the prefix followed by the airport ICAO and the runway label. false
            // returns the length, then the length times 0.3048 truncated, between two
            // AttachTemplate texts. Example: 10000 gives 3048.
            if (getRow)
            {
                return NetworkConverter.AttachTemplate(7751) + runway.icao + runway.label;
            }
            return runway.length + NetworkConverter.AttachTemplate(71095) + (int)(runway.length * 0.3048) + NetworkConverter.AttachTemplate(71100);
        }

        /// <summary>
        /// Uses the same guards as AllocateToolbar and also requires an ILS for the runway. It
        /// formats the ILS magnetic course taken at the runway's lat and lon, rounded to a whole
        /// number.
        /// </summary>
        internal string EditEmulator()
        {
            if (keywordsMap.routes[0].ToggleProject == null || keywordsMap.routes[0].ToggleProject.propStoreLength == null || keywordsMap.routes[0].ToggleProject.dataAvailable == null)
            {
                return null;
            }
            MapRunway runway = DataBase.instance.getRunway(keywordsMap.routes[0].ToggleProject.dataAvailable);
            if (runway == null)
            {
                return null;
            }
            ILS iLS = DataBase.instance.getILS(runway);
            if (iLS == null)
            {
                return null;
            }
            return string.Format(NetworkConverter.AttachTemplate(71103), Math.Round(iLS.getCourseMagnetic(runway.lat, runway.lon)).ToString());
        }

        internal string ClearTemplate(bool prevLines, bool sampleIDs)
        {
            if (keywordsMap.routes[0].ToggleProject == null || keywordsMap.routes[0].ToggleProject.propStoreLength == null || keywordsMap.routes[0].ToggleProject.dataAvailable == null)
            {
                return null;
            }
            MapRunway runway = DataBase.instance.getRunway(keywordsMap.routes[0].ToggleProject.dataAvailable);
            if (runway == null)
            {
                return null;
            }
            ILS iLS = DataBase.instance.getILS(runway);
            if (iLS == null)
            {
                return null;
            }
            // prevLines returns a runway label line, with the AttachTemplate(71131) suffix only
            // when sampleIDs is false.
            if (prevLines)
            {
                return NetworkConverter.AttachTemplate(71120) + runway.label + (sampleIDs ? "" : NetworkConverter.AttachTemplate(71131));
            }
            // Otherwise the frequency and ident are joined. When sampleIDs is set they are
            // separated by AttachTemplate(7751) and nothing more is added. When it is not set, no
            // separator is added between them, and the rounded magnetic course and
            // AttachTemplate(71140) are appended.
            string text = iLS.freqString;
            if (sampleIDs)
            {
                text += NetworkConverter.AttachTemplate(7751);
            }
            text += iLS.ident;
            if (!sampleIDs)
            {
                text = text + NetworkConverter.AttachTemplate(4647) + (int)Math.Round(iLS.getCourseMagnetic(runway.lat, runway.lon)) + NetworkConverter.AttachTemplate(71140);
            }
            return text;
        }

        internal string RemoveOutline(int getRow)
        {
            // Uses landWeight when it is set, otherwise the weight ToggleStub() returns, and shows
            // nothing when neither has a value.
            Weight? weight = (keywordsMap.landWeight.HasValue ? keywordsMap.landWeight : keywordsMap.ToggleStub());
            if (!weight.HasValue)
            {
                return null;
            }
            // getRow indexes the speeds array that InsertFile computes for this weight. Rows 0 and
            // 1 get their own labels, and any other row shares the default label.
            int[] speeds = PackageDictionary.InsertFile(weight.Value);
            string arg;
            switch (getRow)
            {
            case 0:
                arg = NetworkConverter.AttachTemplate(71157);
                break;
            case 1:
                arg = NetworkConverter.AttachTemplate(71150);
                break;
            default:
                arg = NetworkConverter.AttachTemplate(71143);
                break;
            }
            string text = arg;
            // PathTree.firstLine only chooses which separator goes between the label and the
            // speed.
            if (PathTree.firstLine)
            {
                return text + NetworkConverter.AttachTemplate(71164) + speeds[getRow] + NetworkConverter.AttachTemplate(71171);
            }
            return text + NetworkConverter.AttachTemplate(4647) + speeds[getRow] + NetworkConverter.AttachTemplate(71171);
        }

        internal string RemoveOutline()
        {
            // The text is built only when both vrefFlap and vrefSpeed are present, joined by
            // AttachTemplate(71215).
            if (!(keywordsMap.vrefFlap != null) || !(keywordsMap.vrefSpeed != null))
            {
                return null;
            }
            return keywordsMap.vrefFlap + NetworkConverter.AttachTemplate(71215) + keywordsMap.vrefSpeed;
        }

        internal string DeleteSelection(int state, bool pref)
        {
            Position nonPersistant = Position.getNonPersistant(state);
            // pref returns the first part of splitName, or null when splitName is missing.
            if (pref)
            {
                if (nonPersistant.splitName == null)
                {
                    return null;
                }
                return nonPersistant.splitName[0];
            }
            // Otherwise the prefixed second part of splitName is returned. When splitName is
            // missing the prefixed name is used instead, and null comes back when the name is
            // missing too.
            if (nonPersistant.splitName == null)
            {
                if (nonPersistant.name == null)
                {
                    return null;
                }
                return NetworkConverter.AttachTemplate(71220) + nonPersistant.name;
            }
            return NetworkConverter.AttachTemplate(71220) + nonPersistant.splitName[1];
        }

        /// <summary>
        /// Returns one holding-page field, chosen by TemplateSpecifier, for the leg at row
        /// dexMovement. BuildStub also reports whether that leg comes before the destination and
        /// the route index (fromRow) used by the fuel and ETA fields. Legs without a holding, and a
        /// null row, return null.
        /// </summary>
        internal string AllocateReference(string TemplateSpecifier, string dexMovement)
        {
            if (dexMovement == null)
            {
                return null;
            }
            int row = int.Parse(dexMovement);
            bool beforDestination;
            int fromRow;
            CyvoTor.Leg leg = keywordsMap.routes[0].BuildStub(row, out beforDestination, out fromRow);
            if (leg == null || leg.holding == null)
            {
                return null;
            }
            if (TemplateSpecifier == NetworkConverter.AttachTemplate(69117))
            {
                return leg.vnavString(true, null, out _);
            }
            if (TemplateSpecifier == NetworkConverter.AttachTemplate(71223))
            {
                // A modified holding shows key 38380. Otherwise, only a holding before the
                // destination shows key 71353.
                if (leg.holding.hasMod)
                {
                    return NetworkConverter.AttachTemplate(38380);
                }
                if (beforDestination)
                {
                    return NetworkConverter.AttachTemplate(71353);
                }
                return null;
            }
            if (TemplateSpecifier == NetworkConverter.AttachTemplate(71246))
            {
                return leg.displayString;
            }
            if (TemplateSpecifier == NetworkConverter.AttachTemplate(69006))
            {
                // Takes the reciprocal of the inbound course, truncated. Example: an inbound
                // course of 270.6 becomes 450.6, then 450, then 90. The quadrant always uses this
                // reciprocal, while a pdbRadial that is set replaces only the number shown.
                int num = (int)(leg.holding.inboundCourse + 180.0) % 360;
                int radial = ((!leg.pdbRadial.HasValue) ? num : ((int)leg.pdbRadial.Value));
                string str = util.quad(num) + NetworkConverter.AttachTemplate(4647) + string.Format(NetworkConverter.AttachTemplate(71103), radial);
                if (leg.holding.autoInbound)
                {
                    // Values computed automatically are wrapped in the AttachTemplate(69401) and
                    // AttachTemplate(69408) markers. The inbound-course and leg-time fields use
                    // the same wrapping.
                    str = NetworkConverter.AttachTemplate(69401) + str + NetworkConverter.AttachTemplate(69408);
                }
                return str;
            }
            if (TemplateSpecifier == NetworkConverter.AttachTemplate(69035))
            {
                string text = string.Format(NetworkConverter.AttachTemplate(71360), (int)leg.holding.inboundCourse) + (leg.holding.isRightTurn ? NetworkConverter.AttachTemplate(71392) : NetworkConverter.AttachTemplate(71379));
                if (leg.holding.autoInbound)
                {
                    text = NetworkConverter.AttachTemplate(69401) + text + NetworkConverter.AttachTemplate(69408);
                }
                return text;
            }
            if (TemplateSpecifier == NetworkConverter.AttachTemplate(69056))
            {
                if (!leg.holding.legTime.HasValue)
                {
                    return null;
                }
                // The leg-time field is empty when legTime has no value.
                string legTimeText = string.Format(NetworkConverter.AttachTemplate(71405), leg.holding.legTime.Value);
                if (leg.holding.autoLegTime)
                {
                    legTimeText = NetworkConverter.AttachTemplate(69401) + legTimeText + NetworkConverter.AttachTemplate(69408);
                }
                return legTimeText;
            }
			if (TemplateSpecifier == NetworkConverter.AttachTemplate(69094))
			{
				if (!leg.holding.distance.HasValue)
				{
					return null;
				}
				return string.Format(NetworkConverter.AttachTemplate(71426), leg.holding.distance.Value);
			}
			if (TemplateSpecifier == NetworkConverter.AttachTemplate(71261))
			{
				return leg.holding.bestSpeed.ToString();
			}
			if (TemplateSpecifier == NetworkConverter.AttachTemplate(71288))
			{
				// Searches forward from fromRow for the first landing leg. If none is found,
				// OutlineManager.parentVersion is used.
				CyvoTor.Leg landingLeg = OutlineManager.parentVersion;
				for (int i = fromRow; i < keywordsMap.routes[0].CheckActivator.namesInitialized.Count; i++)
				{
					if (keywordsMap.routes[0].CheckActivator.namesInitialized[i].isLanding)
					{
						landingLeg = keywordsMap.routes[0].CheckActivator.namesInitialized[i];
						break;
					}
				}
				if (landingLeg == null || !landingLeg._fuel.HasValue || !leg._fuel.HasValue)
				{
					return null;
				}
				// The fuel burned between the two legs is increased by 1000 times the kg of
				// viewPerfInit.propStoreLength, and the result is subtracted from current fuel.
				Weight weight = leg._fuel.Value - landingLeg._fuel.Value;
				if (keywordsMap.viewPerfInit.propStoreLength.HasValue)
				{
					weight += Weight.fromKg(1000.0 * keywordsMap.viewPerfInit.propStoreLength.Value.kg);
				}
				Weight remaining = PathTree.EditClient.fuelWeight() - weight;
				// Remaining kg are divided by 2000 to give hours. Example: 3000 kg gives 1.5
				// hours, shown as 1 and 30.
				TimeSpan timeSpan = TimeSpan.FromHours(remaining.kg / 2000.0);
				return string.Format(NetworkConverter.AttachTemplate(71445), timeSpan.Hours, timeSpan.Minutes);
			}
			if (TemplateSpecifier == NetworkConverter.AttachTemplate(71307))
			{
				// Before the destination, the ETA comes from holding.nextFix using the first two
				// values of keywordsMap.RemoveOutline(), the ground speed and the current time.
				// Otherwise it is the long ETA of the route leg just before fromRow.
				if (beforDestination)
				{
					double[] array = keywordsMap.RemoveOutline();
					return CyvoTor.Leg.FormatETAStringLong(leg.holding.nextFix(array[0], array[1], PathTree.EditClient.groundSpeedKTS, PathTree.EditClient.currentTime()));
				}
				if (fromRow > 0)
				{
					return keywordsMap.routes[0].CheckActivator.namesInitialized[fromRow - 1].ETAStringLong;
				}
				return null;
			}
			if (TemplateSpecifier == NetworkConverter.AttachTemplate(69079))
			{
				if (leg.holding.EFC.HasValue)
				{
					return CyvoTor.Leg.FormatETAStringShort(leg.holding.EFC.Value, false);
				}
				return null;
			}
			if (TemplateSpecifier == NetworkConverter.AttachTemplate(71328))
			{
				// An exiting holding returns an empty string rather than null, so the field is
				// present but blank. Any unmatched key returns null.
				if (leg.holding.exiting)
				{
					return "";
				}
				return null;
			}
			return null;
		}
    }
}
