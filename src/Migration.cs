/*
 * Tracks how one source object moves to a target: each Migration wraps a source ICSObject, picks
 * an action (Add clones the source under a new id, Merge points at an existing object), and keeps
 * the target's reference ids in step with the other migrations it refers to. The call order
 * matters. Context must be set first. Then Initialize picks the action and target,
 * ReadDependencies links migrations through their id properties, and Refresh or Select recompute
 * reference ids and validity across the graph. A migration's Dependencies holds the migrations
 * that refer to it, so a refresh flows from a referenced object to its referrers. After the
 * database update, RefreshTarget(UpdateResult) swaps negative reference ids for mapped ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CentralServer;
using Garvanex.Data;
using Garvanex.Infrastructure.Utililities;
using Garvanex.Infrastructure.Validation;
using Garvanex.Views.Grids;

namespace Garvanex.Migration.Migrations
{
    public abstract class Migration : ValidatableGridItem
    {
        /// <summary>
        /// Raw user choice; IsSelected also requires validity before reporting it as selected.
        /// </summary>
        private bool _isUserSelected;
        /// <summary>
        /// Set by Initialize from GetMergeTarget and reused whenever MigrationAction switches back
        /// to Merge.
        /// </summary>
        private ICSObject _mergeTarget;
        private MigrationAction _migrationAction;
        /// <summary>
        /// Result of the last RefreshTarget(): false if any dependency failed its mandatory or
        /// predicate check.
        /// </summary>
        private bool _isParentsOk = true;
        /// <summary>
        /// Result of the last RefreshTarget(UpdateResult): false if a negative reference id had no
        /// entry in the update map.
        /// </summary>
        private bool _isTargetDependenciesValid = true;

        protected Migration(ICSObject source, IValidator validator)
            : base(validator)
        {
            Source = source;
            // Filled by other migrations' ReadDependencies with the migrations that refer to this
            // one; being a set, repeated links add nothing.
            Dependencies = new HashSet<Migration>();
            IsSelectable = true;
        }

        public abstract string ObjectType { get; }

        public MigrationContext Context { get; set; }

        public ICollection<Migration> Dependencies { get; private set; }

        public virtual ImageType ImageType
        {
            get { return ImageType.None; }
        }

        public virtual bool IsMigratable
        {
            get
            {
                // In this base rule a migration set to Merge never qualifies; it must also be
                // valid, user-selected and have a new target.
                return IsValid && IsUserSelected && Target.IsNew() && MigrationAction == MigrationAction.Add;
            }
        }

        public bool IsSelectable { get; protected set; }

        public bool IsSelected
        {
            get { return IsUserSelected && IsValid; }
            set
            {
                // Non-selectable migrations ignore the setter, and an unchanged value skips the
                // refresh and context update.
                if (!IsSelectable)
                    return;
                if (IsUserSelected == value)
                    return;

                IsUserSelected = value;
                // Recomputes reference ids for this migration and every migration that refers to
                // it, before the context is told to update.
                Refresh();
                Context.Update();
            }
        }
        public bool IsUserSelected
        {
            get
            {
                return _isUserSelected;
            }

            set
            {
                // Silently ignored when IsSelectable is false; Initialize writes the field
                // directly, so such migrations still start selected.
                if (IsSelectable)
                    _isUserSelected = value;
            }
        }

        public bool IsValid
        {
            // Combines the two refresh results with Validate, which also fails while Target is
            // null.
            get { return _isTargetDependenciesValid && _isParentsOk && Validate(); }
        }

        public bool IsVisible { get; set; }

        public MigrationAction MigrationAction
        {
            get
            {
                return _migrationAction;
            }
            
            set
            {
                // SetProperty reports whether the value changed; an unchanged action keeps the
                // current target instead of cloning a new one.
                if (!SetProperty(ref _migrationAction, value))
                    return;

                switch (value)
                {
                    case MigrationAction.Add:
                        // Each change to Add builds a fresh clone with a new id from the context's
                        // generator.
                        SetTarget(CreateTarget());
                        break;
                    case MigrationAction.Merge:
                        // Merge reuses the cached object; if GetMergeTarget returned null, Target
                        // becomes null and Validate fails.
                        SetTarget(_mergeTarget);
                        break;
                }
            }
        }

        public IList<MigrationAction> MigrationActions { get; private set; }

        public Migration ParentMigration { get; private set; }

        public int RefreshCount { get; private set; }

        public ICSObject Source { get; private set; }

        public ICSObject Target { get; private set; }

        public int Phase { get; protected set; }

        public string GetShortText()
        {
            return ObjectType + " " + Source.Id;
        }

        protected abstract IEnumerable<DependencyDef> DependencyDefs { get; }

        protected abstract DependencyDef ParentDependencyDef { get; }

        public string GetSourceReferencesText()
        {
            // Builds space-separated name=value pairs, one per dependency, read from the source; a
            // wrapper named A holding 5 and one named B holding 0 give "A=5 B=0".
            return string.Join(" ", DependencyDefs.Select(x => string.Format("{0}={1}", x.PropertyWrapper.Name, x.PropertyWrapper.Get(Source))));
        }

        public virtual string GetSourceText()
        {
            return null;
        }

        public string GetTargetReferencesText()
        {
            // Same format read from Target, so after a refresh it shows the remapped ids rather
            // than the source's.
            return string.Join(" ", DependencyDefs.Select(x => string.Format("{0}={1}", x.PropertyWrapper.Name, x.PropertyWrapper.Get(Target))));
        }

        public virtual string GetTargetText()
        {
            return null;
        }

        public virtual UpdateRequestObject GetUpdateRequestObject()
        {
            return Target.ToUpdateRequestObject();
        }

        public IValidator GetValidator()
        {
            return Validator;
        }

        public virtual void Initialize()
        {
            // The merge target must exist before the action list is built, and the first listed
            // action is then applied, which sets Target; Context must already be set because Add
            // uses its id generator.
            _mergeTarget = GetMergeTarget();
            MigrationActions = GetMigrationActions(_mergeTarget);
            MigrationAction = MigrationActions.FirstOrDefault();
            // Writes the field directly, bypassing the IsSelectable check.
            _isUserSelected = true;
        }

        public void ReadDependencies()
        {
            foreach (var d in DependencyDefs)
            {
                // The property must hold a boxed int or the unbox cast throws; zero means no
                // reference.
                var id = (int)d.PropertyWrapper.Get(Source);
                if (id == 0)
                    continue;

                Migration dependsOn;
                if (!TryGetMigration(d.Type, id, out dependsOn))
                    continue;

                // Registers this migration on the one it refers to, so a later refresh of that one
                // reaches this one.
                dependsOn.Dependencies.Add(this);
            }

            if (ParentDependencyDef == null)
                return;

            // The parent link is read the same way and stored only when its id is non-zero and a
            // migration for it is found; SelectChildren relies on it.
            var parentId = (int) ParentDependencyDef.PropertyWrapper.Get(Source);
            if (parentId == 0)
                return;

            Migration parent;
            if (!TryGetMigration(ParentDependencyDef.Type, parentId, out parent))
                return;

            ParentMigration = parent;
        }

        public void Refresh()
        {
            var processed = new HashSet<Migration>();
            // The processed set keeps the recursive walk from revisiting a migration, so cycles in
            // the reference graph end.
            RefreshDependencies(this, this, processed);
        }

        public virtual void RefreshTarget(UpdateResult updateResult)
        {
            // Only IResource dependencies that hold a negative id on the target are remapped
            // through updateResult.Map; zero and positive ids stay. A missing entry leaves the id
            // and marks the migration invalid. For example, an id of -3 mapped to 412 becomes 412.
            _isTargetDependenciesValid = true;
            foreach (var dep in DependencyDefs)
            {
                if (!typeof (IResource).IsAssignableFrom(dep.Type))
                    continue;

                var sourceId = (int) dep.PropertyWrapper.Get(Target);
                if (sourceId >= 0)
                    continue;

                int targetId;
                if (!updateResult.Map.TryGetValue(sourceId, out targetId))
                {
                    _isTargetDependenciesValid = false;
                    continue;
                }

                dep.PropertyWrapper.Set(Target, targetId);
            }
        }

        public virtual void BeforeDatabaseUpdate() { }

        public void Select(bool value, bool parents, bool children)
        {
            // The parent set is shared with SelectChildren, so a migration reached by both walks
            // is visited once.
            var parentProcessed = new HashSet<Migration>();
            var childrenProcessed = new HashSet<Migration>();
            // Ignored for non-selectable migrations, as are the per-item writes in both walks.
            IsUserSelected = value;
            if (parents)
                SelectParents(value, parentProcessed);
            if (children)
                SelectChildren(value, childrenProcessed, parentProcessed);
            // The context-wide refresh and update run once, after all selection changes.
            Context.Refresh();
            Context.Update();
        }

        public override bool Validate()
        {
            return Target != null && base.Validate();
        }

        protected virtual ICSObject CreateTarget()
        {
            // Source must implement ICloneable or the cast throws. The clone gets a new id, and
            // RefreshTarget fixes its reference ids later.
            var target = (ICSObject) ((ICloneable) Source).Clone();
            target.Id = Context.IdGenerator.GetNextId();
            return target;
        }

        protected virtual ICSObject GetMergeTarget()
        {
            return null;
        }

        protected virtual IList<MigrationAction> GetMigrationActions(ICSObject mergeTarget)
        {
            // With no merge target only Add is offered; otherwise Merge is listed first, so
            // Initialize starts with Merge.
            return mergeTarget == null
                ? new[] { MigrationAction.Add }
                : new[] { MigrationAction.Merge, MigrationAction.Add };
        }

        /// <summary>
        /// Hook called once per dependency during RefreshTarget with the resolved migration, null
        /// when none, and its verdict.
        /// </summary>
        protected virtual void OnDependencyRefreshed(DependencyDef dependency, Migration migration, bool valid) { }

        protected virtual void RefreshTarget()
        {
            // Recomputes each target reference id from the source id. A zero id stays zero and
            // fails only if the source side is mandatory. An unresolved or unselected referent
            // zeroes the id and fails only if the target side is mandatory. Otherwise the
            // referent's target id is copied. For example, a BinaryData ResourceId of 7 whose
            // resource migration is selected but set to Merge gets that merge target's id, yet its
            // predicate fails and the migration becomes invalid.
            _isParentsOk = true;
            foreach (var dep in DependencyDefs)
            {
                var valid = true;
                
                var sourceId = (int)dep.PropertyWrapper.Get(Source);
                Migration migration = sourceId != 0 && TryGetMigration(dep.Type, sourceId, out migration) ? migration : null;

                if (sourceId == 0)
                {
                    dep.PropertyWrapper.Set(Target, 0);
                    if (dep.IsSourceMandatory)
                        valid = false;
                }
                else if (migration == null || !migration.IsSelected)
                {
                    dep.PropertyWrapper.Set(Target, 0);
                    if (dep.IsTargetMandatory)
                        valid = false;
                }
                else
                {
                    dep.PropertyWrapper.Set(Target, migration.Target == null ? 0 : migration.Target.Id);
                    if (!migration.IsSelected)
                        valid = false;
                }

                // Checked only while the dependency is still valid; the migration passed may be
                // null when an unresolved reference was not mandatory.
                if (valid && dep.Predicate != null && !dep.Predicate(migration))
                    valid = false;

                OnDependencyRefreshed(dep, migration, valid);

                _isParentsOk &= valid;
            }
            ++RefreshCount;
        }
        protected virtual void SetTarget(ICSObject target)
        {
            Target = target;
        }

        protected virtual bool TryGetMigration(Type objectType, int id, out Migration migration)
        {
            Type migrationType;
            IDictionary<int, Migration> migrations;
            // The per-type map found through the factory is tried first, and a resource type with
            // no such map falls back to the map keyed by resource id. A per-type map without the
            // id returns false without trying the fallback.
            if (MigrationFactory.Instance.TryGetMigrationType(objectType, out migrationType) && Context.MigrationData.Maps.TryGetValue(migrationType, out migrations))
            {
                return migrations.TryGetValue(id, out migration);
            }
            if (typeof(IResource).IsAssignableFrom(objectType))
            {
                return Context.MigrationData.MigrationResourceMap.TryGetValue(id, out migration);
            }
            
            migration = null;
            return false;
        }

        private void RefreshDependencies(Migration sender, Migration migration, ISet<Migration> processed)
        {
            if (!processed.Add(migration))
                return;
            migration.RefreshTarget();
            foreach (var d in migration.Dependencies)
                RefreshDependencies(migration, d, processed);
        }

        private void SelectChildren(bool value, ISet<Migration> processed, ISet<Migration> processedParents)
        {
            if (!processed.Add(this))
                return;
            // Selecting also walks to the migrations each child refers to; deselecting does not.
            if (value)
                SelectParents(true, processedParents);
            // Scans all migrations for those whose parent is this one, so each level costs a full
            // pass.
            var migrations = Context.MigrationData.GetMigrations();
            foreach (var m in migrations)
                if (m.ParentMigration == this)
                {
                    m.IsUserSelected = value;
                    m.SelectChildren(value, processed, processedParents);
                }
        }

        private void SelectParents(bool value, ISet<Migration> processed)
        {
            if (!processed.Add(this))
                return;
            // Migrations whose Dependencies contain this one are the ones this migration refers
            // to; each is set and then walked in turn.
            var migrations = Context.MigrationData.GetMigrations();
            foreach (var m in migrations)
                if (m.Dependencies.Contains(this))
                {
                    m.IsUserSelected = value;
                    m.SelectParents(value, processed);
                }
        }
    }
}
