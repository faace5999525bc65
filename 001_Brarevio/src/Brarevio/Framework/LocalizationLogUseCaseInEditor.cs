/*
 * Holds a log path under Application.dataPath and a UTF-8 encoding, plus static helpers that turn
 * newlines into a marker string and back.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Brarevio.Framework
{
    public class LocalizationLogUseCaseInEditor
    {
        string logPath = Application.dataPath + "/LocalizationNotFoundKey.txt";
        Encoding encoding = Encoding.GetEncoding("utf-8");

        public List<string> LoadNotFoundKeys(IEnumerable<string> keys)
        {
            var notFoundKeys = new List<string>();

            return notFoundKeys;
        }

        public void SaveNotFoundKeys(IEnumerable<string> notFoundKeys)
        {
        }

        /// <summary>
        /// Only "\n" is replaced, so "\r\n" becomes "\r" plus the marker. For example, "a\nb"
        /// becomes "a&lt;NEWLINE&gt;b", and ReplaceFromNewlineMark turns it back into "a\nb". Text
        /// that already contains the marker also becomes newlines on the way back.
        /// </summary>
        public static string ReplaceToNewlineMark(string str, string replacer = "<NEWLINE>")
        {
            return str.Replace("\n", replacer);
        }

        public static string ReplaceFromNewlineMark(string str, string replacer = "<NEWLINE>")
        {
            return str.Replace(replacer, "\n");
        }
    }
}
