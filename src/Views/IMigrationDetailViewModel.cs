/*
 * Binds a migration's selected action to a list of available action lookup entries, with property
 * change notification.
 */
using Garvanex.Infrastructure.Utililities;
using System.ComponentModel;

namespace Garvanex.Migration.Views
{
    public interface IMigrationDetailViewModel : INotifyPropertyChanged
    {
        MigrationAction MigrationAction { get; set; }

        BindingList<ILookupEntry> MigrationActions { get; }
    }
}
