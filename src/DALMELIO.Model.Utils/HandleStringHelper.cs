using System.Text.RegularExpressions;

namespace DALMELIO.Model.Utils
{
    /// <summary>
    /// String helpers for object names.
    /// </summary>
    public static class HandleStringHelper
    {
        private static readonly Regex BizCameraName = new Regex(@"^([^(]+)\((.+)\)$");

        /// <summary>
        /// True when objName has the form decoderId(camName), for example "1001(Gate)"; both parts
        /// are then handed out. Otherwise false, and both refs stay as they were.
        /// </summary>
        public static bool IsBizCamera(string objName, ref string camName, ref string decoderId)
        {
            Match match = BizCameraName.Match(objName ?? string.Empty);
            if (!match.Success)
            {
                return false;
            }
            decoderId = match.Groups[1].Value;
            camName = match.Groups[2].Value;
            return true;
        }
    }
}
