/*
 * Turns a named data request into a display string. DisableBuilder cuts any bracketed suffix off
 * the request to get a lookup key. It then tests that key against a long chain of template strings
 * in order and returns from the first branch that matches. Branches read state from this service's
 * keywordsMap (its routes, viewPerfInit and flags) or from shared objects such as
 * PathTree.EditClient, DiskSet and OptionsOptions.DetachPciture, or they hand off to other
 * FunctionService methods, some of which get the full request and parentVersion. Many branches
 * return "" when a condition holds and null when it does not. A request that matches no key falls
 * through to a prefix check and then to a locked lookup in pathDisposed, with a default value.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;
using static ObdeTro.CockpitSetupItemsEnum;

namespace ZenreVio
{
	internal sealed partial class FunctionService : ICDUGlobal, PaneEditor
	{
		/// <summary>
		/// Returns the string for one request, where propStoreLength is the request text.
		/// parentVersion is not read here; it is only passed on to RemoveLine, AllocateReference,
		/// ToggleDevice and SplitPane. Null and "" mean different things: flag-style branches give
		/// "" when their condition holds and null when it does not, so callers must keep the two
		/// apart. Tests run in order and the first match returns, so a new key placed ahead of an
		/// existing key with the same text would hide the later branch.
		/// </summary>
		internal string DisableBuilder(string parentVersion, string propStoreLength)
		{
			// The key is the text before the first '[', so "abc[2]" gives "abc" and a request with
			// no '[' is used whole. Handlers that take propStoreLength get the full text, suffix
			// included. A null request throws here.
			string key = propStoreLength.Split('[')[0];

			// Every test calls ActionConverter.DisableDisk with the key and a template string. The
			// position of a test in this chain decides which branch handles a key.
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(72998)))
			{
				// Gives three outcomes: null when perfInitActive is false, otherwise one of two
				// templates chosen by perfInitHasMod.
				if (this.keywordsMap.perfInitActive)
				{
					if (!this.keywordsMap.perfInitHasMod)
					{
						return NetworkConverter.AttachTemplate(71353);
					}
					return NetworkConverter.AttachTemplate(38380);
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73029)))
			{
				// Gives "" when the first route's ProcessDirectory has any entries and null when
				// it is empty. This branch and every other branch that reads routes[0] assume the
				// routes collection has an entry at index 0.
				if (this.keywordsMap.routes[0].ProcessDirectory.Count != 0)
				{
					return "";
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69650)))
			{
				// Returns the route field unchanged. A null field gives null, which callers see
				// the same way as an unset flag.
				return this.keywordsMap.routes[0].NavigateConnection;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69625)))
			{
				return this.keywordsMap.routes[0].BatchBuildMethod;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(18503)))
			{
				// Returns flightNumber unchanged, with no unset check.
				return this.keywordsMap.flightNumber;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73046)))
			{
				// Looks the OrderMenuItem value up through the shared CyvoTor.DataBase instance.
				// The next branch returns the same value without the lookup.
				return CyvoTor.DataBase.instance.getTermProcName(this.keywordsMap.routes[0].OrderMenuItem);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73077)))
			{
				return this.keywordsMap.routes[0].OrderMenuItem;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73098)))
			{
				return this.keywordsMap.routes[0].FormatXmlFile;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(66581)))
			{
				return this.keywordsMap.routes[0].EditStream;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(68930)))
			{
				return this.keywordsMap.routes[0].DisconnectTextFile;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73115)))
			{
				return this.keywordsMap.routes[0].RegisterReference;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73142)))
			{
				return this.keywordsMap.routes[0].EditPane;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73171)))
			{
				return this.keywordsMap.routes[0].CopyImage;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(66711)))
			{
				MenuItemTree viewPerfInit = this.keywordsMap.viewPerfInit;
				// A dataAvailable of zero counts as no value and gives null. Any other value is
				// passed through DisconnectMenu.
				if (viewPerfInit.dataAvailable != 0)
				{
					MenuItemTree viewPerfInit2 = this.keywordsMap.viewPerfInit;
					return DisconnectMenu(viewPerfInit2.dataAvailable);
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73198)))
			{
				// TestServer builds the whole result for this key.
				return TestServer();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73215)))
			{
				// Both n1 entries must be numbers. If either is NaN, this branch returns "" rather
				// than null, unlike the flag branches.
				if (!double.IsNaN(this.keywordsMap.n1[0]) && !double.IsNaN(this.keywordsMap.n1[1]))
				{
					// Util.floatFormat is passed as the format provider, so number formatting
					// comes from it and not from the current culture.
					return string.Format(Util.floatFormat, NetworkConverter.AttachTemplate(77696), this.keywordsMap.n1[0], this.keywordsMap.n1[1]);
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73228)))
			{
				// Each n1 value is multiplied by 0.95 before formatting, so 100 becomes 95. Each
				// formatted piece is left-padded with spaces to at least five characters, which
				// gives both pieces the same minimum width inside the outer template.
				return string.Format(NetworkConverter.AttachTemplate(77727), string.Format(Util.floatFormat, NetworkConverter.AttachTemplate(71982), this.keywordsMap.n1[0] * 0.95).PadLeft(5, ' '), string.Format(Util.floatFormat, NetworkConverter.AttachTemplate(71982), this.keywordsMap.n1[1] * 0.95).PadLeft(5, ' '));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(66593)))
			{
				// Prints thrustlimitOverride with its default ToString. This key has no unset
				// case.
				return this.keywordsMap.thrustlimitOverride.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(72736)))
			{
				// ViewToolbar supplies the phase. Enum ToString gives the member name, or the
				// number for a value that has no defined member.
				ObdeTro.FlightPhaseEnum flightPhaseEnum = ViewToolbar();
				return flightPhaseEnum.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73243)))
			{
				if (!double.IsNaN(this.keywordsMap.oat))
				{
					// NaN is excluded first and gives null. Math.Round rounds half to even by
					// default, so 14.5 gives "14" and 15.5 gives "16". The text uses the current
					// culture.
					double roundedOat = Math.Round(this.keywordsMap.oat);
					return roundedOat.ToString();
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73250)))
			{
				if (this.keywordsMap.initialFlaps.HasValue)
				{
					// Only the presence of a value matters here, so a stored zero still prints
					// "0".
					int flaps = this.keywordsMap.initialFlaps.Value;
					return flaps.ToString();
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73277)))
			{
				MenuItemTree viewPerfInit3 = this.keywordsMap.viewPerfInit;
				// This parentVersion is a field of viewPerfInit, not the method parameter. Zero or
				// a negative value counts as unset and gives null.
				if (viewPerfInit3.parentVersion <= 0)
				{
					return null;
				}
				MenuItemTree viewPerfInit4 = this.keywordsMap.viewPerfInit;
				return viewPerfInit4.parentVersion.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73296)))
			{
				MenuItemTree viewPerfInit5 = this.keywordsMap.viewPerfInit;
				// An unset value gives null. A set value is converted by
				// OptionsOptions.DetachPciture.GenerateStream and then formatted with
				// Util.floatFormat.
				if (!viewPerfInit5.propStoreLength.HasValue)
				{
					return null;
				}
				IFormatProvider floatFormat = Util.floatFormat;
				string format = NetworkConverter.AttachTemplate(71982);
				OptionsOptions options = OptionsOptions.DetachPciture;
				MenuItemTree viewPerfInit6 = this.keywordsMap.viewPerfInit;
				return string.Format(floatFormat, format, options.GenerateStream(viewPerfInit6.propStoreLength.Value));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(21063)))
			{
				// Reads the current fuel weight from PathTree.EditClient, converts it with
				// GenerateStream and divides by 1000 before formatting, so a converted 12500
				// becomes 12.5. This branch has no null case and formats with the current culture
				// rather than Util.floatFormat.
				return string.Format(NetworkConverter.AttachTemplate(71982), OptionsOptions.DetachPciture.GenerateStream(PathTree.EditClient.fuelWeight()) / 1000.0, 1).ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73313)))
			{
				MenuItemTree viewPerfInit7 = this.keywordsMap.viewPerfInit;
				// Uses the same convert-and-divide-by-1000 path as the fuel branch above, applied
				// to viewPerfInit.managerLength, and gives null when that field is unset.
				if (!viewPerfInit7.managerLength.HasValue)
				{
					return null;
				}
				string format2 = NetworkConverter.AttachTemplate(71982);
				OptionsOptions options2 = OptionsOptions.DetachPciture;
				MenuItemTree viewPerfInit8 = this.keywordsMap.viewPerfInit;
				return string.Format(format2, options2.GenerateStream(viewPerfInit8.managerLength.Value) / 1000.0, 1).ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70816)))
			{
				// These three branches pass indexes 0, 2 and 1 to ResolveMethod, so the index does
				// not follow the template order. BatchBuildMethod turns each result into text.
				return OptionsOptions.DetachPciture.BatchBuildMethod(PathTree.EditClient.ResolveMethod(0));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70842)))
			{
				return OptionsOptions.DetachPciture.BatchBuildMethod(PathTree.EditClient.ResolveMethod(2));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70829)))
			{
				return OptionsOptions.DetachPciture.BatchBuildMethod(PathTree.EditClient.ResolveMethod(1));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73332)))
			{
				MenuItemTree viewPerfInit9 = this.keywordsMap.viewPerfInit;
				// An unset activePath gives null. Otherwise the converted value is divided by
				// 1000, so 61000 gives 61, and formatted with Util.floatFormat.
				if (!viewPerfInit9.activePath.HasValue)
				{
					return null;
				}
				IFormatProvider floatFormat = Util.floatFormat;
				string format = NetworkConverter.AttachTemplate(77744);
				OptionsOptions options = OptionsOptions.DetachPciture;
				MenuItemTree viewPerfInit10 = this.keywordsMap.viewPerfInit;
				return string.Format(floatFormat, format, options.GenerateStream(viewPerfInit10.activePath.Value) / 1000.0);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(29674)))
			{
				MenuItemTree viewPerfInit11 = this.keywordsMap.viewPerfInit;
				if (!viewPerfInit11.activePath.HasValue)
				{
					return null;
				}
				IFormatProvider floatFormat = Util.floatFormat;
				string format = NetworkConverter.AttachTemplate(77744);
				OptionsOptions options = OptionsOptions.DetachPciture;
				MenuItemTree viewPerfInit12 = this.keywordsMap.viewPerfInit;
				// Works like the previous branch, except that activePath is first combined with
				// the current fuel weight through OutlineService.DisableDisk, and only then
				// converted and scaled.
				return string.Format(floatFormat, format, options.GenerateStream(OutlineService.DisableDisk(viewPerfInit12.activePath.Value, PathTree.EditClient.fuelWeight())) / 1000.0);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73339)))
			{
				return ShowEmulator();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73362)))
			{
				// Formats viewPerfInit.keywordsMap directly with Util.floatFormat. There is no
				// unset case.
				return string.Format(Util.floatFormat, NetworkConverter.AttachTemplate(71982), this.keywordsMap.viewPerfInit.keywordsMap);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73367)))
			{
				// Gives "" only while PathTree.EditClient reports onGround, and null otherwise.
				if (!PathTree.EditClient.onGround)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69671)))
			{
				MenuItemTree viewPerfInit13 = this.keywordsMap.viewPerfInit;
				// The test is against null only, so any non-null value is printed with its own
				// ToString.
				if (viewPerfInit13.namesAvailable != null)
				{
					MenuItemTree viewPerfInit14 = this.keywordsMap.viewPerfInit;
					return viewPerfInit14.namesAvailable.ToString();
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70969)))
			{
				MenuItemTree viewPerfInit15 = this.keywordsMap.viewPerfInit;
				// int.MinValue marks parentNames as unset. When it is set, generatorAvailable and
				// parentNames are passed as the two format arguments of the template.
				if (viewPerfInit15.parentNames != int.MinValue)
				{
					string format3 = NetworkConverter.AttachTemplate(77761);
					MenuItemTree viewPerfInit16 = this.keywordsMap.viewPerfInit;
					object generatorAvailable = viewPerfInit16.generatorAvailable;
					MenuItemTree viewPerfInit17 = this.keywordsMap.viewPerfInit;
					return string.Format(format3, generatorAvailable, viewPerfInit17.parentNames);
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70984)))
			{
				MenuItemTree viewPerfInit18 = this.keywordsMap.viewPerfInit;
				// CheckActivator uses the same int.MinValue marker for unset.
				if (viewPerfInit18.CheckActivator != int.MinValue)
				{
					MenuItemTree viewPerfInit19 = this.keywordsMap.viewPerfInit;
					return viewPerfInit19.CheckActivator.ToString();
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(66726)))
			{
				MenuItemTree viewPerfInit20 = this.keywordsMap.viewPerfInit;
				// When the nullable has a value, calling ToString on the nullable gives the same
				// text as calling it on the value.
				if (viewPerfInit20.namesInitialized.HasValue)
				{
					MenuItemTree viewPerfInit21 = this.keywordsMap.viewPerfInit;
					return viewPerfInit21.namesInitialized.ToString();
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(66743)))
			{
				// An unset transition level falls back to a fixed template rather than null. A set
				// value is divided by 100 with integer division, so 18000 and 18050 both give 180.
				// The result is then joined after a prefix through ComponentInfo.DisableDisk.
				if (this.keywordsMap.transLevel.HasValue)
				{
					string prefix = NetworkConverter.AttachTemplate(71071);
					int? flightLevel = this.keywordsMap.transLevel / 100;
					return ComponentInfo.DisableDisk(prefix, flightLevel.ToString());
				}
				return NetworkConverter.AttachTemplate(77820);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(66576)))
			{
				// This branch and the next two call SortXmlFile with indexes 0, 1 and 2.
				return SortXmlFile(0);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(66935)))
			{
				return SortXmlFile(1);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(22892)))
			{
				return SortXmlFile(2);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73384)))
			{
				// UnregisterControl takes indexes 0 to 2 across this branch and the next two.
				return UnregisterControl(0);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73391)))
			{
				return UnregisterControl(1);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73398)))
			{
				return UnregisterControl(2);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(66764)))
			{
				// Gives null while planMode is off. Otherwise every routePlanCenter value is
				// printed and joined, with the template string placed between neighbouring values.
				if (!this.keywordsMap.planMode)
				{
					return null;
				}
				return string.Join<int>(NetworkConverter.AttachTemplate(24807), this.keywordsMap.routePlanCenter);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73405)))
			{
				// Gives "" when showFMSIntercept is set and null otherwise.
				if (!this.keywordsMap.showFMSIntercept)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73424)))
			{
				if (this.keywordsMap.interceptCourse.HasValue)
				{
					// Prints interceptCourse when it has a value and gives null when it does not.
					int course = this.keywordsMap.interceptCourse.Value;
					return course.ToString();
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73457)))
			{
				// Gives "" when the first route's managerLength is non-null and null otherwise.
				if (this.keywordsMap.routes[0].managerLength == null)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73474)))
			{
				// AllocateToolbar takes true or false depending on the key.
				return AllocateToolbar(true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73493)))
			{
				return AllocateToolbar(false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73522)))
			{
				// These four keys pass ClearTemplate all four combinations of its two boolean
				// arguments.
				return ClearTemplate(true, false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73535)))
			{
				return ClearTemplate(false, false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73558)))
			{
				return ClearTemplate(true, true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73587)))
			{
				return ClearTemplate(false, true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73626)))
			{
				return EditEmulator();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73649)))
			{
				// The && short-circuits. When BuildStub is false, the result is null and
				// ClearTemplate is not called. Otherwise the result is "" only if
				// ClearTemplate(true, false), the same call made by an earlier key, gives a
				// non-null result.
				if (!DeviceProvider.keywordsCount.BuildStub || ClearTemplate(true, false) == null)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71176)))
			{
				// RemoveOutline takes indexes 0 to 2 here, and the overload with no argument is
				// used for the fourth key.
				return RemoveOutline(0);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71189)))
			{
				return RemoveOutline(1);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71202)))
			{
				return RemoveOutline(2);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(22969)))
			{
				return RemoveOutline();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73672)))
			{
				// Formats vrefWind into a template using the current culture.
				return string.Format(NetworkConverter.AttachTemplate(77831), this.keywordsMap.vrefWind);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73691)))
			{
				// Ten keys call DeleteSelection: indexes 1 to 5 with true, then 1 to 5 with false.
				return DeleteSelection(1, true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73702)))
			{
				return DeleteSelection(2, true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73713)))
			{
				return DeleteSelection(3, true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73724)))
			{
				return DeleteSelection(4, true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73735)))
			{
				return DeleteSelection(5, true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73746)))
			{
				return DeleteSelection(1, false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73757)))
			{
				return DeleteSelection(2, false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73768)))
			{
				return DeleteSelection(3, false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73779)))
			{
				return DeleteSelection(4, false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73790)))
			{
				return DeleteSelection(5, false);
			}
			// Six keys share RemoveLine. It gets the full request with its bracket suffix,
			// together with parentVersion.
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71487))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71500))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71513))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71528))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71543))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71470)))
			{
				return RemoveLine(propStoreLength, parentVersion);
			}
			// Twelve keys share AllocateReference, with the same two arguments as the group above.
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71246))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69006))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69035))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69056))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69094))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71223))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69117))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71261))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71328))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71307))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69079))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71288)))
			{
				return AllocateReference(propStoreLength, parentVersion);
			}
			// Five keys go to InsertToolbar, which gets only the full request.
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71652))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71669))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71707))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71688))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71726)))
			{
				return InsertToolbar(propStoreLength);
			}
			// Five keys go to ToggleDevice with the full request and parentVersion.
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70318))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70331))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71588))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70344))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70357)))
			{
				return ToggleDevice(propStoreLength, parentVersion);
			}
			// Four keys go to SplitPane with the full request and parentVersion.
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71606))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71617))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71641))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71628)))
			{
				return SplitPane(propStoreLength, parentVersion);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73801)))
			{
				// PublishFunction takes 0 or 1 depending on the key.
				return PublishFunction(0);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73818)))
			{
				return PublishFunction(1);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73835)))
			{
				return EnableVector();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73848)))
			{
				return CopyRegistry();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73861)))
			{
				// modClimbMode replaces climbMode whenever it has a value. The chosen value is
				// cast to int and printed as a number, not as a name.
				int climbMode = (int)(this.keywordsMap.modClimbMode ?? this.keywordsMap.climbMode);
				return climbMode.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73878)))
			{
				// Same override rule as the climb branch: modCrzMode replaces crzMode when it is
				// set.
				int cruiseMode = (int)(this.keywordsMap.modCrzMode ?? this.keywordsMap.crzMode);
				return cruiseMode.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73895)))
			{
				// Same override rule again: modDesMode replaces desMode when it is set.
				int descentMode = (int)(this.keywordsMap.modDesMode ?? this.keywordsMap.desMode);
				return descentMode.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69801)))
			{
				// Fills five format arguments for a single template. Each slot has a fallback, so
				// the template always gets all five.
				string resultFormat = NetworkConverter.AttachTemplate(77850);
				object[] array = new object[5];
				// An engOut of 0 picks one template and 1 picks another. Any other value leaves
				// the first slot empty.
				array[0] = ((this.keywordsMap.engOut == 0) ? NetworkConverter.AttachTemplate(50152) : ((this.keywordsMap.engOut != 1) ? "" : NetworkConverter.AttachTemplate(36848)));
				MenuItemTree viewPerfInit22 = this.keywordsMap.viewPerfInit;
				array[1] = viewPerfInit22.dataAvailable;
				MenuItemTree viewPerfInit23 = this.keywordsMap.viewPerfInit;
				int convertedWeight;
				// Without an activePath this numeric slot becomes 0 rather than being left out.
				if (viewPerfInit23.activePath.HasValue)
				{
					// Combines activePath with fuel weight and converts the result the same way as
					// an earlier branch, then passes it through
					// PackageDictionary.filterSet.convert. The int cast truncates toward zero, so
					// 123.9 gives 123.
					convertedWeight = (int)PackageDictionary.filterSet.convert(OptionsOptions.DetachPciture.GenerateStream(OutlineService.DisableDisk(this.keywordsMap.viewPerfInit.activePath.Value, PathTree.EditClient.fuelWeight())));
				}
				else
				{
					convertedWeight = 0;
				}
				array[2] = convertedWeight;
				MenuItemTree viewPerfInit24 = this.keywordsMap.viewPerfInit;
				int actionValue;
				if (viewPerfInit24.activePath.HasValue)
				{
					// The second argument to FormatAction is InsertDisk minus
					// PackageDictionary.ConnectCommand of the altitude. The altitude is truncated
					// to int before that call, so 10499.7 passes 10499.
					actionValue = (int)PackageDictionary.FormatAction(OptionsOptions.DetachPciture.GenerateStream(OutlineService.DisableDisk(this.keywordsMap.viewPerfInit.activePath.Value, PathTree.EditClient.fuelWeight())), PathTree.EditClient.InsertDisk - PackageDictionary.ConnectCommand((int)PathTree.EditClient.altitude));
				}
				else
				{
					actionValue = 0;
				}
				array[3] = actionValue;
				MenuItemTree viewPerfInit25 = this.keywordsMap.viewPerfInit;
				string text;
				// Presence is tested on activePath, but the text is computed from dataAvailable
				// and CheckEditor through SortMethod. Without an activePath, a fixed template is
				// used.
				if (viewPerfInit25.activePath.HasValue)
				{
					string format = NetworkConverter.AttachTemplate(71982);
					MenuItemTree viewPerfInit26 = this.keywordsMap.viewPerfInit;
					text = string.Format(format, PackageDictionary.SortMethod(viewPerfInit26.dataAvailable, PathTree.EditClient.CheckEditor));
				}
				else
				{
					text = NetworkConverter.AttachTemplate(66788);
				}
				array[4] = text;
				return string.Format(resultFormat, array);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73912)))
			{
				// CloneDeployment gets a one-element array. Its bool result becomes "" for true
				// and null for false.
				string[] array6 = new string[1]
				{
					NetworkConverter.AttachTemplate(69749)
				};
				if (!CloneDeployment(array6))
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73933)))
			{
				// Gives "" only when modCrzMode has a value, which is the same condition under
				// which that value replaces crzMode in an earlier branch.
				if (!this.keywordsMap.modCrzMode.HasValue)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73954)))
			{
				string[] array7 = new string[1]
				{
					NetworkConverter.AttachTemplate(69786)
				};
				if (!CloneDeployment(array7))
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73975)))
			{
				// ExitForm, UpdateToolbar and CloseSelection each take true or false depending on
				// which of two keys matched.
				return ExitForm(true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69839)))
			{
				return ExitForm(false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69814)))
			{
				return UpdateToolbar(true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(73992)))
			{
				return UpdateToolbar(false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74017)))
			{
				return CloseSelection(true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74048)))
			{
				return CloseSelection(false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74079)))
			{
				// Each of these keys calls one method with no arguments and returns its result
				// unchanged.
				return AllocateConnection();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74102)))
			{
				return ProcessToolbar();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74125)))
			{
				return DeploySymbol();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74148)))
			{
				// The text comes from keywordsMap's own FormatTextFile rather than from a method
				// on this service.
				return this.keywordsMap.FormatTextFile();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74163)))
			{
				return DeletePath();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74180)))
			{
				return SplitBuilder();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74197)))
			{
				return TestTreeNode();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74214)))
			{
				return TestPartition();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74229)))
			{
				return SearchFile();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74250)))
			{
				return NavigateMethod();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74263)))
			{
				// Gives "" only when vnavState is Cruise and Vnav.generatorAvailable is false. Any
				// other state, or a true flag, gives null.
				if (this.keywordsMap.vnavState != FlightPhaseEnum.Cruise || this.keywordsMap.Vnav.generatorAvailable)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74278)))
			{
				if (!this.keywordsMap.edCancel)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74297)))
			{
				return ConnectPackage();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74314)))
			{
				return DeployServer();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74333)))
			{
				return ToggleStub();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(20477)))
			{
				// ProcessAssistant is rounded half to even and printed with the current culture.
				// It is passed first, with a template second, to ComponentInfo.DisableDisk, which
				// is the reverse of the transition-level branch where the template comes first.
				double roundedValue = Math.Round(PathTree.EditClient.ProcessAssistant);
				return ComponentInfo.DisableDisk(roundedValue.ToString(), NetworkConverter.AttachTemplate(77889));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74354)))
			{
				return CheckDatabase();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74361)))
			{
				return ListBuilder();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74380)))
			{
				return ReplaceSolution();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74399)))
			{
				// These five handlers get the full request with its bracket suffix rather than the
				// trimmed key.
				return UnregisterPackage(propStoreLength);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74406)))
			{
				return ToggleAddin(propStoreLength);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74421)))
			{
				return CleanAction(propStoreLength);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74436)))
			{
				return InsertDatabase(propStoreLength);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74463)))
			{
				return CloneToolbox(propStoreLength);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74470)))
			{
				return IncreaseDirectory();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(20606)))
			{
				return NavigateWindow();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70145)))
			{
				// A null desForecastTaiAlts gives null. Otherwise its first two entries go through
				// DisconnectMenu, so a non-null array needs at least two entries.
				if (this.keywordsMap.desForecastTaiAlts != null)
				{
					return string.Format(NetworkConverter.AttachTemplate(77908), DisconnectMenu(this.keywordsMap.desForecastTaiAlts[0]), DisconnectMenu(this.keywordsMap.desForecastTaiAlts[1]));
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74489)))
			{
				return BuildProcess();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(49081))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(49045))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(49063))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(49014))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(48983))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(48952))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(72382)))
			{
				// Seven keys share SortDevice, which gets the full request.
				return SortDevice(propStoreLength);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(21497)))
			{
				// This branch and the next return the same template when their PathTree.EditClient
				// flag is true, and null otherwise.
				if (!PathTree.EditClient.FormatTextFile)
				{
					return null;
				}
				return NetworkConverter.AttachTemplate(20408);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74510)))
			{
				if (!PathTree.EditClient.UpdateToolbar)
				{
					return null;
				}
				return NetworkConverter.AttachTemplate(20408);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74535)))
			{
				// Returns runwayCondition unchanged, which may be null.
				return this.keywordsMap.runwayCondition;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74550)))
			{
				return ShowCommand();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69688)))
			{
				return ToggleSelection();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74567)))
			{
				return FreeComponent();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74594)))
			{
				return UncheckDrive(false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70180)))
			{
				return UncheckDrive(true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74619)))
			{
				if (!this.keywordsMap.cutBack)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74634)))
			{
				return OpenAspect();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74665)))
			{
				if (!this.keywordsMap.qrhOn)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74672)))
			{
				return IncreaseGroup();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74683)))
			{
				// Prints mcpAlt with its default ToString, with no unset case.
				return this.keywordsMap.mcpAlt.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(21736)))
			{
				return CopyServer();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70228)))
			{
				return InsertCondition();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70518)))
			{
				if (!PathTree.EditClient.queryHandle)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70211)))
			{
				return ResolvePackage();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74696)))
			{
				// Reads GenerateAssistant from the static SelectionStream.activePath, the same
				// object the prefix fallback near the end uses.
				return SelectionStream.activePath.GenerateAssistant;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74725)))
			{
				// Gives "" when ground power reports available and null otherwise.
				if (!PathTree.EditClient.electrical.groundPower.available)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74748)))
			{
				// Gives "" when ground pneumatic reports connected and null otherwise.
				if (!PathTree.EditClient.pneumatic.groundPneumatic.connected)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74767)))
			{
				int privateWaypoints = CyvoTor.DataBase.instance.numPrivateWaypoints();
				// Prints the count from the shared DataBase instance, so having no private
				// waypoints gives "0" rather than null.
				return privateWaypoints.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70378)))
			{
				if (this.keywordsMap.runwayExtDist.HasValue)
				{
					// Formats runwayExtDist into a template when it is set, using the current
					// culture.
					return string.Format(NetworkConverter.AttachTemplate(71426), this.keywordsMap.runwayExtDist.Value);
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70405)))
			{
				if (this.keywordsMap.runwayExtFPA.HasValue)
				{
					// Formats runwayExtFPA the same way, with null when it is unset.
					return string.Format(NetworkConverter.AttachTemplate(77923), this.keywordsMap.runwayExtFPA.Value);
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70434)))
			{
				// These four flags, dmeUpdate, vorUpdate, locUpdate and gpsUpdate, each follow the
				// "" or null pattern.
				if (!this.keywordsMap.dmeUpdate)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70455)))
			{
				if (!this.keywordsMap.vorUpdate)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70476)))
			{
				if (!this.keywordsMap.locUpdate)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70497)))
			{
				if (!this.keywordsMap.gpsUpdate)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74782)))
			{
				// A NaN toDerateTemp gives null. Any other value is printed without rounding.
				if (!double.IsNaN(this.keywordsMap.toDerateTemp))
				{
					return this.keywordsMap.toDerateTemp.ToString();
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74801)))
			{
				// toDerate and climbDerate are printed with their default ToString and have no
				// unset case.
				return this.keywordsMap.toDerate.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74812)))
			{
				return this.keywordsMap.climbDerate.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74825)))
			{
				return GenerateBuilder(propStoreLength);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(71014)))
			{
				return ExtractIcon();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74838)))
			{
				if (!this.keywordsMap.showPosInit)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74865)))
			{
				if (!this.keywordsMap.showIRSHdg)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74890)))
			{
				// When PathTree.firstLine is true, a fixed template is returned whatever the
				// setup. Otherwise a nonzero CDN_AMBIENT_LIGHT_TERNARY setting picks one of two
				// other templates.
				if (!PathTree.firstLine)
				{
					if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.CDN_AMBIENT_LIGHT_TERNARY) != 0)
					{
						return NetworkConverter.AttachTemplate(77940);
					}
					return NetworkConverter.AttachTemplate(77947);
				}
				return NetworkConverter.AttachTemplate(77954);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74911)))
			{
				if (!PathTree.firstLine)
				{
					// When PathTree.firstLine is false, the text is activeThrustLimit passed
					// through SearchEditor and joined with a template by
					// DialogFactory.DisableDisk. When it is true, the same fixed template as the
					// previous branch is returned.
					return DialogFactory.DisableDisk(this.keywordsMap.SearchEditor(this.keywordsMap.activeThrustLimit), NetworkConverter.AttachTemplate(77961));
				}
				return NetworkConverter.AttachTemplate(77954);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74948)))
			{
				return AttachMenu();
			}
			// Seven keys share CopyAspect, which gets the full request.
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74961))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(74990))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75019))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75048))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75077))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75106))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75135)))
			{
				return CopyAspect(propStoreLength);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70649)))
			{
				// Returns armedPositionShift unchanged.
				return this.keywordsMap.armedPositionShift;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75164)))
			{
				// The bool from TestFunction becomes "" for true and null for false.
				if (!TestFunction())
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75211))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75250))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75285))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75320)))
			{
				// The first route answers these four keys itself through FreeNode, and it gets the
				// full request.
				return this.keywordsMap.routes[0].FreeNode(propStoreLength);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69896)))
			{
				// The syncObject's CloseDisk flag decides whether its DetachPciture text is
				// returned; when the flag is false, the result is null.
				if (!this.keywordsMap.routes[0].CheckActivator.syncObject.CloseDisk)
				{
					return null;
				}
				return this.keywordsMap.routes[0].CheckActivator.syncObject.DetachPciture;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(69930)))
			{
				// This key gives null whatever the state.
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75357)))
			{
				// Uses the same CloseDisk check as above, but returns a fixed template instead of
				// the syncObject's text.
				if (!this.keywordsMap.routes[0].CheckActivator.syncObject.CloseDisk)
				{
					return null;
				}
				return NetworkConverter.AttachTemplate(77964);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75376)))
			{
				// Returns a fixed template whatever the state.
				return NetworkConverter.AttachTemplate(52567);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75405)))
			{
				// FindSelection and BatchBuildStub on the same syncObject each map to "" or null.
				if (!this.keywordsMap.routes[0].CheckActivator.syncObject.FindSelection)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75418)))
			{
				if (!this.keywordsMap.routes[0].CheckActivator.syncObject.BatchBuildStub)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75431))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75454))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75479))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75498))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75517)))
			{
				// Five keys share CloneDisk, which gets the full request.
				return CloneDisk(propStoreLength);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75536))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75565))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75592))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75619))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75656))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75691))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75720))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75769))
				|| ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75820)))
			{
				// Nine keys share RegisterTemplate, which gets the full request.
				return RegisterTemplate(propStoreLength);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75849)))
			{
				if (!this.keywordsMap.IANGlideslopeOn)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70734)))
			{
				// ReduceNetwork takes indexes 3 to 8 across these six keys. Each result is turned
				// into text by the same BatchBuildMethod used for the ResolveMethod keys.
				return OptionsOptions.DetachPciture.BatchBuildMethod(PathTree.EditClient.ReduceNetwork(3));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70745)))
			{
				return OptionsOptions.DetachPciture.BatchBuildMethod(PathTree.EditClient.ReduceNetwork(4));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70756)))
			{
				return OptionsOptions.DetachPciture.BatchBuildMethod(PathTree.EditClient.ReduceNetwork(5));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70767)))
			{
				return OptionsOptions.DetachPciture.BatchBuildMethod(PathTree.EditClient.ReduceNetwork(6));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70778)))
			{
				return OptionsOptions.DetachPciture.BatchBuildMethod(PathTree.EditClient.ReduceNetwork(7));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(70797)))
			{
				return OptionsOptions.DetachPciture.BatchBuildMethod(PathTree.EditClient.ReduceNetwork(8));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75876)))
			{
				// Formats the current time with a custom format template and the current culture.
				DateTime dateTime = PathTree.EditClient.currentTime();
				return dateTime.ToString(NetworkConverter.AttachTemplate(77979));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(21239)))
			{
				// Gives "" when the first route is active or SearchConnection is set, and null
				// only when both are false.
				if (this.keywordsMap.routes[0].active || this.keywordsMap.routes[0].SearchConnection)
				{
					return "";
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75895)))
			{
				// These settings strings are returned as stored and may be null.
				return PathTree.EditClient.acars.datalinkConfig;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75924)))
			{
				return DiskSet.perfDefaults;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75949)))
			{
				return DiskSet.swOptions;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75968)))
			{
				return DiskSet.modelEngine;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(34993)))
			{
				// A nonzero CDN_EXTENDED_OPTIONS setting gives ""; zero gives null.
				if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.CDN_EXTENDED_OPTIONS) != 0)
				{
					return "";
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75991)))
			{
				// The rd flag on DiskSet.instance follows the "" or null pattern.
				if (!DiskSet.instance.rd)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(75996)))
			{
				// IncreaseQueue and CloseView on the acars object each map to "" or null.
				if (!PathTree.EditClient.acars.IncreaseQueue)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76037)))
			{
				if (!PathTree.EditClient.acars.CloseView)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(34893)))
			{
				// PFD_FLAPS and PFD_STICK_SHAKER settings map to "" when nonzero.
				if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.PFD_FLAPS) != 0)
				{
					return "";
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(34937)))
			{
				if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.PFD_STICK_SHAKER) != 0)
				{
					return "";
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76060)))
			{
				// These three keys return the same route and flight fields as earlier branches, so
				// both key sets always give the same text.
				return keywordsMap.routes[0].BatchBuildMethod;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76103)))
			{
				return keywordsMap.routes[0].NavigateConnection;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76156)))
			{
				return keywordsMap.flightNumber;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76203)))
			{
				// The current time is formatted again with a different format template.
				System.DateTime top = PathTree.EditClient.currentTime();
				return top.ToString(NetworkConverter.AttachTemplate(77998));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76242)))
			{
				// Returns childSession from the DiskSet configuration unchanged.
				return DiskSet.instance.configuration.childSession;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76293)))
			{
				// Reads pathDisposed under one fixed template key and gives null when that key is
				// absent. The final fallback reads the same dictionary.
				if (!this.pathDisposed.ContainsKey(NetworkConverter.AttachTemplate(71037)))
				{
					return null;
				}
				return this.pathDisposed[NetworkConverter.AttachTemplate(71037)];
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76346)))
			{
				// A flight phase with the numeric value 0 gives one template, Cruise a second,
				// Descent a third, and any other phase a fourth.
				if (keywordsMap.flightPhase != 0)
				{
					if (keywordsMap.flightPhase != FlightPhaseEnum.Cruise)
					{
						if (keywordsMap.flightPhase != FlightPhaseEnum.Descent)
						{
							return NetworkConverter.AttachTemplate(66530);
						}
						return NetworkConverter.AttachTemplate(78011);
					}
					return NetworkConverter.AttachTemplate(66548);
				}
				return NetworkConverter.AttachTemplate(78018);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76399)))
			{
				double num18 = Math.Round(PathTree.EditClient.GenerateFile);
				return num18.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76444)))
			{
				// DisconnectMenu on PathTree.EditClient may give null, which passes through as
				// null. Otherwise every occurrence of a template substring is removed from the
				// vector's text.
				CyvoTor.WindVector windVector = PathTree.EditClient.DisconnectMenu();
				if (windVector != null)
				{
					return windVector.ToString().Replace(NetworkConverter.AttachTemplate(71140), "");
				}
				return null;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76483)))
			{
				// QuoteCommand covers indexes 0 to 2, each called with false and then true, across
				// six keys.
				return QuoteCommand(0, false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76540)))
			{
				return QuoteCommand(0, true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76607)))
			{
				return QuoteCommand(1, false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76664)))
			{
				return QuoteCommand(1, true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76731)))
			{
				return QuoteCommand(2, false);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76790)))
			{
				return QuoteCommand(2, true);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76859)))
			{
				// An unset etaED gives null. A set value is formatted by Leg.FormatETAStringLong.
				if (!this.keywordsMap.etaED.HasValue)
				{
					return null;
				}
				return Leg.FormatETAStringLong(this.keywordsMap.etaED.Value);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76916)))
			{
				// Airspeed and ground speed are rounded half to even before printing.
				double num19 = Math.Round(PathTree.EditClient.airspeed);
				return num19.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(76961)))
			{
				double num20 = Math.Round(PathTree.EditClient.groundSpeedKTS);
				return num20.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77004)))
			{
				// Rounds the value from keywordsMap.ToggleAddin() before printing it.
				double num21 = Math.Round(this.keywordsMap.ToggleAddin());
				return num21.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77059)))
			{
				// ExitDisk is printed at full precision with no rounding, unlike the values around
				// it.
				double exitValue = PathTree.EditClient.ExitDisk;
				return exitValue.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77106)))
			{
				// Only the kg component of the fuel weight is rounded and printed.
				double num22 = Math.Round(PathTree.EditClient.fuelWeight().kg);
				return num22.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77153)))
			{
				double num23 = Math.Round(PathTree.EditClient.InsertDisk);
				return num23.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77198)))
			{
				// Latitude and longitude are printed unrounded with the current culture.
				double num24 = PathTree.EditClient.latitude;
				return num24.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77245)))
			{
				double num25 = PathTree.EditClient.longitude;
				return num25.ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77292)))
			{
				// Each of these keys asks SaveDirectory for one RadioIDEnum entry and returns its
				// result unchanged.
				return PathTree.EditClient.SaveDirectory(RadioIDEnum.PDTE_ENGINE_DUAL);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77335)))
			{
				return PathTree.EditClient.SaveDirectory(RadioIDEnum.PDTE_ENGINE_ACT);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77378)))
			{
				return PathTree.EditClient.SaveDirectory(RadioIDEnum.QRH);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77421)))
			{
				return PathTree.EditClient.SaveDirectory(RadioIDEnum.BUILDER);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77464)))
			{
				return PathTree.EditClient.SaveDirectory(RadioIDEnum.POS_INIT);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77507)))
			{
				return PathTree.EditClient.SaveDirectory(RadioIDEnum.PERF_INIT);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77550)))
			{
				return PathTree.EditClient.SaveDirectory(RadioIDEnum.ACARS);
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77593)))
			{
				// Returns SearchBuilder from PathTree.EditClient unchanged.
				return PathTree.EditClient.SearchBuilder;
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77610)))
			{
				// WindowFactory.DisableDisk combines a template, ProtocolData.release, and one of
				// two templates chosen by PathTree.firstLine.
				return WindowFactory.DisableDisk(NetworkConverter.AttachTemplate(78027), ProtocolData.release, PathTree.firstLine ? NetworkConverter.AttachTemplate(78059) : NetworkConverter.AttachTemplate(78040));
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77643)))
			{
				// Gives "" while PathTree.firstLine is true and null otherwise.
				if (!PathTree.firstLine)
				{
					return null;
				}
				return "";
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77662)))
			{
				// Reads DomainContext.tuning entries 0 and 1, so that collection needs at least
				// two entries.
				return DomainContext.tuning[0].ToString();
			}
			if (ActionConverter.DisableDisk(key, NetworkConverter.AttachTemplate(77679)))
			{
				return DomainContext.tuning[1].ToString();
			}

			// Reached only when no key matched. This prefix test uses the full request rather than
			// the trimmed key, and a match is handed to SelectionStream.activePath.ViewResource.
			if (propStoreLength.StartsWith(NetworkConverter.AttachTemplate(78074)))
			{
				return SelectionStream.activePath.ViewResource(propStoreLength);
			}
			// Last resort: the full request is the dictionary key, so "abc[2]" and "abc[3]" are
			// separate entries.
			string storedValue;
			// Holding the lock across ContainsKey and the indexer means code that locks the same
			// dictionary cannot change it between the two calls. A missing key gives
			// MenuItemDesigner.parentVersion instead of null.
			lock (pathDisposed)
			{
				storedValue = pathDisposed.ContainsKey(propStoreLength) ? pathDisposed[propStoreLength] : MenuItemDesigner.parentVersion;
			}
			return storedValue;
		}
	}
}
