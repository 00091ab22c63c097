namespace Licensing
{
    /// <summary>
    /// The defaults are disabled, not verbose, Index -1 and Amount zero.
    /// </summary>
    internal class ConversionOptions
    {
        public bool IsEnabled = false;
        public int Index = -1;
        public bool IsVerbose = false;
        public decimal Amount = new decimal(0);

        public ConversionOptions()
        {
        }
    }
}
