/*
 * Contract for logging exceptions, with or without a message, and deleting logs.
 */
using System;

namespace synoNor.Common
{
    public interface IExceptionLogger
    {
        void Log(Exception ex);
        void Log(string message, Exception ex);

        void DeleteLogs();
    }
}
