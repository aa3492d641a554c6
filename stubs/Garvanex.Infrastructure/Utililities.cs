// Stand-in for the client's utility library (Garvanex.Infrastructure.Utililities and .CollectionHelpers).
using System;
using System.Linq.Expressions;
using System.Reflection;
using Garvanex.Infrastructure.Tools.Formatters;

namespace Garvanex.Infrastructure.Utililities
{
    /// <summary>
    /// A value with the text shown for it in a choice list.
    /// </summary>
    public interface ILookupEntry
    {
        object Value { get; }
        string Text { get; }
    }

    /// <summary>
    /// Reads and writes one named property of an object whose type is known only at run time.
    /// </summary>
    public interface IPropertyWrapper
    {
        string Name { get; }
        object Get(object instance);
        void Set(object instance, object value);
    }

    /// <summary>
    /// Wraps the property that the lambda names, e.g. x => x.ParentId.
    /// </summary>
    public class PropertyWrapper<T, TProperty> : IPropertyWrapper
    {
        private readonly PropertyInfo _property;

        public PropertyWrapper(Expression<Func<T, TProperty>> propertyLambda)
        {
            _property = (PropertyInfo)((MemberExpression)propertyLambda.Body).Member;
        }

        public string Name => _property.Name;

        public object Get(object instance) => _property.GetValue(instance);

        public void Set(object instance, object value) => _property.SetValue(instance, value);
    }

    /// <summary>
    /// Reads through the lambda and writes through the given setter.
    /// </summary>
    public class PropertyWrapper2<TObject, TProperty> : IPropertyWrapper
    {
        private readonly Func<TObject, TProperty> _getter;
        private readonly Action<TObject, TProperty> _setter;

        public PropertyWrapper2(Expression<Func<TObject, TProperty>> propertyLambda, Action<TObject, TProperty> setter)
        {
            Name = propertyLambda.Body is MemberExpression member ? member.Member.Name : propertyLambda.ToString();
            _getter = propertyLambda.Compile();
            _setter = setter;
        }

        public string Name { get; }

        public object Get(object instance) => _getter((TObject)instance);

        public void Set(object instance, object value) => _setter((TObject)instance, (TProperty)value);
    }

    public static class FormatExtensions
    {
        /// <summary>
        /// The text the formatter gives for the value.
        /// </summary>
        public static string FormatWith<T>(this T value, IValueFormatter formatter, IFormatProvider formatProvider = null)
        {
            return formatter.Format(value, formatProvider);
        }
    }
}

namespace Garvanex.Infrastructure.Utililities.CollectionHelpers
{
    /// <summary>
    /// Gives the candidate to try after the item is found taken; index is the attempt number.
    /// </summary>
    public interface IUniquenessStrategy<T>
    {
        T GetNextItem(T item, int index);
    }
}
