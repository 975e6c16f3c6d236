using System.Resources;

namespace DALMELIO.Model.Common
{
    /// <summary>
    /// Reads the library's own string resources (Strings.resx beside this file).
    /// </summary>
    public static class ResourceCom
    {
        private static readonly ResourceManager _resources =
            new ResourceManager("DALMELIO.Model.Common.Strings", typeof(ResourceCom).Assembly);

        /// <summary>
        /// Returns the text stored under key. When nothing is stored, it returns the key itself if
        /// returnKeyIfMissing is true, and null otherwise.
        /// </summary>
        public static string GetString(string key, bool returnKeyIfMissing)
        {
            string value = _resources.GetString(key);
            if (value == null && returnKeyIfMissing)
            {
                return key;
            }
            return value;
        }
    }
}
