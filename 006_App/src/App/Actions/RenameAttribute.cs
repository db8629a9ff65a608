using System;
using System.Globalization;

namespace App.Actions
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, Inherited = false)]
    internal sealed class RenameAttribute : Attribute
    {

        private string nameOverride;
        private bool skipInherited;
        private bool ignoreCase;
        private CultureInfo culture;
        private CaseStyle caseStyle;
        private int maxLength;

        /// <summary>
        /// Defaults keep names unchanged, put no limit on length and make casing independent of the
        /// machine culture.
        /// </summary>
        public RenameAttribute()
        {
            this.CaseStyle = CaseStyle.AsIs;
            this.MaxLength = int.MaxValue;

            this.Culture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// The name to use instead of the given one when it is set.
        /// </summary>
        public string NameOverride
        {
            get => this.nameOverride;
            set => this.nameOverride = value;
        }

        public bool SkipInherited
        {
            get => this.skipInherited;
            set => this.skipInherited = value;
        }

        public bool IgnoreCase
        {
            get => this.ignoreCase;
            set => this.ignoreCase = value;
        }

        /// <summary>
        /// The culture used when changing the casing of a name.
        /// CultureInfo.InvariantCulture is the default
        /// </summary>
        public CultureInfo Culture
        {
            get => this.culture;
            set => this.culture = value;
        }

        /// <summary>
        /// The casing applied to the name.
        /// 
        /// By default AsIs will be used which keeps the name as defined
        /// </summary>
        public CaseStyle CaseStyle
        {
            get => this.caseStyle;
            set => this.caseStyle = value;
        }

        /// <summary>
        /// By Default Int32.MaxValue
        /// </summary>
        public int MaxLength
        {
            get => this.maxLength;
            set => this.maxLength = value;
        }

        /// <summary>
        /// Only NameOverride, CaseStyle and Culture affect the result; MaxLength, IgnoreCase and
        /// SkipInherited are not read here and are left to the code that reads the attribute.
        /// </summary>
        public string TransformName(string name)
        {
            // An override replaces the given name, but the chosen case style is still applied to
            // it, so NameOverride "user_id" with CamelCase still goes through ToCamelCase.
            var value = NameOverride ?? name;

            switch (this.CaseStyle)
            {
                case CaseStyle.CamelCase:
                    return NameCasing.ToCamelCase(value, this.Culture);

                case CaseStyle.PascalCase:
                    return NameCasing.ToPascalCase(value, this.Culture);

                // ToLower uses the Culture property, so the result does not depend on the
                // machine culture.
                case CaseStyle.LowerCase:
                    return value.ToLower(this.Culture);
                
                // AsIs, and any value not listed, returns the name unchanged.
                default:
                    return value;
            }
        }

    }
}
