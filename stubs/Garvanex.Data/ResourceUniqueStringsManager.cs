// Stand-in for the client's unique-name helper (Garvanex.Data.ResourceUniqueStringsManager).
using System;
using System.Collections.Generic;
using System.Linq;
using Garvanex.Infrastructure.Utililities.CollectionHelpers;

namespace Garvanex.Data
{
    public class ResourceUniqueStringsManager
    {
        private const int MaxAttempts = 100000;

        /// <summary>
        /// The strategy callers pass for resource titles (the name keeps the client's spelling).
        /// </summary>
        public IUniquenessStrategy<string> ResourceTitleUniquenssStrategy { get; set; }

        /// <summary>
        /// Gives value when no object of type T in the given sets has it in the named property;
        /// otherwise the first free strategy.GetNextItem(value, index) for index = 1, 2, ...
        /// </summary>
        public TValue GetUniqueValue<T, TValue>(EntitySet[] sets, string propertyName, TValue value, IUniquenessStrategy<TValue> strategy) where T : class
        {
            var property = typeof(T).GetProperty(propertyName)
                ?? throw new ArgumentException(typeof(T).Name + " has no property " + propertyName, nameof(propertyName));
            var taken = new HashSet<TValue>();
            foreach (var set in sets.Where(x => x != null))
            {
                if (!set.TryGetMap(typeof(T), out var map))
                    continue;
                foreach (var item in map.Values)
                    taken.Add((TValue)property.GetValue(item));
            }

            if (!taken.Contains(value))
                return value;
            if (strategy == null)
                throw new ArgumentNullException(nameof(strategy));
            for (var index = 1; index <= MaxAttempts; index++)
            {
                var candidate = strategy.GetNextItem(value, index);
                if (!taken.Contains(candidate))
                    return candidate;
            }
            throw new InvalidOperationException("No unique value found for " + value);
        }
    }
}
