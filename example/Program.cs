using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CentralServer;
using Garvanex.Data;
using Garvanex.Migration;
using Garvanex.Migration.SourceDataProviders.Db;
using Garvanex.Migration.Views;
using Garvanex.Views;

namespace Example
{
    /// <summary>
    /// The host's part of the module's jobs: it connects to a (stand-in) central server, builds the
    /// migration context and starts the job named on the command line.
    ///   Example import SERVER-DATA CONFIG.xml
    ///   Example standalone SERVER-DATA STANDALONE-DATA
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            // Any argument count other than three, or a first argument other than the two job
            // names, ends with exit code 2.
            if (args.Length != 3 || (args[0] != "import" && args[0] != "standalone"))
            {
                Console.Error.WriteLine("usage: Example import SERVER-DATA CONFIG.xml");
                Console.Error.WriteLine("       Example standalone SERVER-DATA STANDALONE-DATA");
                return 2;
            }

            Application.EnableVisualStyles();

            // Load rethrows a malformed data file as a FormatException prefixed with the file
            // path.
            var server = StandInServer.Load(args[1]);
            var session = server.OpenSession();
            var context = new MigrationContext(EntitySet.CreateEmpty())
            {
                Session = session,
                IdGenerator = new IdGenerator(),
                UpdateObjectsAsync = session.DataManager.UpdateObjectsAsync
            };

            if (args[0] == "import")
            {
                Tools.ImportConfigurationFromXml(args[2], context);
                return 0;
            }

            // The standalone data is a second, independent server; CreateEntitySet hands over
            // copies of its objects, so the migration does not alter that server.
            var provider = new StandaloneConfigurationDataProvider(context)
            {
                EntitySet = StandInServer.Load(args[2]).CreateEntitySet()
            };
            context.Fill(provider);
            context.Initialize();

            // Each migration the context reports becomes one grid row.
            var items = new BindingList<MigrationObjectGridItem>(context.MigrationData.GetMigrations().Select(x => new MigrationObjectGridItem(x)).ToList());
            var viewModel = new MigrationObjectsViewModel(new MigrationObjectsGridViewModel(items, context))
            {
                OkDelegate = async () =>
                {
                    await context.MigrateAsync();
                    return true;
                }
            };
            DialogUtils.ShowDialogView(new MigrationObjectsView { ViewModel = viewModel }, new DialogOptions(false, controlState: FormWindowState.Maximized));
            // The exit code is 0 after the dialog closes, whether or not OK was chosen.
            return 0;
        }
    }
}
