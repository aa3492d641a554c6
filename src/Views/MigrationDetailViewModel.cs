/*
 * Generic detail view model that shows one selected migration of type T and lets its action be
 * edited. Setting Current refills the list of action choices from that migration and calls
 * UpdateState. MigrationAction reads and writes the action stored on the current migration.
 */
using System.ComponentModel;
using Garvanex.Data.Localization;
using Garvanex.Infrastructure.Bindings;
using Garvanex.Infrastructure.Utililities;
using System.ComponentModel.DataAnnotations;
using Garvanex.Migration.Migrations;

namespace Garvanex.Migration.Views
{
    public class MigrationDetailViewModel<T> : CommandViewModel, IMigrationDetailViewModel where T : Migrations.Migration
    {
        #region Fields

        private T _current;

        /// <summary>
        /// Current refills this list through Reset or Clear, and MigrationActions exposes this same
        /// instance, so bound views keep one list object.
        /// </summary>
        private readonly UiBindingList<ILookupEntry> _bindingActions = new UiBindingList<ILookupEntry>();

        #endregion//Fields

        #region Public properties

        public BindingList<ILookupEntry> MigrationActions => _bindingActions;

        #endregion//Public properties       

        #region Constructors

        public MigrationDetailViewModel()
        {
            RegisterProperty<MigrationDetailViewModel<T>, MigrationAction>(x => x.MigrationAction);
        }

        #endregion//Constructors

        #region Public properties     
        public T Current
        {
            get => _current;
            set
            {
                _current = value;

                if (_current is not null)
                {
                    // Replaces the choices with the actions this migration offers, converted to
                    // lookup entries.
                    _bindingActions.Reset(_current.MigrationActions.ToLookupEntries());
                }
                else
                {
                    _bindingActions.Clear();
                }

                UpdateState();
            }
        }

        public MigrationAction MigrationAction
        {
            get
            {
                // Unknown stands in while nothing is selected.
                if (_current is null) return MigrationAction.Unknown;
                return _current.MigrationAction;
            }
            set
            {
                // With no current migration the value is dropped, but UpdateState still runs.
                if (_current is not null) _current.MigrationAction = value;
                UpdateState();
            }
        }
        #endregion//Public properties
    }
}
