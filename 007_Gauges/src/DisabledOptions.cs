/*
 * Declares a sealed EfisPanel variant whose constructor passes false for both base constructor
 * arguments.
 */
using System.Windows.Forms;

namespace Gauges
{
    sealed class DisabledOptions : EfisPanel
    {
        public DisabledOptions() : base(false, false)
        {
        }
    }

}
