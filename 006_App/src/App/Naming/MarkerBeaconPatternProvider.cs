/*
 * Two DataChannelBase subclasses turn a source string into an int array of durations plus a count.
 * The first looks up one of three preset arrays and counts by key; the second builds its array
 * from MorseTable codes, character by character.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Naming {
    #region Source File: myd3mon_src.cs
internal class MarkerBeaconPatternProvider:DataChannelBase
				{
					internal MarkerBeaconPatternProvider(ChannelConfig config,CaptainIntercomRow row):base(config,row){}
					internal override int[]GetIds(string source)
					{
						if(source!=null)
						{
							switch(source)
							{
								case"o":
									return new int[]{320,150};
								case"m":
									return new int[]{100,150,300,150};
								case"i":
									return new int[]{100,130};
							}
						}
		  					// Null or unmatched keys fall back to {1000,1000}, while GetCount
		  					// gives 0 for them.
		  					return new int[]{1000,1000};
					}
					internal override int GetCount(string source)
					{
						switch(source)
						{
							case"o":
								return 400;
							case"i":
								return 3000;
							case"m":
								return 1300;
							default:
								return 0;
						}
					}
				}

				internal class MorsePatternProvider:DataChannelBase
				{
					private const int DotLength = 120;
					public MorsePatternProvider(ChannelConfig config,CaptainIntercomRow row):base(config,row){}
					internal override int[]GetIds(string source)
					{
						if(source==null)return Array.Empty<int>();
						var durations = new List<int>();
						var first = true;
						foreach(var x in source)
						{
							var code = MorseTable.GetCode(x);
							if(code!=null)
							{
								// 360 separates characters and 120 separates elements within one;
								// codes [true] then [false,true] yield 120,360,360,120,120,5000.
								if(!first)durations.Add(360);
								for(var i=0;i<code.Length;i++)
								{
									if(i>0)durations.Add(DotLength);
									durations.Add(code[i]?DotLength:360);
								}
								first = false;
							}
						}
						// Characters without a code are skipped, so such input still yields
						// {5000}.
						durations.Add(5000);
						return durations.ToArray();
					}
					internal override int GetCount(string source){return 1020;}
				}
    #endregion
}
