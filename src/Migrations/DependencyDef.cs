/*
 * Holds one dependency definition: which property links to which type, whether each side is
 * mandatory, and a predicate over Migration.
 */
using System;
using Garvanex.Infrastructure.Utililities;

namespace Garvanex.Migration.Migrations
{
    public class DependencyDef
    {
        public bool IsSourceMandatory { get; set; }
        public bool IsTargetMandatory { get; set; }
        public Func<Migration, bool> Predicate { get; set; }

        public IPropertyWrapper PropertyWrapper { get; set; }
        public Type Type { get; set; }
    }
}
