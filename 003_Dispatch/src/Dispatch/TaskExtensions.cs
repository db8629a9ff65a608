/*
 * Extension on Task that passes the task to a delegate fetched by a fixed key and rethrows any
 * exception unchanged.
 */
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Dispatch
{
    internal static class TaskExtensions
    {
        public static void ObserveTask(this Task task)
        {
            try
            {
                ((ObserveFunc)Module1.Invoke.Invoke(3589))(task);
            }
            catch
            {
                throw;
            }

        }

        private delegate void ObserveFunc(Task task);

    }
}
