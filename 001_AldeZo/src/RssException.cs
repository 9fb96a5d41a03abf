/*
 * Exception type that carries only a message, with no inner exception.
 */
using System;

namespace AldeZo
{
    class RssException : Exception
    {
        public RssException(string message)
            : base(message)
        {}
    }
}
