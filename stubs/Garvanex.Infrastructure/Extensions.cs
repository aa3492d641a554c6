// Stand-in for the client's general extension methods (Garvanex.Infrastructure.Extensions).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garvanex.Infrastructure.Extensions
{
    public static class CommonExtensions
    {
        /// <summary>
        /// The attributes of type <typeparamref name="TAttribute"/> on the object's class; null for
        /// a null object.
        /// </summary>
        public static IEnumerable<TAttribute> GetClassAttributes<TAttribute>(this object obj, bool inherit)
            where TAttribute : Attribute
        {
            return obj?.GetType().GetCustomAttributes(typeof(TAttribute), inherit).Cast<TAttribute>();
        }

        /// <summary>
        /// Index of the first element that matches, or -1 when none does.
        /// </summary>
        public static int IndexOfFirst<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            int index = 0;
            foreach (var item in source)
            {
                if (predicate(item))
                    return index;
                index++;
            }
            return -1;
        }

        /// <summary>
        /// Applies <paramref name="getter"/> to the object, or gives the default for a null object.
        /// </summary>
        public static TResult Get<T, TResult>(this T obj, Func<T, TResult> getter)
        {
            return obj == null ? default(TResult) : getter(obj);
        }

        /// <summary>
        /// The value stored under the key, or the default when there is none (or the key is null).
        /// </summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return key != null && dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }
    }
}
