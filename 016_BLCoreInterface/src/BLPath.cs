/*
 * Tokens used in node path strings. SpliterAttriFlag is Spliter followed by AttriFlag ("/@"),
 * PathIdxFlagAll is PathIdxFlag between CursorLeft and CursorRight ("[%d]"), and RelPathStart and
 * CurrentNode are both a dot.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Core.Interface
{
    public static class BLPath
    {
        public const char AttriFlag = '@';
        public const string ParentNode = "..";
        public const char CursorLeft = '[';
        public const char CursorRight = ']';
        public const string CurrentNode = ".";

        public const string PathIdxFlag = "%d";
        public const string PathIdxFlagAll = "[%d]";
        public const string IndexRangeFlag = "-";

        public const char RelPathStart = '.';
        public const char Spliter = '/';
        public const string SpliterAttriFlag = "/@";
    }
}
