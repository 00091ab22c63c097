using System.Collections.Generic;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// The encoder arguments of an output format: the main ones and the filter ones.
    /// </summary>
    public class OutputFormatArgs
    {
        public string MainArgs = "";
        public string FilterArgs = "";
    }

    /// <summary>
    /// The profile and its category that the output format dialog starts on.
    /// </summary>
    public class OutputFormatResult
    {
        public string selectedProfile = "";
        public string selectedProfileCategory = "";
    }

    public class SelectedCategoryProfile
    {
        public string Name = "";
        public string Label = "";
    }

    /// <summary>
    /// Orders the profiles of a category by their labels.
    /// </summary>
    public class SelectedCategoryComparer : IComparer<SelectedCategoryProfile>
    {
        public int Compare(SelectedCategoryProfile x, SelectedCategoryProfile y)
        {
            return string.Compare(x.Label, y.Label, System.StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
