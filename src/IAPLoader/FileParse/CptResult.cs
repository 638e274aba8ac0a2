using System;

namespace IAPLoader.FileParse
{
    /// <summary>
    /// The outcome of a parse step: new CptResult() is success, and the other constructor a
    /// failure, with or without the exception that caused it.
    /// </summary>
    public class CptResult
    {
        public bool ErrorOccurred { get; }

        public Exception Exception { get; }

        public string Message { get; }

        public CptResult()
        {
        }

        public CptResult(Exception exception, string message)
        {
            ErrorOccurred = true;
            Exception = exception;
            Message = message;
        }
    }
}
