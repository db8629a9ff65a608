/*
 * Holds flap state as two stored commands plus fault and warning objects, and exposes extended,
 * retracted and jammed flags. Those flags are worked out from the warning and fault flags and the
 * movable field, not from position.
 */
namespace Aircraft_Systems
{
    class FlapController : EntityBinding
    {
        bool isMovable;
        bool primaryCommand;
        bool secondaryCommand;
        CallbackObject[] faults;
        IAircraftSource source;

        [ExposedAttribute]
        double position;

        [ExposedAttribute]
        public bool IsExtended => !failWarning._oLbdhus4Ay1t5f5IetzyvvTBGDe && !this.secondaryFailWarning._oLbdhus4Ay1t5f5IetzyvvTBGDe;

        CallbackObject failWarning;
        CallbackObject secondaryFailWarning;

        AircraftBridge systems;

        [ExposedAttribute]
        public bool IsRetracted
        {
            get
            {
                // Either fail warning makes the result false before the faults array is scanned.
                if (this.failWarning._oLbdhus4Ay1t5f5IetzyvvTBGDe || this.secondaryFailWarning._oLbdhus4Ay1t5f5IetzyvvTBGDe)
                    return false;

                CallbackObject[] activeFaults = this.faults;

                // Any fault with its flag set also gives false, and an empty array leaves the
                // result true.
                for (int i = 0; i < activeFaults.Length; ++i)
                {
                    if (activeFaults[i]._oLbdhus4Ay1t5f5IetzyvvTBGDe)
                        return false;
                }

                return true;
            }
        }

        [ExposedAttribute]
        public bool IsJammed { get => !this.isMovable; }

        /// <summary>
        /// Only stores the two commands; nothing here moves the flaps.
        /// </summary>
        public void SetState (bool primary, bool secondary)
        {
            this.primaryCommand = primary;
            this.secondaryCommand = secondary;
        }

        public override void Tick()
        {
        }
    }  
}
