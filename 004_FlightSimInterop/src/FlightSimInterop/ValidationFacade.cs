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
        public static ValidationReport Create(object b)
        {
            object a = b;
            var f = new List<ValidationResult>();
            var g = new ValidationReport
            {
                IsValid = true,
                ValidationResults = new List<ValidationResult> { new ValidationResult("Data model is null") },

            };

            if (null != a)
            {
                PropertyInfo h = null;
                var i = a.GetType();
                var j = i.GetProperties().Length;

                List<ValidationAttribute> l = null;
                while (j > 0)
                {
                    j--;
                    h = i.GetProperties()[j];
                    {
                        var k = h.GetCustomAttributes(typeof(ValidationAttribute), false);
                        l = new List<ValidationAttribute>() { };
                        var m = k.Length;

                        while (m > 0)
                        {
                            m--;
                            l.Add(k[m] as ValidationAttribute);
                        }
                    }

                    foreach (var c in l)
                    {
                        var o = h.GetValue(a, null);
                        var p = c.IsValid(o);
                        if (false == p)
                        {
                            f.Add(new ValidationResult(c.FormatErrorMessage(h.Name), new List<string>() { h.Name }));
                            g.IsValid = false;
                        }
                    }
                }
                g.ValidationResults = ((false == g.IsValid) ? f : (IEnumerable<ValidationResult>)null);
                return g;
            }

            g.IsValid = false;
            return g;
        }
    }

    static class NumericExtensions {
        public static bool ApproximatelyEquals(this double b, double c) {
            var d = false;
            var e = c;
            var f = Math.Pow(b - e, 2);
            var g = Math.Sqrt(f);

            d = (g < 1 ? true : false);

            return d;
        }
    }
}
