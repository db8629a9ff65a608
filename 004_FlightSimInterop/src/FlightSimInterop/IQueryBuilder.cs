/*
 * Fluent query-building contract: each clause method returns IChainable so calls can be chained,
 * and the builder is itself IChainable, while Find moves to an IChainableHandler.
 */
namespace FlightSimInterop
{
    internal interface IQueryBuilder : IChainable
    {
        IChainable Select(string columns);
        IChainable From(string table);
        IChainable Where(string condition);
        IChainable OrderBy(string column);
        IChainable GroupBy(string column);


        /// <summary>
        /// Join, Union and Having take plain strings, so callers must supply the clause text
        /// themselves.
        /// </summary>
        IChainable Join(string table, string condition, string options);
        IChainable Union(string name, string source, string condition, string options);
        IChainable Having(string name, string raw);

        IChainableHandler Find(string rootElement);
        IChainableHandler Find(string rootElement, string propertyNameNamespace);

        IChainable Set(string key, string value);
        IChainable Set(string key, string value, string projectionString);
    }
}
