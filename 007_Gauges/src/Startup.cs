/*
 * Entry point that hooks global handlers for UI-thread and unhandled exceptions, fixes the culture
 * and runs DisplayForm. Logging builds a message from an optional source and the exception's
 * message and stack trace. It then writes the message to the crash log and recurses into each
 * inner exception.
 */
using ObdeTro;
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ServiceModel;
using System.Windows.Forms;


namespace Gauges {
  static class Startup {
    /// <summary>The main entry point for the application.</summary>
    [STAThread]
    static void Main() {
      AppDomain.CurrentDomain.UnhandledException +=
        OnUnhandledException;

      Application.ThreadException +=
        OnThreadException;

      // Makes number formatting across the app follow en-US rules, such as the '.' decimal
      // separator in the gauge text.
      Application.CurrentCulture = new System.Globalization.CultureInfo("en-US");

      log = new BeldaLor.Log("crashlog");

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new DisplayForm());
    }

    static BeldaLor.Log log = new BeldaLor.Log("crashlog");

    static void OnThreadException(
        object sender,
        System.Threading.ThreadExceptionEventArgs e) {
      LogException(e.Exception);
    }

    static void OnUnhandledException(
        object sender,
        UnhandledExceptionEventArgs e) {
      // The finally block makes sure Exit is still requested even if writing the log throws.
      try {
        LogException(
          (Exception)e.ExceptionObject);
      } finally {
        Application.Exit();
      }
    }

    public static void LogException(Exception exception) {
      LogException(null, exception);
    }

    public static void LogException(string source) {
      LogException(source, null);
    }

    public static void LogException(string source,
      Exception exception) {

      string message = "";

      if(exception != null)
        message =
            exception.Message + "\n" +
            exception.StackTrace;

      if(source != null)
        message =
          "Source: " + source + "\n" + message;

      log.log(message);

      // Each nested level gets another "inner " prefix: with a null source, the first inner
      // exception is logged as "inner " and the next one as "inner inner ".
      if(exception != null &&
          exception.InnerException != null)
        LogException("inner " + source,
          exception.InnerException);
    }
  }

}
