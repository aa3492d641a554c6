// Stand-in for the client's data events and update delegate (Garvanex.Data).
using System;
using System.Threading;
using System.Threading.Tasks;
using CentralServer;

namespace Garvanex.Data
{
    /// <summary>
    /// Sends one update request to the central server.
    /// </summary>
    public delegate Task<UpdateResult> UpdateObjectsAsync(UpdateRequest request, CancellationToken token);

    public class ResourceEventArgs : EventArgs
    {
        public ResourceEventArgs(IResource resource)
        {
            Resource = resource;
        }

        public IResource Resource { get; }
    }
}
