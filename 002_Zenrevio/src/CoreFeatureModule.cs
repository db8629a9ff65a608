/*
 * Abstract base for feature modules: subclasses must implement Initialize, may override Start,
 * report the Enabled flag through IsEnabled, and share one static Instance slot that this class
 * never assigns itself.
 */
using System.Windows.Forms;
using System.Net.Sockets;
using AlteLin;

public abstract class CoreFeatureModule : IFeatureModule {
    protected bool Enabled = false;
    /// <summary>
    /// Static, so every subclass reads and writes this same single slot.
    /// </summary>
    private static CoreFeatureModule instance;

    public static CoreFeatureModule Instance {
        get
        {
            return instance;
        }

        set
        {
            instance = value;
        }
    }

    public abstract void Initialize(IFeatureChecker featureCheck);

    public virtual void Start() { }

    public virtual bool IsEnabled() { return Enabled; }

    public virtual string Name
    {
        get
        {
            return Module1.bfy<string>(3193436855u);
        }
    }
}
