namespace DALMELIO.Model.Common
{
    /// <summary>
    /// Keeps the text of the last error in one slot shared by the whole process. A later error
    /// overwrites it.
    /// </summary>
    public static class ErrorMsgCom
    {
        private static volatile string _errorStr;

        public static void SetErrorStr(string errorStr)
        {
            _errorStr = errorStr;
        }

        /// <summary>
        /// The text of the last error, or null when none has been set.
        /// </summary>
        public static string GetErrorStr()
        {
            return _errorStr;
        }
    }
}
