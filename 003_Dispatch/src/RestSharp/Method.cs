/*
 * HTTP verbs with explicit numbers; GET is 0, the default value.
 */
namespace RestSharp
{
    internal enum Method
    {
        GET = 0,
        POST = 1,
        PUT = 2,
        DELETE = 3,
        HEAD = 4,
        OPTIONS = 5,
        PATCH = 6,
        MERGE = 7,
        COPY = 8,
    }
}
