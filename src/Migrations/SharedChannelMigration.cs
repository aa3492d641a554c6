/*
 * Migrates a shared channel attached to a source resource, whose id must be non-zero in the
 * source; the channel is visible in the grid and labelled by its source resource's text followed
 * by its type's display name.
 */
using CentralServer;
using Garvanex.Data;
using Garvanex.Infrastructure.Utililities;

namespace Garvanex.Migration.Migrations
{
    public class SharedChannelMigration : Migration<SharedChannel>
    {
        static SharedChannelMigration()
        {
            // parent
            RegisterParent<int>(x => x.SourceId, typeof(IResource));

            // dependencies
            RegisterDependency<int>(x => x.SourceId, typeof(IResource), isSourceMandatory: true); // source
        }

        public SharedChannelMigration(SharedChannel source)
            : base(source)
        {
            IsVisible = true;
        }

        public override string GetSourceText()
        {
            Migration source;
            // A missing source migration leaves only a leading space and the type name; the target
            // text below uses the same source-id lookup but takes the referent's target text.
            Context.MigrationData.MigrationResourceMap.TryGetValue(Source.SourceId, out source);
            return (source != null ? source.GetSourceText() : null) + " " + Source.Type.FormatWith(Garvanex.Controls.UiGlobals.FormaterCollection.EnumDisplayNameFormatter);
        }

        public override string GetTargetText()
        {
            Migration source;
            Context.MigrationData.MigrationResourceMap.TryGetValue(Source.SourceId, out source);
            return (source != null ? source.GetTargetText() : null) + " " + Source.Type.FormatWith(Garvanex.Controls.UiGlobals.FormaterCollection.EnumDisplayNameFormatter);
        }
    }
}
