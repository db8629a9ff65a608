/*
 * Minimal abstract feature module: subclasses implement Initialize and may override Start, while
 * IsEnabled reports the protected Enabled flag, which is false until a subclass sets it.
 */
using System.Windows.Forms;
using System.Net.Sockets;

public abstract class SimpleFeatureModule : IFeatureModule {
    protected bool Enabled = false;

    public abstract void Initialize(IFeatureChecker featureCheck);

    public virtual void Start() {}

    public virtual bool IsEnabled() { return Enabled; }

    public virtual string Name
    {
        get
        {
            return Module1.bfy<string>(893247955u);
        }
    }
}
