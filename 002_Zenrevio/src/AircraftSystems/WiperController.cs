/*
 * Models one wiper, left or right, as a four-position overhead switch plus three gate actuators
 * that report which stage is active. The constructor takes the first entry of a collection on the
 * aircraft model as its power source. It then builds the switch with the positions Park, Int, Low
 * and High. Switch moves reach OnSwitchAction, and periodic updates reach the elapsed-time
 * override. Stage reads and writes go through delegates fetched from Module1.Invoke by number.
 */
using ObdeTro;

namespace AircraftSystems
{
	public class WiperController : CockpitComponent
	{
		private MultiPositionSwitch wiperSwitch;

		private CockpitComponent powerSource;

		private Actuator.ConditionDelegate gateCondition;

		private AircraftModel aircraft;

		private bool isLeft;

		private bool isActive;

		private int SwitchPosition
		{
			get
			{
				return wiperSwitch._nWvTFqXCIw7V6P44TnPyQECgr6B();
			}
		}

		private bool IsPowered
		{
			get
			{
				return powerSource._lpEdAJdrsYYWUoy28kwG3pyp2Ld();
			}
		}

		internal WiperController(AircraftModel model, bool left) : base("Wiper " + (left ? "left" : "right"))
		{
			aircraft = model;
			isLeft = left;
			powerSource = model._91FSyfuVjPs4n8OEL3E6fl74dAJ._zGCC4u2adALfHqDKurWcAlELEff[0];
			wiperSwitch = new MultiPositionSwitch("Wiper " + (left ? "left" : "right"), EntityLookup._7SPlZISVluboo9B21owfloDCMaI(left ? GlobalEntityEnum.CommLeftWiper : GlobalEntityEnum.CommRightWiper), AnnunciatorPanel.Overhead, new MultiPositionSwitch.ActionHandler(OnSwitchAction), new string[4]{"Park", "Int", "Low", "High"});
			string[] positions = wiperSwitch._NyoWdtbIuE8bLtoTvCYhtL5c9qc();
			{
				GlobalEntityEnum gateEntity;
				// Index 0 (Park) and any index past 3 reach continue, so only Int, Low and High
				// get an actuator. Each actuator is bound to the IsAtStage check for its own
				// index.
				for (int index = 0; index < positions.Length; index++)
				{
					switch (index)
					{
						case 1:
							{
								gateEntity = left ? GlobalEntityEnum.CommLeftWiperInt : GlobalEntityEnum.CommRightWiperInt;
								// gateCondition is reassigned on every pass, and each actuator
								// receives the value current when it is built. After the loop the
								// field holds IsHighSelected.
								gateCondition = IsIntSelected;
								break;
							}
						case 2:
							{
								gateEntity = left ? GlobalEntityEnum.CommLeftWiperLow : GlobalEntityEnum.CommRightWiperLow;
								gateCondition = IsLowSelected;
								break;
							}
						case 3:
							{
								gateEntity = left ? GlobalEntityEnum.CommLeftWiperHigh : GlobalEntityEnum.CommRightWiperHigh;
								gateCondition = IsHighSelected;
								break;
							}
						default:
							{
								continue;
							}
					}
					// No space is added before gate, so left with Int gives the name Wiper left
					// Intgate.
					new Actuator("Wiper " + (left ? "left " : "right ") + positions[index] + "gate", AnnunciatorPanel.Overhead, EntityLookup._7SPlZISVluboo9B21owfloDCMaI(gateEntity), gateCondition);
				}
			}
		}

		private void SetStage(int stage)
		{
            try { ((StageSetter)Module1.Invoke.Invoke(907))(this, stage); } catch { throw; }
        }


		private bool IsAtStage(int stage)
		{
            try { return ((StageGetter)Module1.Invoke.Invoke(908))(this, stage); } catch { throw; }
        }


		/// <summary>
		/// Receives the time since the last update and hands it, with this controller, to the
		/// fetched delegate.
		/// </summary>
		public override void _Nlqh1ddCQNfWaDOGCzyNeng9RTO(double elapsed)
		{
            try { ((PositionSetter)Module1.Invoke.Invoke(909))(this, elapsed); } catch { throw; }
        }


		/// <summary>
		/// Receives both the new and the previous switch index, each pointing into the Park, Int,
		/// Low, High list.
		/// </summary>
		private void OnSwitchAction(int position, int previousPosition)
		{
            try { ((StageSpeedSetter)Module1.Invoke.Invoke(910))(this, position, previousPosition); } catch { throw; }
        }

        /// <summary>
        /// Index 1 of the position list is Int, so this actuator condition is true only while stage
        /// 1 is set.
        /// </summary>
        private bool IsIntSelected()
		{
			return IsAtStage(1);
		}

		private bool IsLowSelected()
		{
			return IsAtStage(2);
		}

		private bool IsHighSelected()
		{
			return IsAtStage(3);
		}

        private delegate void StageSetter(WiperController p0, int p1);
        private delegate bool StageGetter(WiperController p0, int p1);
        private delegate void PositionSetter(WiperController p0, double p1);
        private delegate void StageSpeedSetter(WiperController p0, int p1, int p2);
    }
}
