/*
 * Holds one process-wide flag, RenMove, which the license check sets before exiting.
 */
namespace ConvertImagesToVideo4dots
{
    public class SettingsHelper
    {
        public SettingsHelper()
        {
        }

        public static bool RenMove = false;
    }
}
