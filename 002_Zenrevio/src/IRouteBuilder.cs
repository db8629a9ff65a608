/// <summary>
/// A chainable builder contract: each Append and Combine method takes string parts and returns
/// IChainable, so calls can be strung together. The two Resolve overloads instead return an
/// IFileSource for a name, with or without a scope.
/// </summary>
interface IRouteBuilder : IChainable
{
    IChainable AppendPath(string path);

    IChainable AppendQuery(string query);

    IChainable AppendFragment(string fragment);

    IChainable AppendHost(string host);

    IChainable AppendSegment(string segment);

    IChainable AppendTriple(string first, string second, string third);

    IChainable AppendQuad(string first, string second, string third, string fourth);

    IChainable AppendPair(string first, string second);

    IFileSource Resolve(string name);
    IFileSource Resolve(string name, string scope);
    IChainable Combine(string first, string second);
    IChainable Combine(string first, string second, string third);
}
