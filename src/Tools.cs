/*
 * Imports an XML configuration file and opens the migration dialog on it. If deserializing fails,
 * it shows a critical message with the exception text and stops. If the data has no resources, it
 * shows a warning and stops. Warnings from the data are shown but do not stop the import. The
 * context is then filled, initialized and fully selected, and the dialog opens maximized.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Garvanex.Infrastructure.Bindings;
using Garvanex.Migration.Migrations;
using Garvanex.Migration.Properties;
using Garvanex.Migration.SourceDataProviders.Xml;
using Garvanex.Migration.SourceObjects;
using Garvanex.Migration.Views;
using Garvanex.Views;

namespace Garvanex.Migration
{
	public static class Tools
	{
		public static void ImportConfigurationFromXml(string path, MigrationContext context)
		{
			Configuration configuration;
			var serializer = new XmlSerializer(typeof(Configuration));
			try
			{
				using (var xmlReader = XmlReader.Create(path))
				{
					configuration = serializer.Deserialize(xmlReader) as Configuration;
				}
			}
			catch (Exception e)
			{
				DialogUtils.ShowMessageBox2(
					Resources.Tools_ImportConfgigurationFromXml_Error_Caption,
					Resources.Tools_ImportConfgigurationFromXml_Error_Text,
					e.ToString(),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error,
					GarvanexMessageBoxViewModel.MessageBoxMode.Critical,
					null,
					true
					);
				return;
			}

			var sourceDataProvider = new XmlSourceDataProvider(context, configuration);
			if (!sourceDataProvider.HasResources())
			{
				DialogUtils.ShowWarning(Resources.Tools_ImportConfgigurationFromXml_NoData);
				return;
			}

			if (sourceDataProvider.HasWarnings())
			{
				// Each warning's text goes on its own line in the message details.
				var text = String.Join(Environment.NewLine, sourceDataProvider.GetWarnings().Select(x => x.Text));
				DialogUtils.ShowMessageBox2(
					"Warning", 
					"The xml file contains one or more warnings",
					text,
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning
					);
			}

			// Fill comes before Initialize so data is loaded before migrations are prepared, and
			// SelectAll comes last so selection applies to the initialized migrations.
			context.Fill(sourceDataProvider);
			context.Initialize();
			context.SelectAll();

			var viewModel = new MigrationDialogViewModel(new MigrationViewModel(context));
			DialogUtils.ShowDialogView(new MigrationView { ViewModel = viewModel }, new DialogOptions(false, controlState: FormWindowState.Maximized));
		}
	}
}
