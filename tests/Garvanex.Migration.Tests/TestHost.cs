using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CentralServer;
using Garvanex.Data;
using Garvanex.Migration.Migrations;
using Garvanex.Migration.SourceDataProviders.Db;
using Garvanex.Views;
using Xunit;

// DialogUtils.Interceptor and the stand-in servers are shared state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Garvanex.Migration.Tests
{
    /// <summary>
    /// What the host does before it starts a job: a stand-in central server, a session on it and a
    /// migration context joined to that session. Every update request sent is kept.
    /// </summary>
    internal sealed class TestHost : IDisposable
    {
        public TestHost()
        {
            Server = StandInServer.Load(DataPath("central-server.xml"));
            Server.Log = TextWriter.Null;
            var session = Server.OpenSession();
            Context = new MigrationContext(EntitySet.CreateEmpty())
            {
                Session = session,
                IdGenerator = new IdGenerator(),
                UpdateObjectsAsync = (request, token) =>
                {
                    Requests.Add(request);
                    return session.DataManager.UpdateObjectsAsync(request, token);
                }
            };
        }

        public StandInServer Server { get; }

        public MigrationContext Context { get; }

        public List<UpdateRequest> Requests { get; } = new List<UpdateRequest>();

        /// <summary>
        /// Every call to a DialogUtils box or dialog, in order.
        /// </summary>
        public List<DialogCall> Dialogs { get; } = new List<DialogCall>();

        public static string DataPath(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        /// <summary>
        /// Answers every DialogUtils call with the answer given; a dialog view is handed to the
        /// action, which drives it as the user would.
        /// </summary>
        public void AnswerDialogs(System.Windows.Forms.DialogResult answer, Action<DialogCall> onDialogView = null)
        {
            DialogUtils.Interceptor = call =>
            {
                Dialogs.Add(call);
                if (call.Kind == "DialogView")
                    onDialogView?.Invoke(call);
                return answer;
            };
        }

        /// <summary>
        /// Fills and initializes the context from a standalone server's data file, as the host
        /// does for the object list.
        /// </summary>
        public void FillStandalone(string dataFile = "standalone-server.xml")
        {
            var standalone = StandInServer.Load(DataPath(dataFile));
            Context.Fill(new StandaloneConfigurationDataProvider(Context) { EntitySet = standalone.CreateEntitySet() });
            Context.Initialize();
        }

        /// <summary>
        /// Fills and initializes the context from the given objects, as a standalone server holding
        /// just these.
        /// </summary>
        public void FillStandalone(params ICSObject[] objects)
        {
            var set = EntitySet.CreateEmpty();
            foreach (var obj in objects)
                set[obj.GetType()].AddObject(obj.Id, obj);
            Context.Fill(new StandaloneConfigurationDataProvider(Context) { EntitySet = set });
            Context.Initialize();
        }

        /// <summary>
        /// Fills and initializes the context from an exported configuration, as Tools does.
        /// </summary>
        public void FillXml(string configuration)
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(SourceDataProviders.Xml.Configuration));
            var read = (SourceDataProviders.Xml.Configuration)serializer.Deserialize(new StringReader(configuration));
            Context.Fill(new SourceDataProviders.Xml.XmlSourceDataProvider(Context, read));
            Context.Initialize();
        }

        public T Migration<T>(string title) where T : Migrations.Migration
        {
            return Context.MigrationData.GetMigrations<T>().Single(x => ((IResourceMigration)x).Source.Title == title);
        }

        public IEnumerable<T> Created<T>() where T : ICSObject
        {
            return Server.Objects.OfType<T>();
        }

        public void Dispose()
        {
            DialogUtils.Interceptor = null;
        }
    }
}
