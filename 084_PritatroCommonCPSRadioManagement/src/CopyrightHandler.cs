using System;
using System.Linq;
using System.Text;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// The copyright header that archive files begin with (the archives written by newer versions;
    /// older ones have none, and they are read as they are). The sources don't show the header's
    /// bytes: this build writes its own notice, and reads back the files it writes.
    /// </summary>
    public static class CopyrightHandler
    {
        private static readonly byte[] Header = Encoding.ASCII.GetBytes("Copyright (c) Pritatro Solutions, Inc. All rights reserved.\0");

        public static byte[] AddCopyRightHeader(byte[] content)
        {
            return Header.Concat(content).ToArray();
        }

        public static byte[] RemoveCopyRightHeader(byte[] content)
        {
            if (content.Length < Header.Length || !content.Take(Header.Length).SequenceEqual(Header))
            {
                return content;
            }

            byte[] rest = new byte[content.Length - Header.Length];
            Array.Copy(content, Header.Length, rest, 0, rest.Length);
            return rest;
        }
    }
}
