/*
 * Exception type for the application's own errors, carrying only a message.
 */
using System;

namespace VelneTia
{
    [Serializable]
    public sealed class VelneTiaException : Exception
    {
        public VelneTiaException(string message)
            : base(message)
        {

        }
    }
}
