namespace Licensing
{
    public static class StringDecoder
    {
        /// <summary>
        /// Hidden strings stay as they are given.
        /// </summary>
        public static string Decode(string s)
        {
            return s;
        }

        /// <summary>
        /// Returns the text in the chosen language; English as written when there is no translation.
        /// </summary>
        public static string Translate(string s)
        {
            return s;
        }
    }
}
