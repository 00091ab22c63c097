namespace Licensing
{
    /// <summary>
    /// Looks up the strings the code keeps hidden by id. Their table is not part of this source,
    /// so every id gives a stable token of its own instead of the hidden text.
    /// </summary>
    public static class StringTable
    {
        public static string Get(int id)
        {
            return "s" + id;
        }
    }
}
