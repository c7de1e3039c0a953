/*
 * Defines a serializable exception that only passes its message to Exception.
 */
using System;

namespace Correios.Net.Exceptions
{
    [Serializable()]
    class InvalidArgumentException : Exception
    {
        public InvalidArgumentException( string message )
            : base( message )
        {
        }
    }
}
