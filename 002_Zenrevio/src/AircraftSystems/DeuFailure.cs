/*
 * Models one display electronics unit named "DEU 1" or "DEU 2" from its index. At construction it
 * registers a failure item with a fault code and makes a separate booting failure item, whose
 * change event calls OnBootingFailureChanged. The unit starts in the On state, and IsOn reports
 * whether it is still there.
 */
using AircraftSystems;
using BeldaLor;
using ObdeTro;
using System;
using System.Runtime.CompilerServices;

namespace AircraftSystems
{
	internal partial class DeuFailure : CockpitComponent
	{
		/// <summary>
		/// The index y picks the name: 0 gives "DEU 1", and any other value, negative ones
		/// included, gives "DEU 2".
		/// </summary>
		internal DeuFailure(PanelLocation v, PanelLocation w, ComponentState x, int y) : base("DEU " + ((y == 0) ? "1" : "2"))
		{
			// The failure text is built from the base name, so for y 0 the item is named "DEU 1
			// failure".
			this._j1qqRRMkdTQNJEtOceJc7yx4FSR(new FailureItem(this._X3D36tVJDs0lsE4hZCxeGmk36Vk + " failure", (GlobalEntityId)null, new FaultCode(new short[]
			{
				31,
				62
			}), this._X3D36tVJDs0lsE4hZCxeGmk36Vk + " has failed on cannot drive the associated instruments", "DEU", (y == 0) ? "1" : "2", Array.Empty<_QOfEttlJ3ydaYGud7PdOFt7AGvaA>()));
			this.bootingFailure = new FailureItem(this._X3D36tVJDs0lsE4hZCxeGmk36Vk + " is booting. Remove to instantly activate the DEU.", CyvoTor.FailDomainEnum.Misc);
			this.bootingFailure._s9tA2WfSQsdkYivXxjgl30EojNA = true;
			// Subscribing here lets any change to the booting failure reach this unit's handler.
			this.bootingFailure._26XPZGiRUh5xqVQuRfZ1ZPEGloi += new FailureItem.FailureHandler(this.OnBootingFailureChanged);
			this.location = v;
			this.alternateLocation = w;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool IsOn()
		{
			return this.state == DeuFailure.DeuState.On;
		}

		private PanelLocation location;

		private PanelLocation alternateLocation;

		private FailureItem bootingFailure;

		private FailureInstruments instruments;

		/// <summary>
		/// Starting in On means a new unit reports on without passing through Booting.
		/// </summary>
		private DeuFailure.DeuState state = DeuFailure.DeuState.On;

		private DateTime firstTimestamp = DateTime.MinValue;

		private DateTime secondTimestamp = DateTime.MinValue;

		private enum DeuState
		{
			Off,
			Booting,
			On
		}
	}
}
