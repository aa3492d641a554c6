/*
 * Migrates MQTT clients matched by title; ServerId is the parent link typed as Server and a
 * dependency that is mandatory only on the target side.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class MqttClientMigration : ResourceMigration<MqttClient>
    {
        static MqttClientMigration()
        {
            RegisterParent(x => x.ServerId, typeof(Server));

            RegisterDependency(x => x.ServerId, typeof(IResource), isSourceMandatory: false, isTargetMandatory: true);
        }
        public MqttClientMigration(MqttClient source)
            : base(source)
        {

        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
