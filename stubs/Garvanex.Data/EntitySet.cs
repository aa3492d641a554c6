// Stand-in for the client's server-data cache (Garvanex.Data): entity sets and per-type entity maps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CentralServer;

namespace Garvanex.Data
{
    /// <summary>
    /// Read access to a set of objects grouped by type.
    /// </summary>
    public interface IReadOnlyEntitySet
    {
        IReadOnlyEntityMap<T> GetReadOnlyEntityMap<T>() where T : ICSObject;
    }

    /// <summary>
    /// Read access to the objects of one type, keyed by id.
    /// </summary>
    public interface IReadOnlyEntityMap<T> : IEnumerable<KeyValuePair<int, T>>
    {
        IEnumerable<T> Values { get; }
    }

    /// <summary>
    /// Objects grouped by CLR type; each type has its own entity map.
    /// </summary>
    public class EntitySet : IReadOnlyEntitySet
    {
        private readonly Dictionary<Type, EntityMap> _maps = new Dictionary<Type, EntityMap>();

        public IEnumerable<EntityMap> Values => _maps.Values;

        public EntityMap this[Type type]
        {
            get
            {
                if (!_maps.TryGetValue(type, out var map))
                    throw new KeyNotFoundException("The entity set has no map for " + type.Name + ".");
                return map;
            }
        }

        /// <summary>
        /// A set with an empty map for every object type of CSObjectTypes and one for device models.
        /// </summary>
        public static EntitySet CreateEmpty()
        {
            var set = new EntitySet();
            foreach (CSObjectTypes type in Enum.GetValues(typeof(CSObjectTypes)))
            {
                var info = type.GetCsObjectInfo();
                set.Add(info.Type, info.CreateEntityMap());
            }
            set.Add(typeof(DeviceModelWrapper), new EntityMap<DeviceModelWrapper>());
            return set;
        }

        public void Add(Type type, EntityMap map)
        {
            _maps.Add(type, map);
        }

        public EntityMap<T> GetEntityMap<T>() where T : class
        {
            return (EntityMap<T>)this[typeof(T)];
        }

        public IReadOnlyEntityMap<T> GetReadOnlyEntityMap<T>() where T : ICSObject
        {
            return (IReadOnlyEntityMap<T>)this[typeof(T)];
        }

        internal bool TryGetMap(Type type, out EntityMap map)
        {
            return _maps.TryGetValue(type, out map);
        }
    }

    /// <summary>
    /// The objects of one type keyed by id, plus the server data version they reflect.
    /// </summary>
    public abstract class EntityMap
    {
        public long Version { get; protected set; }

        /// <summary>
        /// Objects in the map, in insertion order.
        /// </summary>
        public IEnumerable Values => GetValues();

        /// <summary>
        /// Throws KeyNotFoundException for a missing id.
        /// </summary>
        public abstract object this[int id] { get; }

        /// <summary>
        /// Replaces the content with the server's answer for the given type; an answer without that
        /// type means nothing changed and leaves the map as it is.
        /// </summary>
        public void Update(CSObjectTypes type, ObjectResult result)
        {
            if (result == null || !result.TryGetObjects(type, out var objects))
                return;
            Clear();
            foreach (var obj in objects)
                AddObject(obj.Id, obj);
            Version = result.Version;
        }

        /// <summary>
        /// Prepares lookups before the map is read. Lookup by id is always indexed here (the map is
        /// a dictionary), and the stand-in keeps no other index, so nothing more is built.
        /// </summary>
        public void CreateIndices()
        {
        }

        public abstract bool TryGetValue(int id, out object value);

        public abstract void AddObject(int id, ICSObject obj);

        public abstract bool RemoveObject(int id);

        public abstract void Clear();

        protected abstract IEnumerable GetValues();
    }

    public class EntityMap<T> : EntityMap, IReadOnlyEntityMap<T> where T : class
    {
        private readonly Dictionary<int, T> _items = new Dictionary<int, T>();

        public new IEnumerable<T> Values => _items.Values;

        public override object this[int id]
        {
            get
            {
                if (!_items.TryGetValue(id, out var value))
                    throw new KeyNotFoundException($"No {typeof(T).Name} with id {id}.");
                return value;
            }
        }

        public void Add(int id, T value)
        {
            _items.Add(id, value);
        }

        public bool TryGetValue(int id, out T value)
        {
            return _items.TryGetValue(id, out value);
        }

        public override bool TryGetValue(int id, out object value)
        {
            var found = _items.TryGetValue(id, out var item);
            value = item;
            return found;
        }

        public override void AddObject(int id, ICSObject obj)
        {
            _items.Add(id, (T)obj);
        }

        public override bool RemoveObject(int id)
        {
            return _items.Remove(id);
        }

        public override void Clear()
        {
            _items.Clear();
        }

        public IEnumerator<KeyValuePair<int, T>> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected override IEnumerable GetValues()
        {
            return _items.Values;
        }
    }
}
