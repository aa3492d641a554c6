/*
 * Exposes a resource migration's source and target as plain IResource values.
 */
using CentralServer;

namespace Garvanex.Migration
{
    public interface IResourceMigration
    {
        IResource Source { get; }
        IResource Target { get; }
    }
}
