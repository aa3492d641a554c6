/*
 * Migrates GeoMap objects as resources with all behavior inherited unchanged.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class GeoMapMigration : ResourceMigration<GeoMap>
    {
        public GeoMapMigration(GeoMap source)
            : base(source)
        {

        }
    }
}
