namespace Garvanex.Migration.Views
{
    using System;

    using Garvanex.Infrastructure.Bindings;

    using Commands = Garvanex.Infrastructure.Bindings.Commands;
    using Properties = Garvanex.Migration.Properties;

    /// <summary>
    /// Provides with view model for migration dialog view.
    /// </summary>
    public class MigrationDialogViewModel : DialogViewModel
    {
        /// <summary>
        /// The migration is executing.
        /// </summary>
        private bool isExecuting;

        /// <summary>
        /// Initializes a new instance of the <see cref="MigrationDialogViewModel"/> class.
        /// </summary>
        /// <param name="migrationViewModel">The migration view model.</param>
        public MigrationDialogViewModel(MigrationViewModel migrationViewModel)
        {
            MigrationViewModel = migrationViewModel;

            Caption = Properties.Resources.MigrationDialogViewModel_Caption;

            this.OkCommand = new Commands.HardCommand(ExecuteOkCommand, CanExecuteOkCommand);
            this.CancelCommand = new Commands.HardCommand(ExecuteCancelCommand, CanExecuteCancelCommand);
        }

        /// <summary>
        /// Gets the OK command.
        /// </summary>
        /// <value>The OK command.</value>
        public Commands.ICommand OkCommand { get; private set; }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        /// <value>The cancel command.</value>
        public Commands.ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Gets the migration view model.
        /// </summary>
        /// <value>The migration view model.</value>
        public MigrationViewModel MigrationViewModel { get; private set; }

        /// <summary>
        /// Executes the OK command.
        /// </summary>
        protected virtual async void ExecuteOkCommand()
        {
            if (!MigrationViewModel.Validate())
            {
                MigrationViewModel.RaiseValidationError();
                return;
            }

            // The flag is set before the await, so CanExecuteOkCommand returns false for the whole
            // run and repeated clicks cannot start a second migration.
            isExecuting = true;
            // Update makes the command availability be re-read, so OK is shown as disabled while
            // the changes are applied.
            base.Update();

            try
            {
                // The dialog closes with a positive result only when ApplyChanges reports success;
                // on a false result it stays open.
                if (await MigrationViewModel.ApplyChanges())
                {
                    base.Close(true);
                }
            }
            finally
            {
                // This runs in finally, so OK becomes available again after a failure or an
                // exception and the dialog is never left locked.
                isExecuting = false;
                base.Update();
            }
        }

        /// <summary>
        /// Gets whether <see cref="ExecuteOkCommand"/> can be executed.
        /// </summary>
        /// <returns>True if can be executed, otherwise - false.</returns>
        protected virtual bool CanExecuteOkCommand()
        {
            // This is false only while ExecuteOkCommand is awaiting ApplyChanges.
            return !isExecuting;
        }

        /// <summary>
        /// Executes the cancel command.
        /// </summary>
        protected virtual void ExecuteCancelCommand()
        {
            // Cancel is always available and closes the dialog with a negative result, even during
            // a run.
            Close(false);
        }

        /// <summary>
        /// Gets whether <see cref="ExecuteCancelCommand"/> can be executed.
        /// </summary>
        /// <returns>True if can be executed, otherwise - false.</returns>
        protected virtual bool CanExecuteCancelCommand()
        {
            return true;
        }
    }
}
