// Stand-in for the central server's client API (CentralServer): session, data manager, requests and results.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CentralServer
{
    /// <summary>
    /// A connection to a central server, opened by StandInServer.OpenSession.
    /// </summary>
    public class Session
    {
        internal Session(StandInServer server)
        {
            Server = server.GetOwnServer();
            DataManager = new DataManager(server);
        }

        /// <summary>
        /// The connected server's own Server object (a copy taken when the session opened).
        /// </summary>
        public Server Server { get; }

        public DataManager DataManager { get; }
    }

    public class DataManager
    {
        private readonly StandInServer _server;
        private readonly DataService _service;

        internal DataManager(StandInServer server)
        {
            _server = server;
            _service = new DataService(server);
        }

        /// <summary>
        /// Runs a call against the server's data service and gives back its answer.
        /// </summary>
        public TResult Do<TResult>(Func<DataService, TResult> call)
        {
            return call(_service);
        }

        public ObjectResult GetObjects(ObjectRequest request)
        {
            return _server.GetObjects(request);
        }

        /// <summary>
        /// Sends one update request; matches the Garvanex.Data.UpdateObjectsAsync delegate.
        /// </summary>
        public Task<UpdateResult> UpdateObjectsAsync(UpdateRequest request, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            try
            {
                return Task.FromResult(_server.Update(request));
            }
            catch (Exception e)
            {
                var failed = new TaskCompletionSource<UpdateResult>();
                failed.SetException(e);
                return failed.Task;
            }
        }
    }

    public class DataService
    {
        private readonly StandInServer _server;

        internal DataService(StandInServer server)
        {
            _server = server;
        }

        public IEnumerable<DeviceModel> GetDeviceModels()
        {
            return _server.GetDeviceModels();
        }
    }

    /// <summary>
    /// Asks for the objects of some types, each with the version the caller already has.
    /// </summary>
    public class ObjectRequest
    {
        private readonly Dictionary<CSObjectTypes, long> _types = new Dictionary<CSObjectTypes, long>();

        public void Add(CSObjectTypes type, long version)
        {
            _types[type] = version;
        }

        internal IReadOnlyDictionary<CSObjectTypes, long> Types => _types;
    }

    /// <summary>
    /// The server's answer to an ObjectRequest: all objects of each requested type that changed
    /// since the version given for it; a type with nothing newer is absent.
    /// </summary>
    public class ObjectResult
    {
        private readonly Dictionary<CSObjectTypes, IList<ICSObject>> _objects = new Dictionary<CSObjectTypes, IList<ICSObject>>();

        internal ObjectResult(long version)
        {
            Version = version;
        }

        /// <summary>
        /// The server's data version the answer reflects.
        /// </summary>
        public long Version { get; }

        public bool TryGetObjects(CSObjectTypes type, out IList<ICSObject> objects)
        {
            return _objects.TryGetValue(type, out objects);
        }

        internal void Add(CSObjectTypes type, IList<ICSObject> objects)
        {
            _objects[type] = objects;
        }
    }

    /// <summary>
    /// Objects to create (Id 0 or negative) or to update (positive Id), sent in one call.
    /// </summary>
    public class UpdateRequest
    {
        public IList<UpdateRequestObject> UpdateRequestObjects { get; } = new List<UpdateRequestObject>();
    }

    public class UpdateRequestObject
    {
        /// <summary>
        /// Takes a copy of the object, so later changes to the original are not sent.
        /// </summary>
        public UpdateRequestObject(ICSObject obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));
            Object = (ICSObject)obj.Clone();
        }

        public ICSObject Object { get; }
    }

    public class UpdateResult
    {
        /// <summary>
        /// Each negative id sent mapped to the id the server assigned.
        /// </summary>
        public IDictionary<int, int> Map { get; } = new Dictionary<int, int>();
    }
}
