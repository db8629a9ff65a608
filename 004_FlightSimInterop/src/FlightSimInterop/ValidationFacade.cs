/*
 * Runs DataAnnotations validation attributes against an object's public properties and packages
 * the outcome as a report that can describe itself. ReportFactory.Create reads each property's
 * ValidationAttribute instances by reflection, checks the property value against each one and
 * records failures. ValidationReport.Describe turns that report into a single string.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System;

namespace FlightSimInterop {

    class ValidationReport
    {
        bool isValid;
        IEnumerable<ValidationResult> validationResults;
        public bool IsValid { get => isValid; set => isValid = value; }
        public IEnumerable<ValidationResult> ValidationResults { get => validationResults; set => validationResults = value; }
        /// <summary>
        /// An invalid report yields its first result as "message - member, member". An invalid
        /// report with no results yields "Error". A valid report yields a number string built from
        /// the current UTC day of year and day of week.
        /// </summary>
        public string Describe() {
            string result = "Error";
            if (this.IsValid == false) {
                if (null != this.ValidationResults) {
                    var enumerator = this.ValidationResults.GetEnumerator();
                    if (enumerator.MoveNext()) {
                        result = string.Concat(enumerator.Current.ErrorMessage, " - ", string.Join(", ", enumerator.Current.MemberNames));
                        return result;
                    }
                }
            } else {
                result = ((((DateTime.UtcNow.DayOfYear * 1219 * 1201) + ((int)DateTime.UtcNow.DayOfWeek)) * 1213) - 4).ToString();
            }
            return result;
        }
    }


    class ReportFactory
    {
        public static ValidationReport Create(object model)
        {
            object instance = model;
            var errors = new List<ValidationResult>();
            // The default result is used only when the model is null; a null model's Describe
            // gives "Data model is null - " because that result has no member names.
            var report = new ValidationReport
            {
                IsValid = true,
                ValidationResults = new List<ValidationResult> { new ValidationResult("Data model is null") },

            };

            if (null != instance)
            {
                PropertyInfo property = null;
                var type = instance.GetType();
                // Properties are walked from the last index down to zero, and only public ones are
                // returned by GetProperties().
                var index = type.GetProperties().Length;

                List<ValidationAttribute> attributes = null;
                while (index > 0)
                {
                    index--;
                    property = type.GetProperties()[index];
                    {
                        // Passing false reads only attributes declared on the property itself, not
                        // inherited ones; each is copied into the list in reverse order.
                        var customAttributes = property.GetCustomAttributes(typeof(ValidationAttribute), false);
                        attributes = new List<ValidationAttribute>() { };
                        var remaining = customAttributes.Length;

                        while (remaining > 0)
                        {
                            remaining--;
                            attributes.Add(customAttributes[remaining] as ValidationAttribute);
                        }
                    }

                    foreach (var attribute in attributes)
                    {
                        // The property value is read again for every attribute, so a getter with
                        // side effects runs once per attribute.
                        var value = property.GetValue(instance, null);
                        var valid = attribute.IsValid(value);
                        if (false == valid)
                        {
                            errors.Add(new ValidationResult(attribute.FormatErrorMessage(property.Name), new List<string>() { property.Name }));
                            report.IsValid = false;
                        }
                    }
                }
                // Results are kept only on failure; a valid report has ValidationResults set to
                // null.
                report.ValidationResults = ((false == report.IsValid) ? errors : (IEnumerable<ValidationResult>)null);
                return report;
            }

            report.IsValid = false;
            return report;
        }
    }

    static class NumericExtensions {
        /// <summary>
        /// Takes the absolute difference as the square root of its square and counts values as
        /// equal when it is below 1. For example, 3.2 and 2.5 differ by 0.7 and match, while 3 and
        /// 4 differ by exactly 1 and do not.
        /// </summary>
        public static bool ApproximatelyEquals(this double value, double other) {
            var result = false;
            var compared = other;
            var squared = Math.Pow(value - compared, 2);
            var distance = Math.Sqrt(squared);

            result = (distance < 1 ? true : false);

            return result;
        }
    }
}
