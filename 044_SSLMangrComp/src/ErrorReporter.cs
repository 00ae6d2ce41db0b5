/*
 * Keeps one shared error report made of a category and an ID, reset to Ok and Default at
 * construction and by ResetErrorReport. Each setter changes one half. SendReportOnError registers
 * a callback and fires it only while the ID differs from Default.
 */
using System;

namespace SSLMangrComp
{
    public sealed class ErrorReporter
    {
        public static ErrorReporter Instance
        {
            get
            {
                return ERInstance;
            }
        }
        private static readonly ErrorReporter ERInstance = new ErrorReporter();

        private ErrorReport m_ErrorReport;
        private ReportOnError_CallBack ERcb = null; 

        private ErrorReporter()
        {
            ResetErrorReport();

        }

        public void SetErrorReportCategory(ErrorCategory ec)
        {
            m_ErrorReport.ErrCat = (uint)ec;
        }

        public void SetErrorReportId(ErrorID ei)
        {
            m_ErrorReport.ErrorID = (uint)ei;
        }

        public void ResetErrorReport()
        {
            m_ErrorReport.ErrCat = (uint)ErrorCategory.Ok;
            m_ErrorReport.ErrorID = (uint)ErrorID.Default;
        }

        public UInt32 ReportCategory
        {
            get
            {
                return m_ErrorReport.ErrCat;
            }
        }

        public UInt32 ReportId
        {
            get
            {
                return m_ErrorReport.ErrorID;
            }
        }
        
        /// <summary>
        /// A null callback keeps the one registered earlier, and a non-null one replaces it, so
        /// only one listener is held at a time.
        /// </summary>
        public void SendReportOnError(ReportOnError_CallBack Rcb)
        {
            if (Rcb != null)
            {
                 ERcb = Rcb;
            }
            if (m_ErrorReport.ErrorID != (uint)ErrorID.Default)
            {
                CallErrorRepCallback(ref m_ErrorReport);
            }
        }

        /// <summary>
        /// The report goes by ref, so the callback can change the stored report in place. With no
        /// callback registered, nothing happens.
        /// </summary>
        public void CallErrorRepCallback(ref ErrorReport ErrorRep)
        {
            if (ERcb != null)
            {
                ERcb(ref ErrorRep);
            }
        }
    }

    
}
