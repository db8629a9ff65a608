/*
 * Reports an error by header text, optionally with an exception and code.
 */
using System;

namespace FlightSimBridge;

using log4net.Core;

internal interface IErrorReporter
{
  void Error( string header, Exception e, ErrorCode errorCode );
  void Error( string header, Exception e );
  void Error( string header );
}
