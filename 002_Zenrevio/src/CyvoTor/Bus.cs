namespace CyvoTor
{
    /// <summary>
    /// An electrical bus of the systems network: powered while one of its sources supplies it
    /// (Element.isActive); DCVolts is the voltage a DC bus shows.
    /// </summary>
    public class Bus : Element
    {
        public int DCVolts;
    }
}
