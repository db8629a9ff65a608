/*
 * Runs the evaluation-period timer: CloseDisk starts or restarts a periodic thread-pool timer, and
 * BatchBuildStub stops it and resets the state. The first tick marks the period as ended and
 * raises parentVersion. A later tick, such as the one at 120 seconds after CloseDisk(60), shows an
 * exit notice and shuts the application down.
 */
namespace ZenreVio
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    internal sealed class ViewHelper
    {
        private static System.Threading.Timer evaluationTimer = ViewResolver.parentVersion;
        private static int intervalSeconds = -1;
        private static bool periodElapsed;

        public static event PluginInfo.ContextTree parentVersion;

        public static void CloseDisk(int seconds)
        {
            TimeSpan interval = TimeSpan.FromSeconds(seconds);

            if (evaluationTimer == null)
            {
                intervalSeconds = seconds;
                evaluationTimer = new System.Threading.Timer(FindSelection, null, interval, interval);
            }
            else if (intervalSeconds == -1)
            {
                // A running timer ignores new calls; a stopped timer restarts with the new
                // interval while intervalSeconds stays -1.
                evaluationTimer.Change(interval, interval);
            }
        }

        public static void BatchBuildStub()
        {
            intervalSeconds = -1;
            // Change(-1, -1) disables both the due time and the period.
            evaluationTimer?.Change(-1, -1);
            periodElapsed = false;
        }

        private static void FindSelection(object state)
        {
            StubFactory.EvalutationPeriodEnded = true;

            if (periodElapsed)
            {
                DialogResult dialogResult = PcitureContext.AttachTemplate(new FileSite(FunctionDesigner.ErrorCodes.ExitAfterTwiceEvaluationPeriod, ""), false, "", "");
                StoreSerializer.AttachTemplate();
                new Thread(AddMenu).Start();
            }

            // Set after the check, so only the second and later ticks take the shutdown path.
            periodElapsed = true;

            try
            {
                // Subscriber exceptions are swallowed so they cannot escape the thread-pool
                // callback.
                parentVersion?.Invoke();
            }
            catch (Exception)
            {
            }
        }

        private static void AddMenu()
        {
            if (Application.MessageLoop)
            {
                //WinForms app
                Application.Exit();
            }
            else
            {
                Environment.Exit(1);
            }
        }
    }
}
