/*
 * Wraps a named value as a request-body parameter whose value is marked as JSON with the
 * application/json content type.
 */
namespace App.Naming
{
    internal class JsonBodyParameter : RequestParameter
    {
        public JsonBodyParameter(string name, object value)
            : base(name, value, ParameterKind.RequestBody)
        {
            Format = PayloadFormat.Json;
            ContentType = "application/json";
        }
    }
}
