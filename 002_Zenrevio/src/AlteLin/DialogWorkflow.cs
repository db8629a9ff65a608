/*
 * Wraps a set of static helpers and one ActionItem subclass around delegates: each method body
 * fetches an object from Module1.Invoke.Invoke by its own numeric key, casts it to the matching
 * private delegate type declared at the end of the class, and calls it with the method's arguments
 * unchanged. The signatures span plain strings, ReleasesData, UpdateForm, Windows Forms dialogs
 * and forms, and BackgroundWorker setup. The only state is the Text2 string each instance holds,
 * which reaches its delegate when Execute passes the instance itself. Adding a method means
 * choosing an unused key and declaring a delegate whose signature matches exactly.
 */
using CyvoTor;
using CyvoTor.Lic.VersionManagement;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AlteLin
{
    /// <summary>
    /// Execute is the only instance method and overrides ActionItem; every other method is static
    /// and needs no instance.
    /// </summary>
    internal class DialogWorkflow : ActionItem
    {
        /// <summary>
        /// Text2 is set only by the constructor because the setter is private, so it stays fixed
        /// for the life of the instance.
        /// </summary>
        public string Text2
        {
            // NoInlining keeps each accessor a real call instead of letting the JIT copy its body
            // into callers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// The argument is stored as given; nothing rejects null or empty text.
        /// </summary>
        public DialogWorkflow(string x)
        {
            Text2 = x;
        }

        /// <summary>
        /// This overload is the one picked for two string arguments, for example Compute("a", "b"),
        /// and it is the only Compute callers outside the class can see.
        /// </summary>
        public static string Compute(string x, string y)
        {
            try
            {
                // If the fetched object is some other delegate type the cast throws
                // InvalidCastException; if it is null the cast succeeds and the call then throws
                // NullReferenceException.
                return ((DialogWorkflow.ComputeHandler)Module1.Invoke.Invoke(14261))(x, y);
            }
            catch
            {
                // A bare throw rethrows the same exception with its stack trace intact, so callers
                // see exactly what the delegate threw.
                throw;
            }
        }

        /// <summary>
        /// Inside the class, Compute("a") can only bind here, since the string overload needs two
        /// arguments, so y becomes 1.
        /// </summary>
        private static string Compute(string x, int y = 1)
        {
            try
            {
                // y is always passed explicitly, so the default on the delegate type never applies
                // on this path.
                return ((DialogWorkflow.ComputeWithIndexHandler)Module1.Invoke.Invoke(14262))(x, y);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only the ReleasesData argument is forwarded; PublishAs below is the private variant that
        /// also takes a string.
        /// </summary>
        public static void Publish(ReleasesData x)
        {
            try
            {
                ((DialogWorkflow.PublishHandler)Module1.Invoke.Invoke(14263))(x);
            }
            catch
            {
                throw;
            }
        }

        private static void PublishAs(ReleasesData x, string y)
        {
            try
            {
                ((DialogWorkflow.PublishAsHandler)Module1.Invoke.Invoke(14264))(x, y);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passing this gives the delegate the whole instance, including Text2, rather than just
        /// the string.
        /// </summary>
        public override void Execute()
        {
            try
            {
                ((DialogWorkflow.ExecuteHandler)Module1.Invoke.Invoke(14265))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The three arguments are forwarded in declared order; no null checks happen before the
        /// call.
        /// </summary>
        private static void Deliver(UpdateForm x, ReleasesData y, string z)
        {
            try
            {
                ((DialogWorkflow.DeliverHandler)Module1.Invoke.Invoke(14266))(x, y, z);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Like the string helpers below, this returns whatever string the delegate produces, with
        /// no checks or defaults added here.
        /// </summary>
        internal static string BuildKey(string x, string y)
        {
            try
            {
                return ((DialogWorkflow.BuildKeyHandler)Module1.Invoke.Invoke(14267))(x, y);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The result comes straight from the delegate; no input is rejected before the call.
        /// </summary>
        internal static bool IsValid(string x)
        {
            try
            {
                return ((DialogWorkflow.IsValidHandler)Module1.Invoke.Invoke(14268))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static string Normalize(string x)
        {
            try
            {
                return ((DialogWorkflow.NormalizeHandler)Module1.Invoke.Invoke(14269))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static string Sanitize(string x)
        {
            try
            {
                return ((DialogWorkflow.SanitizeHandler)Module1.Invoke.Invoke(14270))(x);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The three strings reach the delegate in the same order they were received.
        /// </summary>
        internal static string ReplaceAll(string x, string y, string z)
        {
            try
            {
                return ((DialogWorkflow.ReplaceAllHandler)Module1.Invoke.Invoke(14271))(x, y, z);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// y is typed as object, so any value, boxed if it is a value type, is passed through
        /// unchanged.
        /// </summary>
        internal static string FormatValue(string x, object y)
        {
            try
            {
                return ((DialogWorkflow.FormatValueHandler)Module1.Invoke.Invoke(14272))(x, y);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The dialog that is returned is created by the delegate, not by this method.
        /// </summary>
        internal static FolderBrowserDialog CreateFolderDialog()
        {
            try
            {
                return ((DialogWorkflow.CreateFolderDialogHandler)Module1.Invoke.Invoke(14273))();
            }
            catch
            {
                throw;
            }
        }

        internal static void SetSelectedPath(FolderBrowserDialog x, string y)
        {
            try
            {
                ((DialogWorkflow.SetSelectedPathHandler)Module1.Invoke.Invoke(14274))(x, y);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The parameter is CommonDialog, so the FolderBrowserDialog from CreateFolderDialog, which
        /// derives from it, can be passed here.
        /// </summary>
        internal static DialogResult ShowDialog(CommonDialog x)
        {
            try
            {
                return  ((DialogWorkflow.ShowDialogHandler)Module1.Invoke.Invoke(14275))(x);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The path string is returned just as the delegate gives it.
        /// </summary>
        internal static string GetSelectedPath(FolderBrowserDialog x)
        {
            try
            {
                return  ((DialogWorkflow.GetSelectedPathHandler)Module1.Invoke.Invoke(14276))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static BackgroundWorker CreateWorker()
        {
            try
            {
                return((DialogWorkflow.CreateWorkerHandler)Module1.Invoke.Invoke(14277))();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The handler has the standard DoWorkEventHandler type and is handed to the delegate along
        /// with the worker.
        /// </summary>
        internal static void AddDoWork(BackgroundWorker x, DoWorkEventHandler y)
        {
            try
            {
                ((DialogWorkflow.AddDoWorkHandler)Module1.Invoke.Invoke(14278))(x, y);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The handler uses the standard RunWorkerCompletedEventHandler type, so it receives a
        /// RunWorkerCompletedEventArgs.
        /// </summary>
        internal static void AddCompleted(BackgroundWorker x, RunWorkerCompletedEventHandler y)
        {
            try
            {
                ((DialogWorkflow.AddCompletedHandler)Module1.Invoke.Invoke(14279))(x, y);
            }
            catch
            {
                throw;
            }
        }

        internal static void StartWorker(BackgroundWorker x)
        {
            try
            {
                ((DialogWorkflow.StartWorkerHandler)Module1.Invoke.Invoke(14280)).Invoke(x);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The parameter is Form rather than CommonDialog, so this is the entry point for forms,
        /// with the DialogResult coming from the delegate.
        /// </summary>
        internal static DialogResult ShowForm(Form x)
        {
            try
            {
                return ((DialogWorkflow.ShowFormHandler)Module1.Invoke.Invoke(14281))(x);
            }
            catch
            {
                throw;
            }
        }

        internal static string ResolveName(string x, string y)
        {
            try
            {
                return ((DialogWorkflow.ResolveNameHandler)Module1.Invoke.Invoke(14282))(x, y);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The four strings are forwarded positionally, x to p0 through aa to p3, so argument order
        /// must match the delegate.
        /// </summary>
        internal static string BuildUrl(string x, string y, string z, string aa)
        {
            try
            {
                return ((DialogWorkflow.BuildUrlHandler)Module1.Invoke.Invoke(14283))(x, y, z, aa);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each cast above needs the fetched object to be exactly one of these types; a delegate
        /// with a matching signature but a different type still fails the cast.
        /// </summary>
        private delegate string ComputeHandler(string p0, string p1);
        private delegate string ComputeWithIndexHandler(string p0, int p1 = 1);

        private delegate void PublishHandler(ReleasesData p0);

        private delegate void PublishAsHandler(ReleasesData p0, string p1);

        private delegate void ExecuteHandler(DialogWorkflow p0);

        private delegate void DeliverHandler(UpdateForm p0, ReleasesData p1, string p2);

        private delegate string BuildKeyHandler(string p0, string p1);
        private delegate bool IsValidHandler(string p0);
        private delegate string NormalizeHandler(string p0);
        private delegate string SanitizeHandler(string p0);
        private delegate string ReplaceAllHandler(string p0, string p1, string p2);
        private delegate string FormatValueHandler(string p0, object p1);
        private delegate FolderBrowserDialog CreateFolderDialogHandler();
        private delegate void SetSelectedPathHandler(FolderBrowserDialog p0, string p1);
        private delegate DialogResult ShowDialogHandler(CommonDialog p0);
        private delegate string GetSelectedPathHandler(FolderBrowserDialog p0);
        private delegate BackgroundWorker CreateWorkerHandler();
        private delegate void AddDoWorkHandler(BackgroundWorker p0, DoWorkEventHandler p1);
        private delegate void AddCompletedHandler(BackgroundWorker p0, RunWorkerCompletedEventHandler p1);
        private delegate void StartWorkerHandler(BackgroundWorker p0);
        private delegate DialogResult ShowFormHandler(Form p0);
        private delegate string ResolveNameHandler(string p0, string p1);
        private delegate string BuildUrlHandler(string p0, string p1, string p2, string p3);
    }
}
