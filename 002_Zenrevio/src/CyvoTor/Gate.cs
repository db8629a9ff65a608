namespace CyvoTor
{
    /// <summary>A logic element whose state (0 off, else on) other elements read.</summary>
    public abstract class Gate : Element
    {
        protected Gate() : base()
        {
        }

        public virtual int getState()
        {
            return 0;
        }

        public override bool isActive()
        {
            return getState() != 0 && !failed;
        }
    }

    /// <summary>An electrical source or bus whose voltage and current the meters show.</summary>
    public interface IElectricElement
    {
        double voltage();
        double ampere();
    }
}
