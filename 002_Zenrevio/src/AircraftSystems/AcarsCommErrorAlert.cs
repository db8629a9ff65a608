/*
 * Builds a cockpit alert that carries the text ACARS COMM ERROR and passes every event it receives
 * to handlers fetched at run time. The constructor copies five values from the source object into
 * a member inherited from CockpitAlertBase, then attaches six private methods to inherited events.
 * Each of those methods, and BuildMessage as well, gets a delegate from Module1.Invoke by a fixed
 * number. It casts that delegate to one of the private delegate types and calls it with this alert
 * as the first argument.
 */
using ObdeTro;
using System;
using System.Collections.Generic;

namespace AircraftSystems
{
	internal class AcarsCommErrorAlert : CockpitAlertBase
	{
		/// <summary>
		/// The five values are copied before any handler is attached, so a handler that runs later
		/// already sees them set. Each new alert adds its own six subscriptions with +=.
		/// </summary>
		internal AcarsCommErrorAlert(_QTAdPJl0oLl6lnEyXhDvI4fiCrs source, AircraftModel aircraft)
			: base(aircraft, _LAWadnRqYX4QWN5ja9qA7AZgQu4._BRug61ZaR54AreKi6PTqgYS1nJD)
		{
			_nh4GvXhAeuadAs1465iSDO3LJLz._d3fWWxS6shTZC12jirlbcXaARqy = source._3UVclENl6kqkqTZPC55Xl44kn6k;
			_nh4GvXhAeuadAs1465iSDO3LJLz._MimgRlVwuURZfVuZ2QRca4a8hxe = source._OsYT7R5Un4lCkvysLByOdnjKLQh;
			_nh4GvXhAeuadAs1465iSDO3LJLz._TXoX9pxxw7XbuNP5qS82zEWcsbq = source._tylKoeh7E18guzVmTp51PsDzA8f;
			_nh4GvXhAeuadAs1465iSDO3LJLz._iV6FzOscoVTSMNglWQieMmlTL9y = source._81Q125mBjlGfa2np1bvluB6cHCN;
			_nh4GvXhAeuadAs1465iSDO3LJLz._zlnIgtqYZopdi78G8QpRaLzUuDf = source._oNFptIUXiy7O21J2YZ0oNRf768B;
			_vk7AXNs6Nk6PAdPpTvPxfNJG3tS += new Action(OnStatus);
			_GAS3YSevha8ToILnljcfGq2q4fB += new Action(OnReady);
			_XuJBeU8NFBaQMZONR7OWr0XE4Lv += new Action<int, Dictionary<string, string>>(OnDataUpdate);
			_xDqDkeAK0fsxqPoBEoA7LFZMjjO += new Action<string>(OnMessage);
			_j1uA70pwbynsKdMBxjcNsLuMe5m += new Action(OnReset);
			_WwjarsBAsAxUa1bSgmcTjX8nz3BA += new Action<string, string, ConditionCheck>(OnDataLink);
		}

		/// <summary>
		/// The field is readonly, so one message object serves the alert for its whole lifetime.
		/// </summary>
		private readonly _LtPGlort8rTxxsXqthjOWY5cezh commErrorMessage = new _LtPGlort8rTxxsXqthjOWY5cezh("ACARS COMM ERROR", true);
        private void OnMessage(string message)
        {
            // The catch only does throw;, which keeps the original stack trace. Exceptions from
            // the fetched handler therefore reach whoever raised the event unchanged.
            try { ((MessageHandler)Module1.Invoke.Invoke(931))(this, message); } catch { throw; }
        }

        private void OnReset()
        {
            try { ((ResetHandler)Module1.Invoke.Invoke(932))(this); } catch { throw; }
        }

        private void OnDataLink(string first, string second, ConditionCheck condition)
        {
            try { ((DataLinkHandler)Module1.Invoke.Invoke(933))(this, first, second, condition); } catch { throw; }
        }

		private void OnStatus()
		{
            try { ((StatusHandler)Module1.Invoke.Invoke(934))(this); } catch { throw; }
        }

		private void OnReady()
		{
            try { ((ReadyHandler)Module1.Invoke.Invoke(935))(this); } catch { throw; }
        }

		private void OnDataUpdate(int id, Dictionary<string, string> values)
		{
            try { ((DataUpdateHandler)Module1.Invoke.Invoke(936))(this, id, values); } catch { throw; }
        }

        /// <summary>
        /// This method reads and ApplySetupValue writes through the same static member. Both act on
        /// state shared by every alert, not on this instance.
        /// </summary>
        public override string GetSetupValue(string key)
		{
			return _kRiayplGLeZxNqDBcmjwQbzp7ft._Sk4I0zX3akOiOvRHfqMNUTBeNm3._F3rFaZarlnkVuzkRcT9eVB3HOyf(key);
		}

        public override string BuildMessage(string first, string second, string third)
        {
            try { return ((MessageBuilder)Module1.Invoke.Invoke(937))(this, first, second, third); } catch { throw; }
        }
        public override void ApplySetupValue(string value)
		{
			_kRiayplGLeZxNqDBcmjwQbzp7ft._Sk4I0zX3akOiOvRHfqMNUTBeNm3._RgKQ7rlzcM088lRiKnxmYAsEzLH(value);
		}
        /// <summary>
        /// Each signature must match the object Module1.Invoke returns for its number. A mismatch
        /// makes the cast throw InvalidCastException when the matching event fires or method is
        /// called.
        /// </summary>
        private delegate void MessageHandler(AcarsCommErrorAlert p0, string p1);
        private delegate void ResetHandler(AcarsCommErrorAlert p0);
        private delegate void DataLinkHandler(AcarsCommErrorAlert p0, string p1, string p2, ConditionCheck p3);
        private delegate void StatusHandler(AcarsCommErrorAlert p0);
        private delegate void ReadyHandler(AcarsCommErrorAlert p0);
        private delegate void DataUpdateHandler(AcarsCommErrorAlert p0, int p1, Dictionary<string, string> p2);
        private delegate string MessageBuilder(AcarsCommErrorAlert p0, string p1, string p2, string p3);
    }
}
