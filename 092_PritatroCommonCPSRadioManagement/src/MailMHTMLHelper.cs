/*
 * Packs an HTML string into the bytes of a MIME mail message, optionally embedding local images as
 * base64 data URIs first. GetMHTML wraps the HTML in a text/html alternate view with 7-bit
 * transfer encoding, attaches it to a MailMessage and serializes the message into a memory stream
 * through the Write extension. ConvertImagesToBase64 uses FetchImgsFromSource to find image
 * sources, reads each one as a file path and rewrites its src attribute.
 */
using System.Text.RegularExpressions;
using System.Net.Mail;
using Pritatro.Common.LogUtility;
using System.IO;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using System;
using System.Net.Mime;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class MailMHTMLHelper
    {
        public static byte[] GetMHTML(string htmlString, bool codeImagesAsBase64 = false)
        {
            byte[] data;
            if (codeImagesAsBase64)
            {
                htmlString = ConvertImagesToBase64(htmlString);
            }

            using (var htmlView = AlternateView.CreateAlternateViewFromString(htmlString, new System.Net.Mime.ContentType("text/html")))
            {
                htmlView.TransferEncoding = TransferEncoding.SevenBit;

                using (MailMessage mail = new MailMessage())
                {
                    mail.From = new MailAddress("a@a.com");
                    mail.AlternateViews.Add(htmlView);

                    using (var ms = new MemoryStream())
                    {
                        mail.Write(ms);

                        // Copies the whole serialized message into an array sized to the stream
                        // length, reading from position 0 after the write.
                        data = new byte[ms.Length];
                        int numBytesToRead = (int)ms.Length;
                        int numBytesRead = 0;
                        ms.Position = 0;
                        while (numBytesToRead > 0)
                        {
                            // Read may return anything from 0 to numBytesToRead.
                            int n = ms.Read(data, numBytesRead, (int)ms.Length - numBytesRead);

                            numBytesRead += n;
                            numBytesToRead -= n;
                        }
                    }
                }
            }

            return data;
        }

        public static string ConvertImagesToBase64(string htmlContent)
        {
            List<string> imgList = FetchImgsFromSource(htmlContent);
            foreach (var item in imgList)
            {
                try
                {
                    string base64String = Convert.ToBase64String(File.ReadAllBytes(item));
                    // For "images/logo.png" this gives src="data:image/png;base64,..." holding the
                    // file bytes; the pattern matches that exact quoted src, so every tag using
                    // the same path is rewritten in one pass.
                    string replaceContent = "src=\"data:image/" + Path.GetExtension(item).Replace(".", string.Empty) + ";base64," + base64String + "\"";
                    var rePattern = "src[\\s]*=[\\s]*[\"]" + Regex.Escape(item) + "[\"].*?";
                    htmlContent = Regex.Replace(htmlContent, rePattern, replaceContent);
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error(ex, "Report Replace Image Error", "Error happened while replacing image " + item);
                }
            }
            return htmlContent;
        }

        public static List<string> FetchImgsFromSource(string htmlContent)
        {
            List<string> imgList = new List<string>();
            // Captures only double-quoted src values of img tags, ignoring case and spanning line
            // breaks; a source used by several tags is listed once per tag.
            string reImg = "<img[^>]+src[\\s]*=[\\s]*\"([^\">]+)\"[^>]*>";
            MatchCollection mc = Regex.Matches(htmlContent, reImg, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            foreach (Match m in mc)
            {
                string src = m.Groups[1].Value;
                imgList.Add(src);
            }
            return imgList;
        }
    }
}
