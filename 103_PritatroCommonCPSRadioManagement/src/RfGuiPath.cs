/*
 * Path data for one field of a GUI tree. It holds the node type, the business-layer full path, the
 * split field path, a display path and several validity flags. None of its setters raise change
 * notifications. Copy takes most path members from another instance but leaves IsUIPathValid,
 * Parameter and IsExactFakePath as they were.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class RfGuiPath : ContextBase
    {
        private bool isSupportResetField;

        private bool isVaildGuiSetPath;

        public bool IsSupportResetField
        {
            get
            {
                return isSupportResetField;
            }
            set
            {
                if (value != isSupportResetField)
                {
                    isSupportResetField = value;
                }
            }
        }

        public bool IsVaildGuiSetPath
        {
            get
            {
                return isVaildGuiSetPath;
            }
            set
            {
                if (value != isVaildGuiSetPath)
                {
                    isVaildGuiSetPath = value;
                }
            }
        }

        public RfNodeType Type { get; set; }

        public string OriginalBLFullPath { get; set; }

        public string[] ArrayFieldPath { get; set; }

        public string Path { get; set; }

        public bool IsUIPathValid { get; set; }

        public object Parameter { get; set; }

        /// <summary>
        /// Starts true, unlike the other flags, which default to false.
        /// </summary>
        private bool isExactFakePath = true;
        public bool IsExactFakePath
        {
            get
            {
                return isExactFakePath;
            }
            set
            {
                if (value != isExactFakePath)
                {
                    isExactFakePath = value;
                }
            }
        }

        /// <summary>
        /// guiPath must be non-null. ArrayFieldPath is an array, so only the reference is copied:
        /// changing an element through one instance shows in the other.
        /// </summary>
        public void Copy(RfGuiPath guiPath)
        {
            this.IsSupportResetField = guiPath.IsSupportResetField;

            this.IsVaildGuiSetPath = guiPath.IsVaildGuiSetPath;

            this.ArrayFieldPath = guiPath.ArrayFieldPath;

            this.OriginalBLFullPath = guiPath.OriginalBLFullPath;

            this.Type = guiPath.Type;

            this.Path = guiPath.Path;
        }
    }
}
