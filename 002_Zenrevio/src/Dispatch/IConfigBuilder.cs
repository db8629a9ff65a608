/*
 * A fluent builder that is itself IMergeable. Each With method returns an IMergeable, GetValue
 * returns IMergeableText with or without a default value, and Build is overloaded for two or three
 * strings.
 */
using System.Runtime.Serialization.Json;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;

namespace Dispatch
{
	internal interface IConfigBuilder : IMergeable
	{
		IMergeable WithSection(string section);
		IMergeable WithKey(string key);
		IMergeable WithValue(string value);
		IMergeable WithPrefix(string prefix);
		IMergeable WithSuffix(string suffix);
		IMergeable WithPair(string first, string second, string third);
		IMergeable WithQuad(string first, string second, string third, string fourth);
		IMergeable WithName(string name, string value);
		IMergeableText GetValue(string key);
		IMergeableText GetValue(string key, string defaultValue);
		IMergeable Build(string first, string second);
		IMergeable Build(string first, string second, string third);
	}
}
