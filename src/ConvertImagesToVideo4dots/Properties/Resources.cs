namespace ConvertImagesToVideo4dots.Properties {
    /// <summary>
    ///   A strongly-typed resource class for the strings of Resources.resx.
    /// </summary>
    internal class Resources {

        internal static string PHOTO {
            get {
                return global::Licensing.FlagResources.ResourceManager.GetString("PHOTO");
            }
        }
    }
}
