using System;

namespace Reinterop
{
    /// <summary>
    /// An exception that native code raises in managed code, with the message it gives.
    /// </summary>
    public class ReinteropException : Exception
    {
        public ReinteropException(string message)
            : base(message)
        {
        }
    }
}
