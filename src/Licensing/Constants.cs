namespace Licensing {
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal partial class Constants {
        
        public List<string> SegmentFiles = new List<string>();
        
        public List<string> TempFiles = new List<string>();
        
        public List<decimal> SlideStartTimes = new List<decimal>();
        
        /// <summary>
        /// Starts at zero; stored on its own, not summed from SlideStartTimes.
        /// </summary>
        public decimal Total = 0m;
    }  
}
