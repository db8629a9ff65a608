/*
 * Defines a base class whose overridable rating ignores its weight, CG, limit and date arguments
 * and returns 6.
 */
using System;
using System.Collections.Generic;

namespace Simulation
{
    public class ChannelBase
    {
        public List<int> results = new List<int>();
        static private ChannelBase instance;

        public virtual int CalculateRating(double _averagedCorrectedWeight,double _averagedCorrectedCG, double _weightLimit, DateTime lastMatch)
        {
            return 6;
        }
    }
}
