using System.Collections.Generic;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// The slides whose stay duration or transition differ from the video's own.
    /// </summary>
    public class SlideExceptionSlide
    {
        public List<SlideExceptionStayDuration> StayDurationExceptions = new List<SlideExceptionStayDuration>();
        public List<SlideExceptionImageTransition> ImageTransitionExceptions = new List<SlideExceptionImageTransition>();
    }

    public class SlideExceptionStayDuration
    {
        public int SlideNumber;
        public decimal StayDuration;
    }

    public class SlideExceptionImageTransition
    {
        public int SlideNumber;
        public int ImageTransition;
    }
}
