using System;

using WelmeBex.Utilities;
using System.Runtime.CompilerServices;

namespace WelmeBex.Shared.InAppPurchasing
{
	/// <summary>
	/// Base for a single product's download. Subclasses set CancelDownloadAction so that
	/// StopDownload can halt the transfer, and they report progress through
	/// HandleDownloadProgressUpdated.
	/// </summary>
	internal abstract class Download : IDownloadInfo
	{
		#region Fields

		protected Action CancelDownloadAction;
		private IStatusLog statusLog;
		string m_productIdentifier;
		protected IHandleDownloadUpdates DownloadUpdatesHandler;
		protected DownloadProgress Progress;
		string m_errorMessage;

		#endregion

		#region IDownloadInfo Members

		public long ContentLength => Progress == null ? 0 : Progress.ContentLength;

		public string ProductIdentifier
		{
			get { return this.m_productIdentifier; }
			set { this.m_productIdentifier = value; }
		}

		DownloadState m_downloadState;
		public DownloadState State { 
			get { 
				return m_downloadState; 
			}
			protected set {
				this.m_downloadState = value;
			}
		}

		public float DownloadPercentage
		{
			get { return this.Progress.Percentage; }
		}

		public bool SupportsPause
		{
			get;
			private set;
		}

		public string ErrorMessage
		{
			// Each assignment writes one line to the status log, so setting it twice logs twice.
			get { return this.m_errorMessage; }
			set
			{
				this.m_errorMessage = value;
				this.statusLog.Write("Error: " + this.m_productIdentifier + " " + m_errorMessage + " downloading.");
			}
		}

		public string FormattedDownloadStatusString
		{
			get;
			private set;
		}

		#endregion

		internal Download(IStatusLog statusLog, string productIdentifier, IHandleDownloadUpdates downloadUpdatesHandler)
		{
			this.statusLog = statusLog;
			this.DownloadUpdatesHandler = downloadUpdatesHandler;
			this.m_productIdentifier = productIdentifier;
			this.Progress = new DownloadProgress();
			this.SupportsPause = false;
		}

		#region Public Methods

		public void StopDownload()
		{
			this.SupportsPause = false;
			// The state is set to Canceled before the cancel action runs, so the action sees it
			// already canceled. If no action was set, only the state and SupportsPause change.
			this.State = DownloadState.Canceled;

			if (this.CancelDownloadAction != null)
			{
				this.CancelDownloadAction();
			}
		}

		#endregion

		#region Internal Methods

		internal void HandleDownloadProgressUpdated(string featureIdentifier, int percentage, long bytesReceived, long totalBytesToReceive)
		{
			if (this.Progress != null)
			{
				// The percentage only moves forward. A report that is equal or lower is dropped
				// along with its byte counts. For example, 40 followed by 35 keeps 40.
				if (percentage > this.Progress.Percentage)
				{
					this.Progress.Percentage = percentage;
					this.Progress.BytesReceived = bytesReceived;
					this.Progress.TotalBytesToReceive = totalBytesToReceive;
				}

				// The handler is notified after Progress is updated, so it reads this report.
				this.DownloadUpdatesHandler.OnDownloadUpdated(this);
			}
		}

		#endregion
	}

	#region IDownloadInfo Members

	/// <summary>
	/// Provides download progress information to the in app purchase viewer.
	/// </summary>
	internal partial class DownloadProgress
	{
		#region Fields

		int percentage;
		long bytesReceived;
		long totalBytesToReceive;

		#endregion

		#region Properties

		internal int Percentage
		{
			get { return this.percentage; }
			set { this.percentage = value; }
		}

		internal long BytesReceived
		{
			set { this.bytesReceived = value; this.FormattedBytesReceived = this.FormatBytes(value); }
		}

		internal long TotalBytesToReceive
		{
			set { this.totalBytesToReceive = value; this.FormattedTotalBytesToReceive = this.FormatBytes(value); }
		}

		internal string FormattedBytesReceived
		{
			get;
			private set;
		}

		internal string FormattedTotalBytesToReceive
		{
			get;
			private set;
		}

		#endregion

		internal DownloadProgress()
			: this(0, 0, 0)
		{
		}

		internal DownloadProgress(int percentage, long bytesReceived, long totalBytesToReceive)
		{
			this.percentage = percentage;
			this.bytesReceived = bytesReceived;
			this.totalBytesToReceive = totalBytesToReceive;
			// The formatted strings are computed here and again by the BytesReceived and
			// TotalBytesToReceive setters.
			this.FormattedBytesReceived = this.FormatBytes(bytesReceived);
			this.FormattedTotalBytesToReceive = this.FormatBytes(totalBytesToReceive);
		}
	}

	#endregion
}
