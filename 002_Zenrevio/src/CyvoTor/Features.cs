using System;
using LogicNP.CryptoLicensing;

namespace CyvoTor
{
    /// <summary>Answers whether the licence holds a feature.</summary>
    public interface IFeatureCheck
    {
        bool hasFeature(LicenseFeatures feature);
    }

    /// <summary>An optional part of the program, enabled from the licence.</summary>
    public interface IFeature
    {
        void init(IFeatureCheck featureCheck);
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
