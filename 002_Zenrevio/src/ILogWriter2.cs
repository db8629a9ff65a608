/*
 * Log sink taking a source tag with either a message or an exception.
 */
using System;

interface ILogWriter2
{
    void WriteLog(string source, string message);
    void WriteLog(string source, Exception exception);
}
