namespace CyvoTor
{
    /// <summary>The static inverter: makes the standby AC from its DC input while that is powered and it has not failed.</summary>
    public class StaticInverter : Element
    {
        public StaticInverter(string name, Element input) : base(name)
        {
            connect(input);
        }
    }
}
