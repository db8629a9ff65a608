using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Naming {
    #region Source File: myd3mon_src.cs
internal class MarkerBeaconPatternProvider:DataChannelBase
				{
					internal MarkerBeaconPatternProvider(ChannelConfig a,CaptainIntercomRow b):base(a,b){}
					internal override int[]GetIds(string a)
					{
						if(a!=null)
						{
							switch(a)
							{
								case"o":
									return new int[]{320,150};
								case"m":
									return new int[]{100,150,300,150};
								case"i":
									return new int[]{100,130};
							}
						}
		  					// Null and unknown names land here, while GetCount returns 0 for them.
		  					return new int[]{1000,1000};
					}
					internal override int GetCount(string a)
					{
						switch(a)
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
					public MorsePatternProvider(ChannelConfig a,CaptainIntercomRow b):base(a,b){}
					internal override int[]GetIds(string a)
					{
						if(a==null)return Array.Empty<int>();
						var b = new List<int>();
						var c = true;
						foreach(var x in a)
						{
							var d = MorseTable.GetCode(x);
							if(d!=null)
							{
								// The letter gap goes only between coded characters; characters
								// without a code add nothing.
								if(!c)b.Add(360);
								for(var h=0;h<d.Length;h++)
								{
									if(h>0)b.Add(DotLength);
									// True entries are dots (120), false ones dashes (360); a code
									// {true,false} yields 120,120,360.
									b.Add(d[h]?DotLength:360);
								}
								c = false;
							}
						}
						// An empty string still yields {5000}; only null gives an empty array.
						b.Add(5000);
						return b.ToArray();
					}
					internal override int GetCount(string a){return 1020;}
				}
    #endregion
}
