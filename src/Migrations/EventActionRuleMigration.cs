/*
 * Migrates an event-action rule under its server. The server reference is mandatory on both sides,
 * while the source, target, action, event, condition, schedule and action-parameter references are
 * optional. The rule is shown in the grid, and its text is built from the referenced resource
 * migrations, looked up by the source's ids, as "source.event -> target.action".
 */
using CentralServer;
using Garvanex.Data;

namespace Garvanex.Migration.Migrations
{
    public class EventActionRuleMigration : Migration<EventActionRule>
    {
        static EventActionRuleMigration()
        {
            RegisterParent<int>(x => x.ServerId, typeof(Server));

            // dependencies
            RegisterDependency<int>(x => x.ServerId, typeof (IResource), isSourceMandatory: true, isTargetMandatory: true); // Server
            RegisterDependency<int>(x => x.SourceId, typeof (IResource)); // Source
            RegisterDependency<int>(x => x.TargetId, typeof (IResource)); // Target
            RegisterDependency<int>(x => x.ActionId, typeof (IResource)); // Action
            RegisterDependency<int>(x => x.EventId, typeof (IResource)); // Event
            RegisterDependency<int>(x => x.ConditionId, typeof (IResource)); // Condition
            RegisterDependency<int>(x => x.ScheduleId, typeof (IResource)); // Schedule
            RegisterDependency<int>(x => x.ActionParameterId, typeof(IResource)); // ActionParameter
        }

        public EventActionRuleMigration(EventActionRule source)
            : base(source)
        {
            // IsVisible defaults to false in the base, and this rule turns it on.
            IsVisible = true;
        }

        public override string GetSourceText()
        {
            Migration source;
            // A failed lookup leaves the variable null and that part of the text empty; with no
            // event found the text reads "<source>. -> <target>.<action>".
            Context.MigrationData.MigrationResourceMap.TryGetValue(Source.SourceId, out source);
            Migration @event;
            Context.MigrationData.MigrationResourceMap.TryGetValue(Source.EventId, out @event);
            Migration target;
            Context.MigrationData.MigrationResourceMap.TryGetValue(Source.TargetId, out target);
            Migration action;
            Context.MigrationData.MigrationResourceMap.TryGetValue(Source.ActionId, out action);
            return (source != null ? source.GetSourceText() : null) + "." + (@event != null ? @event.GetSourceText() : null)
                + " -> " + (target != null ? target.GetSourceText() : null) + "." + (action != null ? action.GetSourceText() : null);
        }

        public override string GetTargetText()
        {
            // Looks up the same migrations by the source's ids, since the resource map is keyed by
            // them, but joins their target texts.
            Migration source;
            Context.MigrationData.MigrationResourceMap.TryGetValue(Source.SourceId, out source);
            Migration @event;
            Context.MigrationData.MigrationResourceMap.TryGetValue(Source.EventId, out @event);
            Migration target;
            Context.MigrationData.MigrationResourceMap.TryGetValue(Source.TargetId, out target);
            Migration action;
            Context.MigrationData.MigrationResourceMap.TryGetValue(Source.ActionId, out action);
            return (source != null ? source.GetTargetText() : null) + "." + (@event != null ? @event.GetTargetText() : null)
                + " -> " + (target != null ? target.GetTargetText() : null) + "." + (action != null ? action.GetTargetText() : null);
        }
    }
}
