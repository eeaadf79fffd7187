namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using System;
    using System.Linq.Expressions;
    using System.Reflection;

    /// <summary>
    /// Sets a string property of <typeparamref name="T"/> from a field value.
    /// </summary>
    internal sealed class StringFieldParser<T> {

        private readonly PropertyInfo property;

        public StringFieldParser(Expression<Func<T, string>> propertyGetter) {

            // The body must be a direct property access such as x => x.Address. Any other
            // expression throws InvalidCastException here.
            property = (PropertyInfo)((MemberExpression)propertyGetter.Body).Member;
        }

        public void Parse(T item, string value) {

            property.SetValue(item, value);
        }
    }

}
