using System;

namespace CyvoTor
{
    /// <summary>An optional part of the program, enabled from the licence.</summary>
    public interface IFeature
    {
        void setup();
        bool isEnabled { get; }
        string getName { get; }
    }

    /// <summary>Holds the features and finds one by its type.</summary>
    public interface IFeatureHost
    {
        IFeature getFeature(Type type);
    }
}
