/*
 * Keeps one process-wide error report, a category plus an error code, and an optional callback to
 * pass it to. Connection managers reset it before each attempt and read its category and id after
 * failures. SendReportOnError stores a callback and fires it only when the stored code is nonzero.
 */
using SSLManagerError;

namespace SSLMangrComp
{
	#region class ErrorReporter

	public sealed class ErrorReporter
	{
		/// <summary>
		/// Created eagerly by a static initializer, so every caller of Instance shares this single
		/// object.
		/// </summary>
		private static readonly ErrorReporter ERInstance = new ErrorReporter();
		private ErrorReport m_ErrorReport;


		private ReportOnError_CallBack ERcb;

		private ErrorReporter()
		{
			ResetErrorReport();
		}

		public static ErrorReporter Instance
		{
			get { return ERInstance; }
		}

		public void SetErrorReportCategory(ErrorCategory ec)
		{
			m_ErrorReport.ErrCat = (uint)ec;
		}

		public void ResetErrorReport()
		{
			m_ErrorReport.ErrCat = 0;
			m_ErrorReport.ErrorID = 0;
		}

		public uint ReportCategory
		{
			get
			{
				return m_ErrorReport.ErrCat;
			}
		}
		public SSLManagerErrorCode ReportId
		{
			get
			{
				return m_ErrorReport.ErrorID;
			}
		}

		public void SendReportOnError(ReportOnError_CallBack Rcb)
		{
			// Passing null keeps the previously stored callback rather than clearing it.
			if (Rcb != null)
				ERcb = Rcb;

			// A zero error code means no error, so the callback is not called.
			if (m_ErrorReport.ErrorID != 0)
				CallErrorRepCallback(ref m_ErrorReport);
		}

		public void CallErrorRepCallback(ref ErrorReport ErrorRep)
		{
			// Let the library's listener know that we got a new Error report.
			if (ERcb != null)
				ERcb(ref ErrorRep);

		}
	}

	#endregion
}
