/*
 * Abstract feature module that registers itself in the static Instance when constructed, so
 * Instance returns the most recently constructed subclass object.
 */
using System.Windows.Forms;
using System.Net.Sockets;

public abstract class StatefulFeatureModule : IFeatureModule {
    protected bool Enabled = false;

    public abstract void Initialize(IFeatureChecker featureCheck);

    protected StatefulFeatureModule(){
		// This runs before any subclass constructor body, so Instance can briefly point at a
		// partly built object.
		Instance = this;
	}

	private static StatefulFeatureModule instance;
    public static StatefulFeatureModule Instance {
        get
        {
            return instance;
        }

        set
        {
            instance = value;
        }
    }

    public virtual void Start() { }

    public virtual bool IsEnabled() { return Enabled; }

    public virtual string Name
    {
        get
        {
            return Module1.bfx<string>(3655894330u);
        }
    }
}
