/*
 * Provides static performance calculations that evaluate polynomials with util.solvePoly and
 * interpolate two-dimensional tables with util.bilinearInterpolate, all read from static fields,
 * with weights and altitude-like inputs usually scaled by 1000 first. The tables must be filled
 * before any method is called; a null or too-short table makes the call throw. Several methods
 * build on others: LoadDrive uses InsertEditor, EnableBuilder uses SavePackage, and the speed
 * helpers chain from InsertFile through SearchDomain and ExitStub to DetachMethod. Separately, the
 * UnregisterAddin overloads write a string into a byte buffer, one code per character, from a
 * character map, setting bit 128 on characters followed by a dot.
 */
using BeldaLor;
using CyvoTor;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
	internal sealed class PackageDictionary
	{
		/// <summary>
		/// These public static fields are separate storage from the same-named outer fields; the
		/// methods below read only the outer ones, so writing here does not change their results.
		/// </summary>
		public sealed class EditorContext
		{
			public static double[][] parentVersion;

			public static double[][] propStoreLength;

			public static double[][] keywordsMap;

			public static double[][] dataAvailable;

			public static double[][] activePath;

			public static double[][] managerLength;

			public static double[][] parentNames;

			public static double[] generatorAvailable;

			public static double[] namesAvailable;

			public static double[] namesInitialized;

			public static double[] pathDisposed;

			public static double[] childSession;

			public static double[] activeMessage;

			public static SimpleCalibrator messageHandle;

			public static float[][] keywordsCount;

			public static float[][] syncObject;

			public static float[][] parentMessage;

			public static float[][][] namesHandle;

			public static float[][][] propStoreMap;

			public static float[][] nodeAvailable;

			public static float[][] addressCollection;

			public static float[][] filterID;

			public static float[][] lastPropStore;
		}

		private static float[][] parentVersion;

		private static float[][] propStoreLength;

		private static float[][] keywordsMap;

		private static float[][] dataAvailable;

		private static float[][] activePath;

		private static float[][] managerLength;

		private static float[][] parentNames;

		private static float[][] generatorAvailable;

		private static float[][] namesAvailable;

		private static float[][] namesInitialized;

		private static float[][] pathDisposed;

		private static float[][] childSession;

		private static float[][] activeMessage;

		private static float[][] messageHandle;

		private static float[][] keywordsCount;

		private static float[][] syncObject;

		private static float[][] parentMessage;

		private static float[][][] namesHandle;

		private static float[][][] propStoreMap;

		private static float[][][] nodeAvailable;

		private static float[][][] addressCollection;

		private static float[][][] filterID;

		private static double[][] lastPropStore;

		private static float[][] uri;

		internal static int[] logDisposed;

		private static int[] nextValues;

		private static int[] outputMap;

		private static int[] logID;

		private static double[] queryEnabled;

		private static double[] currentId;

		private static double[] containerHandle;

		private static double[] colorLength;

		public static double[,] outputHandle;

		/// <summary>
		/// Indexed directly by CloneAssistant with a caller-supplied index and by EnableBuilder
		/// with indexes below 8.
		/// </summary>
		private static short[] firstLine;

		public static double[,] queryHandle;

		private static double[][] syncObjectMap;

		private static double[][] nameAvailable;

		private static double[][] variableCount;

		private static double[][] previousCancel;

		private static double[][] rootNode;

		private static double[] cancelHandle;

		private static double[] fontMap;

		private static double[] lastGenerator;

		private static double[] namePosition;

		private static double[] parentQuery;

		private static double[] urlCount;

		private static double[] timerInstance;

		private static double[] activeVariable;

		private static double[] filterHandle;

		private static double[] categoryMap;

		private static double[][] parentFilter;

		private static double[][] firstWindow;

		private static double[] parentWrapper;

		private static double[] childCancel;

		private static double[] logCache;

		/// <summary>
		/// Needs rows 0 to 9, one coefficient set per 5-tonne weight step read by PublishMenuItem;
		/// idHeader pairs with it row for row.
		/// </summary>
		private static double[][] generatorHeader;

		private static double[][] idHeader;

		private static double[] queryCount;

		private static double[] categoryCollection;

		public static double nextLock;

		private static float[][] windowInitialized;

		private static float[][] syncObjectID;

		public static SimpleCalibrator filterSet;

		/// <summary>
		/// Row 0 holds SplitAddin's lower-bound polynomial and row 1 its upper bound.
		/// </summary>
		private static double[][] uriInitialized;

		/// <summary>
		/// Default character-to-code map used by the five-argument UnregisterAddin overload.
		/// </summary>
		private static Dictionary<char, byte> idPosition;

		public static double FormatAction(double parentVersion, double propStoreLength)
		{
			// The axis order differs from SortMethod: here the second argument is the first
			// interpolation coordinate and the first argument, divided by 1000, is the second.
			return util.bilinearInterpolate((float)propStoreLength, (float)parentVersion / 1000f, PackageDictionary.windowInitialized);
		}

		public static double SortMethod(double parentVersion, double propStoreLength)
		{
			return util.bilinearInterpolate((float)(parentVersion / 1000.0), (float)propStoreLength, PackageDictionary.syncObjectID);
		}

		public static double FormatProject(double parentVersion)
		{
			// Negative polynomial results are clamped to 0.
			return Math.Max(0.0, util.solvePoly(parentVersion, PackageDictionary.categoryCollection));
		}

		public static double LoadDrive(double parentVersion, double propStoreLength)
		{
			// The divisor is a polynomial of the first argument in thousands, and InsertEditor
			// scales the second argument at that first argument; a zero divisor gives infinity or
			// NaN.
			double divisor = util.solvePoly(parentVersion / 1000.0, PackageDictionary.queryCount);
			return PackageDictionary.InsertEditor(propStoreLength, parentVersion) / divisor;
		}

		public static double UpdateSymbol(double parentVersion, double propStoreLength)
		{
			// E.g. at a first argument of 0 the factor is 29.06 × √518.7 ≈ 661.8 per unit of the
			// second; above about 145,294 the root's argument goes negative and the result is NaN.
			return propStoreLength * 29.06 * Math.Sqrt(518.7 - 3.57 * parentVersion / 1000.0);
		}

		public static double ConnectCommand(int parentVersion)
		{
			// The value falls by 1.9812 per 1000, e.g. 10,000 gives 15 − 19.812 = −4.812.
			return 15.0 - 1.9812 * (double)parentVersion / 1000.0;
		}

		public static double PublishConfig(double parentVersion, double propStoreLength, double keywordsMap)
		{
			// Shifts the altitude by 27 per unit the third argument differs from 1013.25, the
			// standard sea-level pressure in hPa; e.g. 5000 at 1003.25 becomes 5270.
			double correctedAltitude = propStoreLength - (keywordsMap - 1013.25) * 27.0;
			return util.bilinearInterpolate((float)parentVersion, (float)correctedAltitude, PackageDictionary.uri);
		}

		public static int[] PublishMenuItem(Weight parentVersion, int propStoreLength)
		{
			// Inputs below 25,000 are raised to 25,000 before the polynomials are evaluated in
			// thousands.
			if (propStoreLength < 25000)
			{
				propStoreLength = 25000;
			}
			double firstValue;
			double secondValue;
			double thousands = (double)propStoreLength / 1000.0;
			// Maps weight to a row position: 40 t is row 0 and each 5 t adds one, so 62 t gives
			// 4.4; below 40 t row 0 is used and above 85 t row 9.
			double weightIndex = (parentVersion.kg / 1000.0 - 40.0) / 5.0;
			if (weightIndex < 0.0)
			{
				firstValue = util.solvePoly(thousands, PackageDictionary.generatorHeader[0]);
				secondValue = util.solvePoly(thousands, PackageDictionary.idHeader[0]);
			}
			else if (weightIndex > 9.0)
			{
				firstValue = util.solvePoly(thousands, PackageDictionary.generatorHeader[9]);
				secondValue = util.solvePoly(thousands, PackageDictionary.idHeader[9]);
			}
			else
			{
				// For 4.4, rows 4 and 5 are blended as 0.6 × row 4 + 0.4 × row 5; on an exact row
				// Floor and Ceiling agree and the fraction is 0.
				int lowerIndex = (int)Math.Floor(weightIndex);
				int upperIndex = (int)Math.Ceiling(weightIndex);
				double fraction = weightIndex - (double)lowerIndex;
				double lowerFirst = util.solvePoly(thousands, PackageDictionary.generatorHeader[lowerIndex]);
				double upperFirst = util.solvePoly(thousands, PackageDictionary.generatorHeader[upperIndex]);
				firstValue = (1.0 - fraction) * lowerFirst + fraction * upperFirst;
				double lowerSecond = util.solvePoly(thousands, PackageDictionary.idHeader[lowerIndex]);
				double upperSecond = util.solvePoly(thousands, PackageDictionary.idHeader[upperIndex]);
				secondValue = (1.0 - fraction) * lowerSecond + fraction * upperSecond;
			}
			int[] result = new int[2];
			// The casts truncate toward zero and do not round.
			result[0] = (int)firstValue;
			result[1] = (int)secondValue;
			return result;
		}

		public static double[] PrintDirectory(Weight parentVersion, int propStoreLength, string keywordsMap)
		{
			// Row 0 of the chosen table is used when ActionConverter.DisableDisk returns true for
			// the string, row 1 otherwise.
			int tableIndex = ActionConverter.DisableDisk(keywordsMap, NetworkConverter.AttachTemplate(46302)) ? 0 : 1;
			double kg = parentVersion.kg;
			kg /= 1000.0;
			double[] weightCoefficients;
			double[] secondCoefficients;
			double[] thirdCoefficients;
			// Only 1, 5, 10 and 15 have their own tables; any other value falls through to the
			// default set.
			switch (propStoreLength)
			{
			case 1:
				weightCoefficients = PackageDictionary.syncObjectMap[tableIndex];
				secondCoefficients = PackageDictionary.cancelHandle;
				thirdCoefficients = PackageDictionary.urlCount;
				break;
			case 5:
				weightCoefficients = PackageDictionary.nameAvailable[tableIndex];
				secondCoefficients = PackageDictionary.fontMap;
				thirdCoefficients = PackageDictionary.timerInstance;
				break;
			case 10:
				weightCoefficients = PackageDictionary.variableCount[tableIndex];
				secondCoefficients = PackageDictionary.lastGenerator;
				thirdCoefficients = PackageDictionary.activeVariable;
				break;
			case 15:
				weightCoefficients = PackageDictionary.previousCancel[tableIndex];
				secondCoefficients = PackageDictionary.namePosition;
				thirdCoefficients = PackageDictionary.filterHandle;
				break;
			default:
				weightCoefficients = PackageDictionary.rootNode[tableIndex];
				secondCoefficients = PackageDictionary.parentQuery;
				thirdCoefficients = PackageDictionary.categoryMap;
				break;
			}
			double[] result = new double[3];
			// The output order is first set, then third, then second, so index 1 comes from the
			// third set.
			result[0] = util.solvePoly(kg, weightCoefficients);
			result[1] = util.solvePoly(kg, thirdCoefficients);
			result[2] = util.solvePoly(kg, secondCoefficients);
			return result;
		}

		public static double DetachWindow(double parentVersion, double propStoreLength, float keywordsMap, bool dataAvailable, bool activePath, int? managerLength, bool parentNames = false, double generatorAvailable = 0.0)
		{
			// Picks one of two table groups from an OptionsOptions.DetachPciture value; index 0 is
			// the default table, 1 the table used when activePath is true, and 2 the
			// one-dimensional table for the low-altitude addition.
			float[][][] tables = (OptionsOptions.DetachPciture.OrderMenuItem((ObdeTro.CockpitSetupItemsEnum)37) == 0) ? PackageDictionary.namesHandle : PackageDictionary.propStoreMap;
			float correctedAltitude = (float)propStoreLength - (keywordsMap - 1013.25f) * 27f;
			float[][] table = tables[0];
			// managerLength overrides the default table only when activePath is false and its
			// value is 22, 24 or 26; any other value keeps tables[0].
			if (managerLength.HasValue && !activePath)
			{
				switch (managerLength.Value)
				{
				case 22:
					table = PackageDictionary.namesAvailable;
					break;
				case 24:
					table = PackageDictionary.activePath;
					break;
				case 26:
					table = PackageDictionary.parentVersion;
					break;
				}
			}
			float result = util.bilinearInterpolate(correctedAltitude, (float)parentVersion, activePath ? tables[1] : table);
			// When parentNames is true, managerLength must have a value because .Value is read
			// without a check; values other than 22, 24 or 26 use LineSettings.parentVersion.
			if (parentNames)
			{
				float[][][] corrections = LineSettings.parentVersion;
				switch (managerLength.Value)
				{
				case 22:
					corrections = PackageDictionary.nodeAvailable;
					break;
				case 24:
					corrections = PackageDictionary.addressCollection;
					break;
				case 26:
					corrections = PackageDictionary.filterID;
					break;
				}
				// The correction is looked up at generatorAvailable and at parentVersion minus it;
				// a NaN result leaves the value unchanged.
				float correction = util.bilinearInterpolate((float)generatorAvailable, (float)parentVersion - (float)generatorAvailable, corrections[0]);
				if (!float.IsNaN(correction))
				{
					result -= correction;
				}
			}
			// Only below 10,000 after correction: adds a flat 1 when parentNames is set, otherwise
			// a value interpolated from tables[2] at that altitude.
			if (dataAvailable && correctedAltitude < 10000f)
			{
				result += (parentNames ? 1f : util.linearInterpolate(correctedAltitude, tables[2]));
			}
			return (double)result;
		}

		public static double CloneAssistant(double parentVersion, int propStoreLength, bool keywordsMap, bool dataAvailable)
		{
			double limit = 0.82 * parentVersion;
			// Returns the smallest of three limits: a cap of 270 when dataAvailable, else 320 when
			// keywordsMap, else 340; 82 % of the first argument; and firstLine at the index. E.g.
			// 400 with both flags false gives min(340, 328, firstLine[i]).
			return Math.Min((double)(dataAvailable ? 270 : (keywordsMap ? 320 : 340)), Math.Min(limit, (double)PackageDictionary.firstLine[propStoreLength]));
		}

		public static int SavePackage(int parentVersion)
		{
			// This lookup and the two below throw IndexOutOfRangeException for indexes outside
			// their table.
			return PackageDictionary.nextValues[parentVersion];
		}

		public static int Print(int parentVersion)
		{
			return PackageDictionary.logID[parentVersion];
		}

		public static int ShowTreeNode(int parentVersion)
		{
			return PackageDictionary.outputMap[parentVersion];
		}

		public static int[] EnablePath(Weight parentVersion)
		{
			double firstValue = util.solvePoly(parentVersion.kg / 1000.0, PackageDictionary.parentWrapper);
			double secondValue = util.solvePoly(parentVersion.kg / 1000.0, PackageDictionary.childCancel);
			// Rounds each value to the nearest 100, e.g. 1234.5 → 12.345 → 12 → 1200; Math.Round's
			// default sends midpoints to the even hundred, so 1250 becomes 1200.
			firstValue = (double)(100 * (int)Math.Round(firstValue / 100.0));
			secondValue = (double)(100 * (int)Math.Round(secondValue / 100.0));
			int[] result = new int[2];
			result[0] = (int)firstValue;
			result[1] = (int)secondValue;
			return result;
		}

		public static double EnableBuilder(int parentVersion)
		{
			// Zero returns 0 without a lookup, and mapped indexes of 8 or more also return 0, so
			// firstLine is read only below index 8.
			if (parentVersion == 0)
			{
				return 0.0;
			}
			int index = PackageDictionary.SavePackage(parentVersion);
			if (index >= 8)
			{
				return 0.0;
			}
			return (double)PackageDictionary.firstLine[index];
		}

		public static bool SplitAddin(double parentVersion, int propStoreLength)
		{
			double lowerLimit = util.solvePoly((double)propStoreLength, PackageDictionary.uriInitialized[0]);
			double upperLimit = util.solvePoly((double)propStoreLength, PackageDictionary.uriInitialized[1]);
			// Both bounds are inclusive.
			return parentVersion >= lowerLimit && parentVersion <= upperLimit;
		}

		public static double GenerateNetwork(double parentVersion, Weight propStoreLength)
		{
			// The polynomial is scaled by 70,000 over the weight in kg, so at 70,000 kg it is
			// returned unchanged and at 35,000 kg it doubles.
			return util.solvePoly(parentVersion / 1000.0, PackageDictionary.colorLength) * 70000.0 / propStoreLength.kg;
		}

		public static double EnableSymbol(string parentVersion, string propStoreLength, Weight keywordsMap)
		{
			double result;
			// Any exception from the airport lookups or the distance call becomes NaN, as does a
			// route shorter than 50.
			try
			{
				CyvoTor.Airport origin = CyvoTor.Airport.getByIcao(parentVersion);
				CyvoTor.Airport destination = CyvoTor.Airport.getByIcao(propStoreLength);
				double distance = util.distance(origin.lat, origin.lon, destination.lat, destination.lon);
				if (distance < 50.0)
				{
					result = double.NaN;
				}
				else
				{
					double polyAltitude = Math.Round(util.solvePoly(distance, PackageDictionary.logCache));
					double altitude;
					// Beyond 350 the polynomial value is replaced by 42,000.
					if (distance > 350.0)
					{
						altitude = 42000.0;
					}
					else
					{
						altitude = polyAltitude;
					}
					// Adds 100 per 1000 of origin elevation and 200 per 1000 of destination
					// elevation, and subtracts 440 per tonne above 45 t; e.g. distance 400,
					// elevations 1000 and 2000, 55 t: 42000 + 100 + 400 − 4400 = 38100. The total
					// is capped at 42,000 but has no lower bound.
					altitude += 100.0 * (double)origin.alt / 1000.0;
					altitude += 200.0 * (double)destination.alt / 1000.0;
					altitude -= 440.0 * (keywordsMap.kg - 45000.0) / 1000.0;
					altitude = (altitude > 42000.0 ? 42000.0 : altitude);
					result = altitude;
				}
			}
			catch
			{
				result = double.NaN;
			}
			return result;
		}

		public static int InsertFile(Weight parentVersion, int propStoreLength)
		{
			double tons = parentVersion.kg / 1000.0;
			double[] coefficients;
			// Flaps 40 and 30 have their own tables; every other value, including 15, uses
			// containerHandle.
			if (propStoreLength != 40)
			{
				coefficients = ((propStoreLength != 30) ? PackageDictionary.containerHandle : PackageDictionary.currentId);
			}
			else
			{
				coefficients = PackageDictionary.queryEnabled;
			}
			return (int)Math.Round(util.solvePoly(tons, coefficients));
		}

		public static int[] InsertFile(Weight parentVersion)
		{
			int[] result = new int[3];
			result[0] = PackageDictionary.InsertFile(parentVersion, 40);
			result[1] = PackageDictionary.InsertFile(parentVersion, 30);
			result[2] = PackageDictionary.InsertFile(parentVersion, 15);
			return result;
		}

		public static int[] SearchDomain(Weight parentVersion)
		{
			// Nine speeds for flap positions 0 to 8, each a fixed offset above the flap-40 value,
			// from +70 at position 0 down to +10 at positions 6 to 8.
			int baseValue = PackageDictionary.InsertFile(parentVersion, 40);
			return new int[]
			{
				baseValue + 70,
				baseValue + 50,
				baseValue + 40,
				baseValue + 30,
				baseValue + 30,
				baseValue + 20,
				baseValue + 10,
				baseValue + 10,
				baseValue + 10
			};
		}

		/// <summary>The flap manoeuvre speed of the flap position (0 = up) at the weight (SearchDomain).</summary>
		public static double ExitStub(int flapPosition, Weight weight)
		{
			int[] speeds = PackageDictionary.SearchDomain(weight);
			// Out-of-range positions are clamped, so −1 reads index 0 and 12 reads index 8.
			return speeds[Math.Max(0, Math.Min(speeds.Length - 1, flapPosition))];
		}

		/// <summary>VREF of the flap setting (40, 30 or 15) at the weight; the table takes no CG term.</summary>
		public static int ChangeStore(int flaps, double cg, Weight weight)
		{
			return PackageDictionary.InsertFile(weight, flaps);
		}

		/// <summary>
		/// The given multiple of the reference speed of the flap position at the weight in tonnes: the flap
		/// manoeuvre speed taken as 1.3 times it, so a factor of 1.3 gives the manoeuvre speed.
		/// </summary>
		public static double DetachMethod(int flapPosition, double tonnes, double factor)
		{
			// E.g. a factor of 1.0 gives about 77 % of the ExitStub speed.
			return factor * PackageDictionary.ExitStub(flapPosition, Weight.fromKg(tonnes * 1000.0)) / 1.3;
		}

		public static double InsertEditor(double parentVersion, double propStoreLength)
		{
			propStoreLength /= 1000.0;
			// Multiplies by 1 + 0.015h + 0.00025h² with h in thousands; e.g. 100 at 10,000 gives a
			// factor of 1.175 and a result of 117.5.
			return parentVersion * (0.00025 * propStoreLength * propStoreLength + 0.015 * propStoreLength + 1.0);
		}

		public static double GenerateFile(double parentVersion, double propStoreLength)
		{
			propStoreLength /= 1000.0;
			// Divides by the same factor InsertEditor multiplies by, so 117.5 at 10,000 returns
			// 100.
			return parentVersion / (0.00025 * propStoreLength * propStoreLength + 0.015 * propStoreLength + 1.0);
		}

		public static TimeSpan? HideAssistant(Leg parentVersion, Leg propStoreLength, double keywordsMap, double dataAvailable)
		{
			double distance;
			double groundSpeed;
			double abeamLat;
			double abeamLon;
			TimeSpan? result = null;
			// For a virtual first leg, the distance runs from an abeam point set back along the
			// second leg's true course (its magnetic course converted at its own position) to the
			// second leg's calculated position; otherwise the second leg's own distance is used.
			if (parentVersion._isVirtual)
			{
				double trueCourse = MagDec.instance.magneticToTrue((double)propStoreLength.magneticCourse, propStoreLength._calc_Lat, propStoreLength._calc_Lon);
				util.calcAbeam(propStoreLength._calc_Lat, propStoreLength._calc_Lon, trueCourse - 180.0, keywordsMap, dataAvailable, out abeamLat, out abeamLon);
				distance = util.distance(abeamLat, abeamLon, propStoreLength._calc_Lat, propStoreLength._calc_Lon);
			}
			else
			{
				distance = propStoreLength.distance;
			}
			// A missing altitude on either leg, or a missing ground speed on the second, passes
			// result (still null here) to ActivityCollection.DisableDisk by reference and returns
			// whatever that leaves.
			if (!parentVersion.alt.HasValue || !propStoreLength.alt.HasValue || !propStoreLength._actGroundSpeed.HasValue)
			{
				ActivityCollection.DisableDisk(ref result);
				return result;
			}
			groundSpeed = propStoreLength._actGroundSpeed.Value;
			double previousSpeed = (!parentVersion._actGroundSpeed.HasValue) ? groundSpeed : parentVersion._actGroundSpeed.Value;
			double selectedSpeed;
			// When the first leg is a VNAV climb, the second leg's ground speed is used; otherwise
			// the first leg's, falling back to the second's when the first has none.
			if (!parentVersion._vnavClimb.HasValue || !parentVersion._vnavClimb.Value)
			{
				selectedSpeed = previousSpeed;
			}
			else
			{
				selectedSpeed = groundSpeed;
			}
			double speed = selectedSpeed;
			// Speeds of 10 or less take the same early exit, which also prevents dividing by zero;
			// otherwise, e.g., 30 at 240 gives 0.125 h, or 7.5 minutes.
			if (speed <= 10.0)
			{
				ActivityCollection.DisableDisk(ref result);
				return result;
			}
			return new TimeSpan?(TimeSpan.FromHours(distance / speed));
		}

		public static void UnregisterAddin(string parentVersion, int propStoreLength, int keywordsMap, int dataAvailable, byte[] activePath)
		{
			PackageDictionary.UnregisterAddin(parentVersion, propStoreLength, keywordsMap, dataAvailable, activePath, PackageDictionary.idPosition);
		}

		public static void UnregisterAddin(string parentVersion, int propStoreLength, int keywordsMap, int dataAvailable, byte[] activePath, Dictionary<char, byte> managerLength)
		{
			// Fills buffer positions from propStoreLength to keywordsMap inclusive in either
			// direction, offset by dataAvailable: 2 to 5 writes 2, 3, 4, 5, and 5 to 2 writes 5,
			// 4, 3, 2. Equal ends give step 0 and an end equal to the start, so nothing is
			// written.
			int step = Math.Sign(keywordsMap - propStoreLength);
			int count = Math.Abs(keywordsMap - propStoreLength) + 1;
			int end = keywordsMap + step;
			// A string starting with template 4803 is first rewritten by ComponentInfo.DisableDisk
			// with template 7751; after that every occurrence of template 4803 is removed.
			if (parentVersion.StartsWith(NetworkConverter.AttachTemplate(4803)))
			{
				parentVersion = ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(7751), parentVersion);
			}
			string text = parentVersion.Replace(NetworkConverter.AttachTemplate(4803), "");
			bool[] dotFlags = new bool[text.Length];
			int sourceIndex = 0;
			int flagIndex = 0;
			// Each '.' flags the character counted just before it and does not advance the count,
			// so the flags line up with positions in the text without dots.
			while (sourceIndex < parentVersion.Length)
			{
				if (parentVersion[sourceIndex++] == '.')
				{
					dotFlags[--flagIndex] = true;
				}
				flagIndex++;
			}
			parentVersion = text;
			// The text is right-aligned to the field: extra leading characters are dropped, and a
			// shorter text makes charIndex start negative so leading positions get 0; e.g. "12" in
			// 4 positions writes 0, 0, then the codes for '1' and '2'.
			if (parentVersion.Length > count)
			{
				parentVersion = parentVersion.Substring(parentVersion.Length - count);
			}
			int charIndex = parentVersion.Length - count;
			int position = propStoreLength;
			while (position != end)
			{
				byte code;
				if (charIndex < 0)
				{
					code = 0;
				}
				else if (managerLength.ContainsKey(parentVersion[charIndex]))
				{
					code = managerLength[parentVersion[charIndex]];
					// dotFlags is indexed from its end so it stays aligned with the possibly
					// shortened text; characters missing from the map get 0 and no dot bit.
					if (dotFlags[charIndex + dotFlags.Length - parentVersion.Length])
					{
						code |= 128;
					}
				}
				else
				{
					code = 0;
				}
				activePath[position + dataAvailable] = code;
				position += step;
				charIndex++;
			}
		}

		public static void UnregisterAddin(string parentVersion, int propStoreLength, byte[] keywordsMap, Dictionary<char, byte> dataAvailable)
		{
			if (parentVersion.StartsWith(NetworkConverter.AttachTemplate(4803)))
			{
				parentVersion = ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(7751), parentVersion);
			}
			int offset = 0;
			// Walks the string from its last character, skipping dots, and writes at ascending
			// positions from propStoreLength, so the last character lands first; e.g. "12.5"
			// writes '5', then '2' with bit 128 because a dot follows it, then '1'.
			for (int index = parentVersion.Length - 1; index >= 0; index--)
			{
				if (parentVersion[index] != '.')
				{
					byte code;
					if (dataAvailable.ContainsKey(parentVersion[index]))
					{
						code = dataAvailable[parentVersion[index]];
						if (index + 1 < parentVersion.Length && parentVersion[index + 1] == '.')
						{
							code |= 128;
						}
					}
					else
					{
						code = 0;
					}
					keywordsMap[propStoreLength + offset] = code;
					offset++;
				}
			}
		}

		internal static bool DetachProject(double parentVersion, double propStoreLength)
		{
			// Below 15,000 the limit is 300; above that it drops 25 per 12,000, e.g. 39,000 gives
			// 2 steps and a limit of 250. The comparison is strict.
			if (propStoreLength < 15000.0)
			{
				return parentVersion < 300.0;
			}
			double steps = (propStoreLength / 1000.0 - 15.0) / 12.0;
			double limit = 300.0 - steps * 25.0;
			return parentVersion < limit;
		}
	}
}
