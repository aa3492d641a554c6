/*
 * Base for migrating named resources. It uses titles as source and target text, and places new
 * targets in the context's target folder under a title made unique against local and server data.
 * It also offers a merge lookup by title. A target with a negative id stays registered in local
 * data, so that map tracks whichever target is current.
 */
using CentralServer;
using Garvanex.Data;
using Garvanex.Infrastructure.Utililities;
using Garvanex.Infrastructure.Validation;
using System.Linq;

namespace Garvanex.Migration.Migrations
{
    public abstract class ResourceMigration<T> : Migration<T>, IResourceMigration where T : class, IResource
    {
        protected ResourceMigration(T source, IValidator validator=null) : base(source, validator) { IsVisible = true; }

        // IResourceMigration
        IResource IResourceMigration.Source => base.Source;
        IResource IResourceMigration.Target  => base.Target;

        /// <summary>
        /// Title of the source object, shown in the title column of the tables.
        /// </summary>
        public string Title => Source.Title;


        public override string GetSourceText() 
        {
            return Source.Title;
        }

        public override string GetTargetText() 
        {
            return Target.Title;
        }

        protected override ICSObject CreateTarget()
        {
            var resource = (IResource)base.CreateTarget();

            resource.FolderId = Context.TargetFolderId;
            resource.Title = Context.ResourceUniqueStringsManager.GetUniqueValue<T, string>(new[] { Context.LocalData, Context.ServerData }, "Title", resource.Title, Context.ResourceUniqueStringsManager.ResourceTitleUniquenssStrategy);

            // Raised after the folder and title are set, so handlers see the final values.
            Context.RaiseInitializingResource(resource);

            return resource;
        }

        protected T GetMergeTargetByTitle()
        {
            // Returns null when no server object of type T has exactly the source title; string
            // equality here is ordinal and case-sensitive.
            return ((EntityMap<T>)Context.ServerData[typeof(T)]).Values.FirstOrDefault(x => x.Title == Source.Title);
        }

        protected override void SetTarget(ICSObject target)
        {
            // An outgoing target with a negative id is removed from local data before it is
            // replaced, so the map keeps no stale entry.
            if (Target?.Id < 0)
            {
                Context.LocalData[typeof(T)].RemoveObject(Target.Id);
            }

            base.SetTarget(target);

            if (Target?.Id < 0)
            {
                Context.LocalData[typeof(T)].AddObject(Target.Id, Target);
            }
        }
    }
}
