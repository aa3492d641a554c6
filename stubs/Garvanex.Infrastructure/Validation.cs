// Stand-in for the client's validation library (Garvanex.Infrastructure.Validation).
using System.Collections.Generic;
using System.Linq;

namespace Garvanex.Infrastructure.Validation
{
    public enum ValidationSeverity
    {
        Error,
        Warning
    }

    public interface IValidator
    {
        ValidationResult Validate(object instance);
    }

    /// <summary>
    /// One failed rule: the property it is attached to, its message and its severity.
    /// </summary>
    public class ValidationError
    {
        public ValidationError(string propertyName, string message, ValidationSeverity severity)
        {
            PropertyName = propertyName;
            Message = message;
            Severity = severity;
        }

        public string PropertyName { get; }
        public string Message { get; }
        public ValidationSeverity Severity { get; }
    }

    /// <summary>
    /// Every failed rule is listed, but only a failed rule of severity Error makes the result
    /// invalid; warnings report their message and leave it valid.
    /// </summary>
    public class ValidationResult
    {
        public ValidationResult(IEnumerable<ValidationError> errors)
        {
            ValidationErrors = errors.ToList();
        }

        public IList<ValidationError> ValidationErrors { get; }

        public bool IsValid => ValidationErrors.All(x => x.Severity != ValidationSeverity.Error);
    }
}

namespace Garvanex.Infrastructure.Validation.Generic
{
    using System;
    using System.Linq.Expressions;

    /// <summary>
    /// Rules over an instance of T. A rule's predicate runs before its message, for the same
    /// instance, so a message may read what the predicate found.
    /// </summary>
    public class Validator<T> : IValidator
    {
        private readonly List<Rule> _rules = new List<Rule>();

        public Validator<T> AddRule<TProperty>(Expression<Func<T, TProperty>> property, Func<T, bool> isValid, Func<T, string> message, ValidationSeverity severity)
        {
            var name = property.Body is MemberExpression member ? member.Member.Name : null;
            _rules.Add(new Rule { PropertyName = name, IsValid = isValid, Message = message, Severity = severity });
            return this;
        }

        public ValidationResult Validate(object instance)
        {
            var item = (T)instance;
            var errors = new List<ValidationError>();
            foreach (var rule in _rules)
            {
                if (!rule.IsValid(item))
                    errors.Add(new ValidationError(rule.PropertyName, rule.Message(item), rule.Severity));
            }
            return new ValidationResult(errors);
        }

        private class Rule
        {
            public string PropertyName;
            public Func<T, bool> IsValid;
            public Func<T, string> Message;
            public ValidationSeverity Severity;
        }
    }
}
