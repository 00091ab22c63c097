namespace Licensing {
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal partial class Constants {
        
        public List<string> Names = new List<string>();
        
        public List<string> Tags = new List<string>();
        
        public List<decimal> Amounts = new List<decimal>();
        
        /// <summary>
        /// Starts at zero; stored on its own, not summed from Amounts.
        /// </summary>
        public decimal Total = 0m;
    }  
}
