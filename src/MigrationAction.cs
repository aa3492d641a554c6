/*
 * Lists the actions a migration can take, each with a display name read from the project's
 * resource strings so it shows as localized text.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Garvanex.Migration
{
    [Localizable(true)]
    public enum MigrationAction
    {
        /// <summary>
        /// Zero value, so a default MigrationAction is Unknown.
        /// </summary>
        [Display(Name = nameof(Properties.Resources.MigrationAction_Unknown), ResourceType = typeof(Properties.Resources))]
        Unknown = 0,
        [Display(Name = nameof(Properties.Resources.MigrationAction_Add), ResourceType = typeof(Properties.Resources))]
        Add = 1,
        [Display(Name = nameof(Properties.Resources.MigrationAction_Merge), ResourceType = typeof(Properties.Resources))]
        Merge = 2,
    }
}
