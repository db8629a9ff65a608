using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CyvoTor
{
    /// <summary>
    /// Start situations of the cockpit: each switch bound to an option is moved to its bound
    /// position when that option is activated.
    /// </summary>
    public static class Quickstart
    {
        public enum QuickStartOptionEnum
        {
            HOT_START,
            REAL_WORLD,
            Cold,
            Ground,
            cold,
            hot,
            departureCockpit,
            departureLeftEngine
        }

        private static readonly List<Tuple<QuickStartOptionEnum, Switch, int>> bindings = new List<Tuple<QuickStartOptionEnum, Switch, int>>();

        /// <summary>Activating option moves the switch to state.</summary>
        public static void bind(QuickStartOptionEnum option, Switch input, int state)
        {
            lock (bindings)
                bindings.Add(Tuple.Create(option, input, state));
        }

        public static void activate(QuickStartOptionEnum option)
        {
            Tuple<QuickStartOptionEnum, Switch, int>[] bound;
            lock (bindings)
                bound = bindings.Where(b => b.Item1 == option).ToArray();
            foreach (var binding in bound)
                binding.Item2.setState(binding.Item3, false, "quickstart " + getName(option), false);
        }

        public static string getName(QuickStartOptionEnum option)
        {
            return option.ToString();
        }

        /// <summary>One table cell a start situation, linking to ?icao=&lt;number&gt;.</summary>
        public static string toHTML()
        {
            var sb = new StringBuilder();
            foreach (QuickStartOptionEnum option in Enum.GetValues(typeof(QuickStartOptionEnum)))
            {
                sb.Append(@"<td><a href=""?icao=").Append((int)option).Append(@"""><input class=""btn"" type=""button"" value=""")
                    .Append(System.Net.WebUtility.HtmlEncode(getName(option))).Append(@"""/></a></td>");
            }
            return sb.ToString();
        }
    }
}
