/*
 * Reflection and expression-tree helpers. Property names and display text come from the
 * _Cq4Ajk1mBpBHUTYGKzyDLxCV0Zp attribute when it is present, and method names are read from lambda
 * bodies. The public GetMethodName overloads for Func and Action check for null, then pass the
 * body to a private dispatcher. That dispatcher handles a direct call, or a single unary wrapper
 * around a call.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace FlightSimInterop
{
    internal static class MemberNameExtensions
    {
        public static string GetPropertyName(this MemberInfo member)
        {
            // With no matching attribute, DefaultIfEmpty substitutes one constructed from
            // member.Name, so First never meets an empty sequence; with several attributes, the
            // first one returned wins.
            return member
                .GetCustomAttributes(typeof(_Cq4Ajk1mBpBHUTYGKzyDLxCV0Zp), false)
                .Cast<_Cq4Ajk1mBpBHUTYGKzyDLxCV0Zp>()
                .DefaultIfEmpty(new _Cq4Ajk1mBpBHUTYGKzyDLxCV0Zp(member.Name))
                .Select(attribute => attribute.PropertyName)
                .First();
        }
        public static string GetPropertyValueText(this PropertyInfo property, object value)
        {
            _Cq4Ajk1mBpBHUTYGKzyDLxCV0Zp attribute = (_Cq4Ajk1mBpBHUTYGKzyDLxCV0Zp)property.GetCustomAttributes(typeof(_Cq4Ajk1mBpBHUTYGKzyDLxCV0Zp), false).FirstOrDefault();
            // Without the attribute or its RelatedTable, the value's own ToString is returned;
            // otherwise the text and the property type are passed to RelatedTable's method.
            return attribute == null || attribute.RelatedTable == null ? value.ToString() : attribute.RelatedTable._Sp0cmoYBa0ovhQsMVhmaDt2vAcB(value.ToString(), property.PropertyType);
        }
        public static object ResolveValue(object value)
        {
            // The settings are set to ignore null values (Json.NET NullValueHandling.Ignore)
            // before each call, and they stay that way afterwards.
            _jKoBze8rzrsMFe6X9OWKJscbnIK.SerializerSettings.NullValueHandling = NullValueHandling.Ignore;
            return _iJxdOXZIFdua1EPWdvPKbNb3eUW._hc6ZVQG3Cel3OKTW1wELdtH9rKl(value, _jKoBze8rzrsMFe6X9OWKJscbnIK.SerializerSettings);
        }
        public static string GetMethodName<T>(this T instance, Expression<Func<T, object>> expression)
        {
            // The instance only fixes T for type inference; its value is never read.
            return GetMethodName(expression);
        }
        /// <summary>
        /// Accepts a body that is a method call, or a conversion wrapping a method call, as produced
        /// when a method returning a value type is boxed to object.
        /// </summary>
        public static string GetMethodName<T>(Expression<Func<T, object>> expression)
        {
            if (expression == null)
            {
                throw new ArgumentException("The expression cannot be null.");
            }

            return GetMethodName(expression.Body);
        }
        public static string GetMethodName<T>(this T instance, Expression<Action<T>> expression)
        {
            // An Action lambda needs no boxing conversion, so a body such as c => c.Run() reaches
            // the MethodCallExpression branch directly.
            return GetMethodName(expression);
        }
        public static string GetMethodName<T>(Expression<Action<T>> expression)
        {
            if (expression == null)
            {
                throw new ArgumentException("The expression cannot be null.");
            }
            return GetMethodName(expression.Body);
        }
        /// <summary>
        /// Any body that is neither a method call nor a UnaryExpression becomes null here, so the
        /// next call throws NullReferenceException rather than ArgumentException.
        /// </summary>
        static string GetMethodName(Expression expression)
        {
            MethodCallExpression callExpression = expression as MethodCallExpression;
            if (callExpression != null)
            {
                // For c => c.Run(), the body is a MethodCallExpression and "Run" is returned.
                return callExpression.Method.Name;
            }
            UnaryExpression convertExpression = expression as UnaryExpression;
            return GetMethodName(convertExpression);
        }
        static string GetMethodName(UnaryExpression expression)
        {
            // For c => c.Count(), where Count returns an int boxed to object, the body is
            // Convert(call), so the operand's method name is returned.
            if ((expression.Operand as MethodCallExpression) == null)
            {
                throw new ArgumentException("There is no method call associated with this expression.");
            }

            MethodCallExpression methodExpression = (expression.Operand as MethodCallExpression);

            return methodExpression.Method.Name;
        }
    }
}
