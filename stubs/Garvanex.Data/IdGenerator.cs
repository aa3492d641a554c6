// Stand-in for the client's temporary id source (Garvanex.Data.IdGenerator).
using System.Threading;

namespace Garvanex.Data
{
    /// <summary>
    /// Gives temporary ids for objects created locally: -1, -2, ...; they never clash with
    /// the positive ids the server assigns.
    /// </summary>
    public class IdGenerator
    {
        private int _lastId;

        public int GetNextId()
        {
            return Interlocked.Decrement(ref _lastId);
        }
    }
}
