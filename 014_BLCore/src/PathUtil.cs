/*
 * String helpers for slash-separated paths: telling absolute from relative paths by their first
 * non-blank character, stripping bracketed cursors, and taking the last segment as a field name.
 */
using System;
using Pritatro.Common.LegacyCustomException;
using System.Text;
using BL.Core.Interface;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;

namespace BL.Core
{
	public static class PathUtil
	{
        public const string UnknownDocumentName = "Unknown";
        public const string RecordAliasField = "SetName";

        public static bool IsAbsPath(string path)
        {
            // Surrounding whitespace is trimmed first, so " /a" counts as absolute.
            path = path.Trim();
            if (path [0] == '/')
                return true;
            return false;
        }

        public static bool IsRelativePath(string path)
        {
            path = path.Trim();
            if (path [0] == '.')
                return true;
            return false;
        }

        /// <summary>
        /// Removes every bracketed cursor part from the path, e.g. a[12]/b returns a/b.
        /// Empty input returns an empty string.
        /// </summary>
        /// <param name="pathWithCursor"></param>
        /// <returns></returns>
        public static string RemovePathCursor(string pathWithCursor)
        {            
            if (string.IsNullOrEmpty(pathWithCursor))            
                return string.Empty;

            StringBuilder pathSB = new StringBuilder();
            // True from a '[' up to the next ']'; neither bracket is ever copied and brackets do
            // not nest, so "a[1[2]]b" gives "ab", and an unclosed "a[1" gives "a".
            bool keepSkip = false;

            for (int i = 0; i < pathWithCursor.Length; i++)
            {
                if (pathWithCursor[i] == '[')
                {
                    keepSkip = true;
                }
                else if (pathWithCursor[i] == ']')
                {
                    keepSkip = false;
                }
                else if (!keepSkip)
                    pathSB.Append(pathWithCursor[i]);
            }
            return pathSB.ToString();
        }

        //get the field name from path
        public static string GetFieldName(string path)
        {
            if (string.IsNullOrEmpty(path))
                return string.Empty;

            // Empty segments are dropped, so a trailing slash is ignored: "/doc/set/Field/" gives
            // "Field"; cursors are kept, so "a/b[2]" gives "b[2]".
            string[] fieldNamesInOrder = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            return fieldNamesInOrder[fieldNamesInOrder.Length - 1];
        }
    }
}
