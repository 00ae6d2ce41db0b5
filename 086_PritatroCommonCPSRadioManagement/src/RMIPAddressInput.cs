/*
 * A masked input for dotted IP addresses. Whenever the value changes and is non-null, it rewrites
 * the text with leading zeros stripped from each section. A reused StringBuilder assembles the
 * result.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows;
using Infragistics.Controls.Editors;
using Infragistics.Controls.Editors.Primitives;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMIPAddressInput : XamMaskedInput
    {
        /// <summary>
        /// Capacity and maximum capacity are both 16, the length of "255.255.255.255." with its
        /// trailing dot. Appending past 16 characters throws ArgumentOutOfRangeException.
        /// </summary>
        private readonly StringBuilder _sb;

        static RMIPAddressInput()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RMIPAddressInput), new FrameworkPropertyMetadata(typeof(RMIPAddressInput)));
        }
        public RMIPAddressInput()
            : base()
        {
            this.ValueChanged += RMIPAddressInput_ValueChanged;
            _sb = new StringBuilder(16,16);
        }

        private void RMIPAddressInput_ValueChanged(object sender, EventArgs e)
        {
            XamMaskedInput ipInput = sender as XamMaskedInput;
            if (ipInput.Value != null)
            {
                _sb.Clear();
                string text = ipInput.Text;
                string strIp = text;
                //trim padding zero 
                if (!string.IsNullOrEmpty(text) && text.Contains("."))
                {
                    string[] strSects = text.Split('.');
                    if (strSects != null)
                    {
                        foreach (string strSect in strSects)
                        {

                            if (!string.IsNullOrEmpty(strSect))
                            {
                                int intValue = int.Parse(strSect, CultureInfo.InvariantCulture);
                                _sb.Append(intValue.ToString(CultureInfo.InvariantCulture));
                                _sb.Append(".");
                            }
                            else//for issue tracker 1049
                            {
                                _sb.Append(".");
                            }
                        }
                    }
                    string strTemp = _sb.ToString();
                    _sb.Clear();
                    int lastIndexPointOf = strTemp.LastIndexOf('.');
                    strIp = strTemp.Remove(lastIndexPointOf);
                }
                // Text without a dot is written back unchanged.
                ipInput.Text = strIp;
            }
        }
    }
}
