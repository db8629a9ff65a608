/*
 * Internal predicate telling whether a given scope name matches.
 */
namespace DryIoc
{

  internal interface IScopeName
    {
        bool Match(object scopeName);
    }
}
