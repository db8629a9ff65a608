/*
 * Splits route leg times among label legs. Labels are taken in sequence order, and where a next
 * turn is found, route legs are walked from a shared cursor up to that turn, with each time
 * recorded under the label's sequence number.
 */
using BeldaLor;
using System.Collections.Generic;
using System.Linq;

namespace AlteLin
{
	internal partial class LegTimeCalculator
	{
		private Dictionary<int, MapLeg> legsBySequence;
		private List<MapLeg> routeLegs;

		private Dictionary<int, double> legTimes = new Dictionary<int, double>();

		public LegTimeCalculator(IEnumerable<MapLeg> legs)
		{
			try
			{
				List<MapLeg> labelLegs = (from leg in legs
										  where leg.itemType == PathItemTypeEnum.Label
										  orderby leg.SequenceNumber
										  select leg).ToList();

				// Two labels with the same sequence number make ToDictionary throw.
				legsBySequence = labelLegs.ToDictionary(leg => leg.SequenceNumber, leg => leg);

				routeLegs = (from leg in legs
							 where IsRouteLeg(leg)
							 select leg).ToList();

				var carry = 0.0;
				// The cursor is shared across labels, so a later label resumes where the previous
				// one stopped.
				int index = 0;

				foreach (var label in labelLegs)
				{
					if (TryFindNextTurn(label, index, out var turnIndex, out var turnValue))
					{
						while (index <= turnIndex)
						{
							var value = 0.0;

							if (routeLegs[index].itemType == PathItemTypeEnum.Waypoint)
							{
								// The first route leg has no predecessor, so its waypoint time
								// stays 0.
								if (index > 0)
								{
									value = GeoMath._Ua0EKEmqqU2nJsaljL3564ui5ll(routeLegs[index - 1].lat, routeLegs[index - 1].lon, routeLegs[index].lat, routeLegs[index].lon);
								}
							}
							else if (routeLegs[index].itemType == PathItemTypeEnum.TurnTo)
							{
								value = new ForecastCallback.TurnTimer(routeLegs[index], null)._6rc41bMe7DktRqQDUOU7UVJXseF;
							}
							else
							{
								index++;

								continue;
							}

							if (index == turnIndex)
							{
								SetLegTime(label.SequenceNumber, turnValue.Value);

								// The index is not advanced, so the next label revisits this leg
								// and takes the remainder. For example, a value of 10 and a
								// turnValue of 4 give a carry of 6.
								carry = (value - turnValue.Value);
								break;
							}

							if (carry != 0.0)
							{
								value = carry;
								carry = 0.0;
							}

							SetLegTime(label.SequenceNumber, value);
							index++;
						}
					}
				}
			}
			catch { throw; }
		}
	}
}
