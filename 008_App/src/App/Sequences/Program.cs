/*
 * Starts the program by fetching a Handler from Module1.Invoke.Invoke(726) and calling it on the
 * main thread.
 */
namespace App.Sequences
{
    using System;

    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            try
            {
                ((Handler)Module1.Invoke.Invoke(726)).Invoke();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The returned object must be exactly this delegate type, or the cast fails.
        /// </summary>
        private delegate void Handler();
    }
}
