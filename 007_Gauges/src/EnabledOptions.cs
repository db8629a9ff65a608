/*
 * Declares a sealed EfisPanel variant whose constructor passes true, then false, to the base
 * constructor.
 */
using System.Windows.Forms;

namespace Gauges
{
    sealed class EnabledOptions : EfisPanel
    {
        public EnabledOptions() : base(true, false)
        {
        }
    }

}
