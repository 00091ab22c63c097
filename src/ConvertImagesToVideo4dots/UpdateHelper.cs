using System.Diagnostics;

namespace ConvertImagesToVideo4dots
{
    public static class UpdateHelper
    {
        /// <summary>
        /// Opens the program's web site, where its latest version is, in the manner of the other
        /// links. A silent check shows nothing, so it opens nothing either.
        /// </summary>
        public static void CheckVersion(bool silent)
        {
            if (!silent)
            {
                Process.Start(frmMain.ShareUrl);
            }
        }
    }
}
