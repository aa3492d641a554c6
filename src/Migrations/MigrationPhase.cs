namespace Garvanex.Migration.Migrations
{
    /// <summary>
    /// Phases of MigrateAsync beyond the default phase 0, in which every other migration runs.
    /// Each phase is sent after the earlier ones, so it can refer to the ids they created.
    /// </summary>
    public enum MigrationPhase
    {
        /// <summary>
        /// Control panel items, which refer to panels and resources created in phase 0.
        /// </summary>
        Item = 1
    }
}
