/*
 * Declares attributes carrying a text, a name or nothing. Their
 * Conditional("JETBRAINS_ANNOTATIONS") means usages stay in compiled metadata only when that
 * symbol is defined.
 */
using System;

namespace AlteLin {
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Delegate)]
    [System.Diagnostics.Conditional("JETBRAINS_ANNOTATIONS")]
    internal sealed class TextAttribute : Attribute
    {
        private readonly string text;

        public TextAttribute([NotNullAttribute] string text) {
            this.text = text;
        }

        [NotNullAttribute]
        public string Text {
            get {
                return text;
            }
        }
    }

    /// <summary>
    /// AllowMultiple lets one parameter, field or property carry several names.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    [System.Diagnostics.Conditional("JETBRAINS_ANNOTATIONS")]
    internal sealed class NamedAttribute : Attribute
    {
        private readonly string name;

        public NamedAttribute([NotNullAttribute] string name) {
            this.name = name;
        }

        [NotNullAttribute]
        public string Name {
            get {
                return name;
            }
        }
    }

    /// <summary>
    /// Has no data, so its presence on a parameter is the whole meaning.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    [System.Diagnostics.Conditional("JETBRAINS_ANNOTATIONS")]
    internal sealed class ParameterMarkerAttribute : Attribute
    {
        public ParameterMarkerAttribute() {
        }
    }
}
