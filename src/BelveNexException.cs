/*
 * Declares an internal exception type that carries only an optional message and no extra data.
 */
using System;

namespace BelveNex.Communications.Server
{
    class BelveNexException : Exception
    {
        public BelveNexException() { }
        public BelveNexException(string message) : base(message) { }
    }
}
