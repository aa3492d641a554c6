// Stand-in for the central server itself: an in-memory object store loaded from a plain XML data file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Garvanex.Data;

namespace CentralServer
{
    /// <summary>
    /// Holds objects and device models in memory. The data file's root element carries ServerId
    /// (the Id of the Server object that is this server); each child element is one object named
    /// by its type (Server, Device, DeviceChannel, ..., DeviceModel), its attributes being
    /// properties (int, long, string, bool, Guid, enums by name, flags as "A, B").
    /// </summary>
    public class StandInServer
    {
        private readonly Dictionary<int, ICSObject> _objects = new Dictionary<int, ICSObject>();
        private readonly Dictionary<int, DeviceModel> _deviceModels = new Dictionary<int, DeviceModel>();

        private StandInServer(int serverId)
        {
            ServerId = serverId;
            Version = 1;
        }

        public int ServerId { get; }

        /// <summary>
        /// Data version; each update raises it.
        /// </summary>
        public long Version { get; private set; }

        /// <summary>
        /// Where one line per created or updated object is printed.
        /// </summary>
        public TextWriter Log { get; set; } = Console.Out;

        /// <summary>
        /// Copies of the objects held now, in id order.
        /// </summary>
        public IEnumerable<ICSObject> Objects => _objects.Values.OrderBy(x => x.Id).Select(x => (ICSObject)x.Clone()).ToList();

        public static StandInServer Load(string dataFilePath)
        {
            var document = XDocument.Load(dataFilePath, LoadOptions.SetLineInfo);
            try
            {
                return Read(document.Root);
            }
            catch (FormatException e)
            {
                throw new FormatException(dataFilePath + ": " + e.Message, e);
            }
        }

        public Session OpenSession()
        {
            return new Session(this);
        }

        /// <summary>
        /// An entity set holding a copy of every object (and a wrapper of every device model), as
        /// a standalone server's configuration is handed to the migration module.
        /// </summary>
        public EntitySet CreateEntitySet()
        {
            var set = EntitySet.CreateEmpty();
            foreach (var obj in _objects.Values.OrderBy(x => x.Id))
                set[obj.GetType()].AddObject(obj.Id, (ICSObject)obj.Clone());
            var models = set.GetEntityMap<DeviceModelWrapper>();
            foreach (var model in _deviceModels.Values.OrderBy(x => x.Id))
                models.Add(model.Id, new DeviceModelWrapper(model.Clone()));
            return set;
        }

        /// <summary>
        /// Creates objects with Id &lt;= 0 (each gets the next free id, one id space for all types)
        /// and replaces objects with a positive Id. Int properties holding a negative id sent in the
        /// same request are rewritten to the new id. Nothing changes when the request is rejected.
        /// </summary>
        public UpdateResult Update(UpdateRequest request)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            var result = new UpdateResult();
            var objects = request.UpdateRequestObjects.Select(x => (ICSObject)x.Object.Clone()).ToList();
            var nextId = _objects.Count == 0 ? 1 : _objects.Keys.Max() + 1;

            foreach (var obj in objects)
            {
                if (obj.Id > 0)
                {
                    if (!_objects.TryGetValue(obj.Id, out var stored) || stored.GetType() != obj.GetType())
                        throw new InvalidOperationException($"Update rejected: no {obj.GetType().Name} with id {obj.Id} on the server.");
                    continue;
                }
                if (obj.Id < 0)
                {
                    if (result.Map.ContainsKey(obj.Id))
                        throw new InvalidOperationException($"Update rejected: id {obj.Id} is sent twice.");
                    result.Map.Add(obj.Id, nextId);
                }
                obj.Id = nextId++;
            }

            foreach (var obj in objects)
            {
                foreach (var property in GetIntProperties(obj.GetType()))
                {
                    var value = (int)property.GetValue(obj);
                    if (value >= 0)
                        continue;
                    if (!result.Map.TryGetValue(value, out var newId))
                        throw new InvalidOperationException($"Update rejected: {obj.GetType().Name}.{property.Name}={value} refers to no object of the request.");
                    property.SetValue(obj, newId);
                }
            }

            foreach (var obj in objects)
            {
                (obj as Permission)?.ApplyAddedFlags();
                var verb = _objects.ContainsKey(obj.Id) ? "updated" : "created";
                _objects[obj.Id] = obj;
                Log?.WriteLine(verb + " " + Describe(obj));
            }

            Version++;
            return result;
        }

        internal Server GetOwnServer()
        {
            return (Server)_objects[ServerId].Clone();
        }

