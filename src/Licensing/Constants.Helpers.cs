/*
 * Formatting helpers on Constants that rewrite strings using text fetched from StringTable by
 * numeric key, plus a lookup that builds per-slide conversion options from the main form's
 * SlideExceptions list.
 */
using System;

namespace Licensing
{
    partial class Constants
    {
        private static String FormatPercentage(String text)
        {
            String result = "";
            Decimal value, divisor, fraction;

            // Empty input skips both branches and returns an empty result; the marker must sit
            // after position zero, so a marker at the very start takes the plain-prefix branch.
            if (text != String.Empty)
                if (text.IndexOf(StringTable.Get(15337)) > 0)
                {
                    text = text.Replace(StringTable.Get(15337), "");

                    // Separators are swapped before parsing with a fixed culture, so the number is
                    // read the same whatever the machine's locale.
                    value = Decimal.Parse(text.Replace(StringTable.Get(48172), StringTable.Get(54351)),
                        new System.Globalization.CultureInfo(StringTable.Get(46365)));

                    divisor = new Decimal(100);
                    // For example, a parsed value of 50 becomes 0.5, and its string gets the same
                    // separator swap before the prefix is added.
                    fraction = value / divisor;
                    result += StringTable.Get(56916)
                        + fraction.ToString().Replace(StringTable.Get(48172), StringTable.Get(54351));
                }
                else
                    result += StringTable.Get(56916)
                        + text;
            return result;
        }

        public static String NormalizeEntities(String text)
        {
            // The five replacements run in sequence, each on the previous output, so reordering
            // them can change the result.
            return text.Replace(StringTable.Get(46196),
                StringTable.Get(77141))
                .Replace(StringTable.Get(54348),
                StringTable.Get(77150))
                .Replace(StringTable.Get(48169),
                StringTable.Get(77157))
                .Replace(StringTable.Get(69851),
                StringTable.Get(77166))
                .Replace(StringTable.Get(70760),
                StringTable.Get(77175));
        }

        public ConversionOptions GetSlideOverride(int slideNumber)
        {
            // The return inside this loop means only the first SlideExceptions entry is read; an
            // empty list yields null.
            for (int i = 0; i < ConvertImagesToVideo4dots.frmMain.Instance.SlideExceptions.Count; i++)
            {
                var options = new ConversionOptions();

                // If several exceptions match the slide, the last match overwrites earlier ones.
                for (int j = 0; j < ConvertImagesToVideo4dots.frmMain.Instance.SlideExceptions[i].ImageTransitionExceptions.Count; j++)
                    if (ConvertImagesToVideo4dots.frmMain.Instance.SlideExceptions[i].ImageTransitionExceptions[j].SlideNumber == slideNumber)
                    {
                        options.HasTransition = true;
                        options.Transition = ConvertImagesToVideo4dots.frmMain.Instance.SlideExceptions[i].ImageTransitionExceptions[j].ImageTransition;
                    }
                for (int j = 0; j < ConvertImagesToVideo4dots.frmMain.Instance.SlideExceptions[i].StayDurationExceptions.Count; j++)
                    if (ConvertImagesToVideo4dots.frmMain.Instance.SlideExceptions[i].StayDurationExceptions[j].SlideNumber == slideNumber)
                    {
                        options.HasStayDuration = true;
                        options.StayDuration = ConvertImagesToVideo4dots.frmMain.Instance.SlideExceptions[i].StayDurationExceptions[j].StayDuration;
                    }

                return options;
            }

            return null;
        }

    }
}
