namespace Licensing
{
    /// <summary>
    /// The defaults are no transition, no stay duration, Transition -1 and StayDuration zero.
    /// </summary>
    internal class ConversionOptions
    {
        public bool HasTransition = false;
        public int Transition = -1;
        public bool HasStayDuration = false;
        public decimal StayDuration = new decimal(0);

        public ConversionOptions()
        {
        }
    }
}
