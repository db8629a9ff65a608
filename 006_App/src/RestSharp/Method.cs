/*
 * HTTP verbs numbered 0 to 8, so default(Method) is GET.
 */
namespace RestSharp {
    internal enum Method : int {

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
