/*
 * Enumerations for vertical line alignment, horizontal caption alignment and two license message
 * kinds.
 */
namespace ConvertImagesToVideo4dots
{
	#region Enums

	public enum LineVerticalAlign
	{
		Top,
		Middle,
		Bottom,
	}

	public enum CaptionHorizontalAlign
	{
		Left,
		Center,
		Right,
	}

    public enum DisplayMessageType1
    {
        License_Expired,
        License_N_Days_Remaining,
    }

	#endregion \ Enums
}
