using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Annotations
{
  internal interface IIdentity
  {
    string Name { get; }
    bool IsEnabled { get; }
    string Description { get; }
  }

  internal interface IStructFactory<out T0, T1> where T1 : struct, ISequence<T0>
  {
    T1 CreateValue();
  }

  internal interface IPathBuilder : IPathResolver
  {
    IPathResolver Append(string value);
    IPathResolver AppendDirectory(string directory);
    IPathResolver AppendFile(string fileName);
    IPathResolver Prepend(string value);
    IPathResolver Combine(string value);
    IPathResolver Replace(string path, string oldValue, string newValue);
    IPathResolver ReplaceRange(string path, string start, string end, string value);
    IPathResolver Rename(string oldName, string newName);
    IPathResult Find(string name);
    IPathResult FindIn(string path, string name);
    IPathResolver Remove(string path, string name);
    IPathResolver RemoveAt(string path, string name, string value);
  }

  internal interface IReadyCheck
  {
    bool IsReady();
  }

  internal interface IAuthenticator
  {
    void Authenticate(SimClient client, IHttpTransfer request);
  }

  internal interface IEntityNameProvider
  {
    string GetEntityName(BeldaLor.GlobalEntityId entityId);
  }

  internal interface ILogSink
  {
    void WriteLog(TraceLevel level, string message, Exception exception);
  }

  [GeneratedCode("simple-json", "1.0.0")]
  internal interface IJsonConverter
  {
    bool TryDeserialize(object input, out object output);
    object Deserialize(object value, Type type);
  }

  internal delegate void StreamingCallback(object o, StreamingContext context);

  internal delegate void SetMemberHandler(object o, string key, object value);

  internal delegate void ArmedFailureHandler(ArmedFailureInfo armedFailure);
}
