/*
 * Adds a whitespace-separated "@@@" form to wind parsing and orders winds aloft by Extension.
 */
using System;
using System.Runtime.Serialization;

namespace GalveVio.Weather
{
	[DataContract]
	public class WindsAloft : Wind, IComparable
	{
		public const string AloftCode = "A";

		public override bool ParseWind(string rawtext)
		{
			if (!rawtext.StartsWith("@@@"))
			{
				return base.ParseWind(rawtext);
			}

			string[] parameters = rawtext.Split();

			if (parameters.Length != 6)
			{
				return false;
			}

			int direction = 0;
			int speed = 0;

			// Tokens 1, 3 and 4 are read, and token 1 is scaled by 100; short-circuiting leaves
			// later values at 0, yet all three are still assigned.
			bool ret = int.TryParse(parameters[1], out int extension) && int.TryParse(parameters[3], out direction) && int.TryParse(parameters[4], out speed);

			Extension = extension * 100;
			SpeedKts = speed;
			Direction = direction;

			return ret;
		}

		public int CompareTo(object obj)
		{
			return Extension.CompareTo(((WindsAloft)obj).Extension);
		}
	}
}
