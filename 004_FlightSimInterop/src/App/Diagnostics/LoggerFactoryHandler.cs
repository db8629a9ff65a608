namespace App.Diagnostics { internal delegate ILoggerWrapper LoggerFactoryHandler(ILogWriter logger); }
