/*
 * Generic base for migrating one object type. It adds typed Source and Target views and a per-type
 * registry of dependency and parent definitions. Subclasses fill that registry from their static
 * constructors through RegisterDependency and RegisterParent, and the base Migration class reads
 * it through DependencyDefs and ParentDependencyDef.
 */
using CentralServer;
using Garvanex.Data;
using Garvanex.Infrastructure.Utililities;
using Garvanex.Infrastructure.Validation;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Garvanex.Migration.Migrations
{
    public abstract class Migration<T> : Migration where T : ICSObject
    {
        public static readonly CSObjectTypes CsObjectType = ServerDataExtensions.GetCsObjectType<T>();

        /// <summary>
        /// Static fields of a generic class exist once per closed type, so each T, such as Device,
        /// has its own list.
        /// </summary>
        private static readonly IList<DependencyDef> _DependencyDefs = new List<DependencyDef>();
      
        private static readonly ImageType ObjectImageType = CsObjectType.GetCsObjectInfo().ImageType;

        /// <summary>
        /// Null unless a subclass calls RegisterParent; a second call replaces the first.
        /// </summary>
        private static DependencyDef _ParentDependencyDef;

        public Migration(T source, IValidator validator = null) : base(source, validator) { }

        public override ImageType ImageType => ObjectImageType;

        public override string ObjectType => Source.ObjectType.GetCsObjectInfo().Name;

        public new T Source => (T)base.Source;

        public new T Target => (T)base.Target;

        protected override IEnumerable<DependencyDef> DependencyDefs => _DependencyDefs;

        protected override DependencyDef ParentDependencyDef => _ParentDependencyDef;

        protected T GetServerResource()
        {
            var map = base.Context.ServerData[typeof(T)];

            // Returns default, which is null for reference types, when the server holds no object
            // with the source's id.
            return map.TryGetValue(Source.Id, out object obj) ? (T)obj : default;
        }

        protected static DependencyDef RegisterDependency<TProperty>(
            Expression<Func<T, TProperty>> propertyLambda,
            Type type,
            bool isSourceMandatory = false,
            bool isTargetMandatory = false,
            Func<Migration, bool> predicate = null)
        {
            var depDef = new DependencyDef()
            {
                PropertyWrapper = new PropertyWrapper<T, TProperty>(propertyLambda),
                IsSourceMandatory = isSourceMandatory,
                IsTargetMandatory = isTargetMandatory,
                Predicate = predicate,
                Type = type
            };

            // Entries are appended in call order; nothing removes them or drops duplicates.
            _DependencyDefs.Add(depDef);

            return depDef;
        }

        /// <summary>
        /// Unlike the first overload, the property is read from TObject rather than T and written
        /// with the given setter, and both mandatory flags must be passed.
        /// </summary>
        protected static DependencyDef RegisterDependency<TObject, TProperty>(
            Expression<Func<TObject, TProperty>> propertyLambda,
            Action<TObject, TProperty> setter,
            Type type,
            bool isSourceMandatory,
            bool isTargetMandatory,
            Func<Migration, bool> predicate = null)
        {
            var depDef = new DependencyDef()
            {
                PropertyWrapper = new PropertyWrapper2<TObject, TProperty>(propertyLambda, setter),
                IsSourceMandatory = isSourceMandatory,
                IsTargetMandatory = isTargetMandatory,
                Predicate = predicate,
                Type = type
            };

            _DependencyDefs.Add(depDef);

            return depDef;
        }

        /// <summary>
        /// A parent definition holds only the property and the type, with no mandatory flags or
        /// predicate.
        /// </summary>
        protected static void RegisterParent<TProperty>(Expression<Func<T, TProperty>> propertyLambda, Type parentType)
        {
            _ParentDependencyDef = new DependencyDef()
            {
                PropertyWrapper = new PropertyWrapper<T, TProperty>(propertyLambda),
                Type = parentType
            };
        }
    }
}
