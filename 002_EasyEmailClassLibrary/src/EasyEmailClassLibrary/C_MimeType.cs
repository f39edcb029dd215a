namespace EasyEmailClassLibrary
{
    /// <summary>
    /// MIME type of a file from its extension.
    /// </summary>
    public static class C_MimeType
    {
        /// <summary>
        /// For example "image/png" for "logo.png"; "application/octet-stream" for an unknown extension.
        /// </summary>
        public static string GetMIMEType(string fileName)
        {
            return System.Web.MimeMapping.GetMimeMapping(fileName);
        }
    }
}
