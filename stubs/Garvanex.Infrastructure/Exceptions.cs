// Stand-in for the client's exception and annotation types (Garvanex.Infrastructure.Exceptions, .Annotations).
using System;

namespace Garvanex.Infrastructure.Exceptions
{
    /// <summary>
    /// An error whose message is meant for the user, such as a refusal from the server.
    /// </summary>
    public class GarvanexException : Exception
    {
        public GarvanexException(string message) : base(message) { }
    }
}

namespace Garvanex.Infrastructure.Annotations
{
    /// <summary>
    /// Marks a member that is used although no code reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}
