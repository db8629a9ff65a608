#pragma warning disable CS1591

namespace FlightSimInterop
{
    /// <summary>
    /// Values are explicit and deliberately out of source order; AsIs is 0 and so is the default.
    /// </summary>
    internal enum NameCaseStyle
    {
        /// <summary>
        /// Converts property and field names to camel case e.g. FirstName > firstName; FIRSTNAME > firstname.
        /// </summary>
        CamelCase = 1,

        /// <summary>
        /// Converts property and field names to lower case e.g. FirstName > firstname; FIRSTNAME > firstname.
        /// </summary>
        LowerCase = 2,

        /// <summary>
        /// Do not change property and field name case e.g. FirstName > FirstName; firstName > firstName.
        /// </summary>
        AsIs = 0,

        /// <summary>
        /// Converts property and field names to pascal case e.g. firstName > FirstName.
        /// </summary>
        PascalCase = 3
    }
}
