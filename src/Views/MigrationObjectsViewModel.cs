/*
 * Dialog model for the migration objects grid with OK and Cancel commands. OK validates the grid,
 * then awaits an optional delegate, and closes the dialog with true only if validation passes and
 * the delegate is absent or returns true. Cancel always closes with false.
 */
using System;
using System.Threading.Tasks;
using Garvanex.Infrastructure.Bindings;
using Garvanex.Infrastructure.Bindings.Commands;
using Garvanex.Migration.Properties;

namespace Garvanex.Migration.Views
{
    public class MigrationObjectsViewModel : DialogViewModel
    {
        
        public MigrationObjectsViewModel(MigrationObjectsGridViewModel gridViewModel)
        {
            MigrationObjectsGridViewModel = gridViewModel;
            Caption = Resources.MigrationDialogViewModel_Caption;

            OkCommand = new HardCommand(ExecuteOkCommand, CanExecuteOkCommand);
            CancelCommand = new HardCommand(ExecuteCancelCommand, CanExecuteCancelCommand);
        }

        #region user interface commands

        public ICommand OkCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Set while OkDelegate is awaited. CanExecuteOkCommand reports it, and ExecuteOkCommand
        /// returns early, so OK cannot start twice. Update is called after each change to the flag.
        /// </summary>
        bool _isExecuting;
        protected virtual async void ExecuteOkCommand()
        {
            if (_isExecuting)
                return;
            // When validation fails, the grid is asked to show its error and the dialog stays
            // open.
            if (!((ValidatableViewModel)MigrationObjectsGridViewModel).Validate())
            {
                MigrationObjectsGridViewModel.ActivateError();
                return;
            }

            if (OkDelegate != null)
            {
                _isExecuting = true;
                Update();
                try
                {
                    // A false result keeps the dialog open. The finally block clears the flag
                    // whether the delegate returns true, returns false, or throws.
                    if (!await OkDelegate())
                        return;
                }
                finally
                {
                    _isExecuting = false;
                    Update();
                }
            }
            Close(true);
        }

        protected virtual bool CanExecuteOkCommand()
        {
            return !_isExecuting;
        }

        protected virtual void ExecuteCancelCommand()
        {
            Close(false);
        }

        protected virtual bool CanExecuteCancelCommand()
        {
            return true;
        }

        #endregion

        #region business logic
        /// <summary>
        /// When null, OK closes the dialog as soon as grid validation passes.
        /// </summary>
        public Func<Task<bool>> OkDelegate { get; set; }

        public MigrationObjectsGridViewModel MigrationObjectsGridViewModel { get; private set; }
        #endregion
    }
}
