namespace CyvoTor
{
    /// <summary>A named condition of the systems (an alert, a trigger): active while its test holds and it has not failed.</summary>
    public class Condition : Element
    {
        public delegate bool conditionDelegate();

        private readonly conditionDelegate condition;

        public Condition(string name, conditionDelegate condition) : base(name)
        {
            this.condition = condition;
        }

        public bool isACtive()
        {
            return !failed && condition != null && condition();
        }
    }
}
