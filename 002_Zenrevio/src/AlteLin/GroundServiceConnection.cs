/*
 * Exposes the pneumatic ground hose as a registered property. Setting it calls one of two methods
 * on rev_mult_gndPneuHose, and the getter reads ServiceConnected. OnUpdate pushes
 * var_GSE_PneuHoseConnected through the setter while the hose flag is set, and OnClose writes the
 * getter back.
 */
using AlteLin;

namespace AlteLin
{
    class GroundServiceConnection : Element
    {
        public bool ServiceConnected;

        [PropertyMeta("groundservice.pneumatic", "Pneumatic ground service connection")]
        public bool PneumaticService
        {
            get
            {
                return this.ServiceConnected;
            }
            set
            {
                if (value)
                {
                    Module1.rev_mult_gndPneuHose._UCVbrOdwEHBs4YKTkezsPcjm6YPB();
                }
                else
                {
                    Module1.rev_mult_gndPneuHose._e2Gfwxe743l01g8KzyfzkgG2Upqc();
                }
            }
        }

        public GroundServiceConnection(Element parent)
        {
            // Registration runs before AddChild links the parent.
            PropertyMetaAttribute.Register(null, this);
            AddChild(parent);
        }

        public override void OnClose()
        {
            Module1.var_GSE_PneuHoseConnected = this.PneumaticService;
        }

        public override void OnUpdate()
        {
            if (Module1.rev_mult_gndPneuHose._48S5m5ZwzpZ)
            {
                PneumaticService = Module1.var_GSE_PneuHoseConnected;
            }
        }

        public bool IsAvailable
        {
            get
            {
                // Availability comes straight from Aircraft.Instance, passing false.
                return Aircraft.Instance._49vDaPnaLST1BBzRubnb4l3vu1y(false);
            }
        }
    }


}
