/*
 * A body request whose payload comes from the request body, with its format and content type set
 * to JSON.
 */
namespace App.Actions
{
    internal class JsonBodyRequest : BodyRequest
    {
        public JsonBodyRequest(string name, object value) : base(name, value, PayloadSource.RequestBody)
        {
            Format = PayloadFormat.Json;
            ContentType = "application/json";
        }
    }
}
