/*
 * Serializes a MailMessage into a memory stream by reflection instead of sending it.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Reflection;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class MailMessageExtension
    {
        /// <summary>
        /// Builds the framework's internal MailWriter over the stream and invokes MailMessage's
        /// non-public Send method with it, so both must exist with these signatures in the loaded
        /// System.Net.Mail assembly.
        /// </summary>
        public static void Write(this MailMessage message, MemoryStream ms)
        {
            //get MailWriter Type.
            var _mailWriterType = typeof(MailMessage).Assembly.GetType("System.Net.Mail.MailWriter");

            //get BindingFlags.
            var _privateFlags = BindingFlags.Instance | BindingFlags.NonPublic;

            //get instance message send.
            var _send = typeof(MailMessage).GetMethod("Send", _privateFlags);

            //initialize the MailWriter Instance
            object _mailWriter = _mailWriterType.GetConstructor(_privateFlags, null, new[] { typeof(Stream) }, null).Invoke(new object[] { ms });

            //send method agument
            _send.Invoke(message, _privateFlags, null, new[] { _mailWriter, false, true }, null);
        }
    }
}
