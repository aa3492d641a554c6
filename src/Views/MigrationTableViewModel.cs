namespace Garvanex.Migration.Views
{
    using System.ComponentModel;

    using Garvanex.Views.Grids;

    /// <summary>
    /// Provides with base table view model.
    /// </summary>
    /// <typeparam name="T">The type of item.</typeparam>
    public abstract class MigrationTableViewModel<T> : GridViewModel<T>
        where T : IValidatableGridItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MigrationTableViewModel{T}"/> class.
        /// </summary>
        /// <param name="itemsSource">The items source.</param>
        protected MigrationTableViewModel(BindingList<T> itemsSource)
        : base(itemsSource)
        {
        }

        /// <inheritdoc/>
        public override T Current
        {
            get
            {
                return base.Current;
            }

            set
            {
                // An item that the current filter hides cannot become the current row; the
                // selection is cleared instead, so the grid never points at a row the user cannot
                // see.
                if (value != null && !GetIsItemVisible(value))
                {
                    value = default(T);
                }

                base.Current = value;
            }
        }

        /// <inheritdoc/>
        protected override void OnRefreshed()
        {
            // Passing false refreshes the item values only, so the bound grids keep their columns
            // and do not rebuild their layout.
            ItemsSource.ResetBindings(metadataChanged: false);
        }
    }
}
