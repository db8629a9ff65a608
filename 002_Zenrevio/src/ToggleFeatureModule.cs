/*
 * Abstract feature module with the usual Initialize, Start and IsEnabled members plus a static
 * Instance shared by all subclasses, which stays null until outside code assigns it.
 */
using System.Windows.Forms;
using System.Net.Sockets;

public abstract class ToggleFeatureModule : IFeatureModule {
    protected bool Enabled = false;
    private static ToggleFeatureModule instance;

    public static ToggleFeatureModule Instance {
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
            return Module1.bfz<string>(1655009155u);
        }
    }
}