        internal IEnumerable<DeviceModel> GetDeviceModels()
        {
            return _deviceModels.Values.OrderBy(x => x.Id).Select(x => x.Clone()).ToList();
        }

        /// <summary>
        /// Every requested type is answered with all its objects unless the caller already has
        /// the current version.
        /// </summary>
        internal ObjectResult GetObjects(ObjectRequest request)
        {
            var result = new ObjectResult(Version);
            foreach (var pair in request.Types)
            {
                if (pair.Value >= Version)
                    continue;
                var type = pair.Key;
                result.Add(type, _objects.Values.Where(x => x.ObjectType == type).OrderBy(x => x.Id).Select(x => (ICSObject)x.Clone()).ToList());
            }
            return result;
        }

        /// <summary>
        /// Type, id, title when it has one, then every int property other than Id, e.g.
        /// DeviceChannel 14 "Cam 1" ParentId=12 Index=0.
        /// </summary>
        private static string Describe(ICSObject obj)
        {
            var text = obj.GetType().Name + " " + obj.Id;
            if (obj is IResource resource)
                text += " \"" + resource.Title + "\"";
            foreach (var property in GetIntProperties(obj.GetType()))
                text += " " + property.Name + "=" + property.GetValue(obj);
            return text;
        }

        /// <summary>
        /// Public writable int properties except Id, the type's own first, then its bases'.
        /// </summary>
        private static IEnumerable<PropertyInfo> GetIntProperties(Type type)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var property in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (property.PropertyType == typeof(int) && property.CanWrite && property.Name != nameof(ICSObject.Id))
                        yield return property;
                }
            }
        }

        private static StandInServer Read(XElement root)
        {
            var serverIdText = (string)root.Attribute("ServerId") ?? throw Error(root, "the root element has no ServerId attribute");
            var server = new StandInServer(int.Parse(serverIdText, CultureInfo.InvariantCulture));

            foreach (var element in root.Elements())
            {
                var obj = ReadObject(element);
                if (obj is DeviceModel model)
                {
                    if (server._deviceModels.ContainsKey(model.Id))
                        throw Error(element, $"device model id {model.Id} is used twice");
                    server._deviceModels.Add(model.Id, model);
                    continue;
                }

                var csObject = (ICSObject)obj;
                if (csObject.Id <= 0)
                    throw Error(element, "an object needs a positive Id");
                if (server._objects.ContainsKey(csObject.Id))
                    throw Error(element, $"id {csObject.Id} is used twice (ids are unique across all types)");
                server._objects.Add(csObject.Id, csObject);
            }

            if (!(server._objects.TryGetValue(server.ServerId, out var own) && own is Server))
                throw Error(root, $"there is no Server with Id {server.ServerId}");
            return server;
        }

        /// <summary>
        /// Creates the CentralServer type the element names and sets one property per attribute.
        /// </summary>
        private static object ReadObject(XElement element)
        {
            var name = element.Name.LocalName;
            var type = typeof(ICSObject).Assembly.GetType(typeof(ICSObject).Namespace + "." + name);
            if (type == null || type.IsAbstract || !(typeof(ICSObject).IsAssignableFrom(type) || type == typeof(DeviceModel)))
                throw Error(element, $"unknown object type '{name}'");

            var obj = Activator.CreateInstance(type);
            foreach (var attribute in element.Attributes())
            {
                var property = type.GetProperty(attribute.Name.LocalName, BindingFlags.Public | BindingFlags.Instance);
                if (property == null || !property.CanWrite)
                    throw Error(attribute, $"{name} has no writable property '{attribute.Name.LocalName}'");
                try
                {
                    property.SetValue(obj, ParseValue(property.PropertyType, attribute.Value));
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
                {
                    throw Error(attribute, $"'{attribute.Value}' is not a valid {property.PropertyType.Name} for {name}.{property.Name}");
                }
            }
            return obj;
        }

        private static object ParseValue(Type type, string text)
        {
            if (type == typeof(string))
                return text;
            if (type == typeof(int))
                return int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
            if (type == typeof(long))
                return long.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
            if (type == typeof(bool))
                return bool.Parse(text);
            if (type == typeof(Guid))
                return Guid.Parse(text);
            if (type.IsEnum)
                return Enum.Parse(type, text);
            throw new ArgumentException("unsupported property type " + type.Name);
        }

        private static FormatException Error(XObject node, string message)
        {
            var line = node as IXmlLineInfo;
            var where = line != null && line.HasLineInfo() ? $"line {line.LineNumber}: " : string.Empty;
            return new FormatException(where + message);
        }
    }
}
