/*
 * Checks a remote XML manifest for a build of the running product that applies to it, and if a
 * newer one exists, offers it, downloads its files and starts its setup program. CheckUpdate
 * fetches the manifest through ReadXmlFromUrl, which briefly hooks a completion handler that
 * parses the saved file into a DataSet. The first matching row is kept in _currentRow, and
 * AutoUpdate, DownloadFiles and RunSetup all read their fields from it afterwards. Every blocking
 * download goes through DownloadFile, which starts an asynchronous transfer and pumps the message
 * loop until the completion handler clears _downloadIsBusy. Events let the host pause its work,
 * resume it, learn that an update is pending, or close the application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using FenmeDor.Properties;

namespace FenmeDor
{
	/// <summary>
	/// A designer component. The container constructor registers it with a host container, while
	/// the other constructor supplies the owner window, product code and version that CheckUpdate
	/// matches against.
	/// </summary>
	public class C_UpdateProgram : Component
	{
		/// <summary>
		/// Values stored in UpdateStatus. CheckUpdate sets NotConnected when no manifest table was
		/// read and IsBusy while a download runs, and sets the other states by comparing the chosen
		/// row with the current version. AutoUpdate sets Interrupted after a failed download and
		/// Undefined when the user postpones.
		/// </summary>
		public enum UpdateStatEnum
		{
			Undefined,
			NotConnected,
			IsCurrentVersion,
			NeedUpdate,
			IsNewest,
			Interrupted,
			IsBusy
		}

		/// <summary>
		/// Chosen in AutoUpdate from tags inside the manifest row's Message field.
		/// </summary>
		public enum UpdateModeEnum
		{
			Standard,
			Recommended,
			Important,
			Security,
			Critical
		}

		private const int _connectiosCount = 8;

		/// <summary>
		/// Per-product folder under the user's temp directory. The manifest, every downloaded file
		/// and the setup program are all placed directly in it.
		/// </summary>
		private string _installPath = Path.GetTempPath() + "EvraLia\\Download\\Update\\" + Application.ProductName;

		/// <summary>
		/// The manifest is saved under this name in _installPath and then parsed from disk by
		/// C_UpdateProgram_OnDownloadCompletedXml.
		/// </summary>
		private string _xmlFileName = "Update.Xml";

		/// <summary>
		/// CheckUpdate tries this manifest first, and uses _updateXmlUrlNew only when this one
		/// yields no table.
		/// </summary>
		private string _updateXmlUrl = "http://www.evralia.example/update.xml";

		private string _updateXmlUrlNew = "http://www.evralia.example/update/update.xml";

		/// <summary>
		/// Overwritten by the three-argument constructor. CheckUpdate falls back to
		/// Application.ProductVersion when this is null.
		/// </summary>
		private Version _currentVersion = new Version(Application.ProductVersion);

		private UpdateStatEnum _updateStatus;

		private UpdateModeEnum _updateMode;

		/// <summary>
		/// Minutes between timer checks. The default only reaches the timer once the Interval
		/// setter runs; until then InitializeComponent's 3600 ms applies.
		/// </summary>
		private int _interval = 240;

		/// <summary>
		/// Set when a download starts and cleared by client_DownloadFileCompleted, or by the catch
		/// blocks. DownloadFileAsyncWait spins on it, and CheckUpdate reports IsBusy while it is
		/// set.
		/// </summary>
		private bool _downloadIsBusy;

		/// <summary>
		/// Holds a client only during a DownloadFile call, which resets it to null afterwards.
		/// CancelDownload checks it before touching it.
		/// </summary>
		private C_WebClient _webClient;

		/// <summary>
		/// Set by Cancel or by a cancelled completion. When set, DownloadFile skips its proxy retry
		/// and DownloadFiles stops before the next file. CheckUpdate and DownloadFiles reset it.
		/// </summary>
		private bool _cancel;

		private DataSet _dsUpdate;

		private DataTable _tableUpdate;

		/// <summary>
		/// Manifest row picked by CheckUpdate. AutoUpdate, DownloadFiles and RunSetup read its
		/// fields, so they rely on a prior CheckUpdate that found a row.
		/// </summary>
		private DataRow _currentRow;

		/// <summary>
		/// Collects download errors from the completion handler. CheckUpdate replaces the list, and
		/// AutoUpdate reports the first entry after a failed download.
		/// </summary>
		private List<Exception> _exceptions = new List<Exception>();

		/// <summary>
		/// Progress window opened by DownloadFiles. The progress handler updates it and reads its
		/// Cancel flag, RunSetup closes it, and CheckUpdate disposes any leftover one.
		/// </summary>
		private FormUpdateProgress formUpdateProgress;

		private string _downloadedFile;

		private string _productCode;

		private IWin32Window _owner;

		/// <summary>
		/// Outcome of the last download as decided by client_DownloadFileCompleted. DownloadFile
		/// returns it.
		/// </summary>
		private bool _downloadFileIsOk;

		/// <summary>
		/// Backing delegates for the public events below. The accessors change them with
		/// compare-and-swap, and the raising code reads them directly.
		/// </summary>
		private EventHandler _event_OnCheckUpdateInterrupt;

		private EventHandler _event_OnCheckUpdateContinue;

		private EventHandler _event_OnCheckedUpdate;

		private EventHandler _event_OnUpdateRequired;

		private DownloadProgressChangedEventHandler _event_OnDownloadProgressChanged;

		private EventHandler _event_OnDownloadStart;

		private AsyncCompletedEventHandler _event_OnDownloadCompleted;

		private EventHandler _event_OnInstallationDone;

		private EventHandler _event_OnExitApplication;

		private IContainer components;

		public System.Windows.Forms.Timer timerCheckUpdate;

		[Browsable(true)]
		public int Interval
		{
			get
			{
				return _interval;
			}
			set
			{
				_interval = value;
				// Minutes are converted to milliseconds; for example, 240 gives 240 × 60 × 1000 =
				// 14,400,000 ms. Values above 35,791 minutes exceed the int range in this product.
				// Setting the property also starts the timer.
				timerCheckUpdate.Interval = value * 60 * 1000;
				timerCheckUpdate.Enabled = true;
			}
		}

		public UpdateModeEnum UpdateMode => _updateMode;

		public List<Exception> Exceptions
		{
			get
			{
				return _exceptions;
			}
			set
			{
				_exceptions = value;
			}
		}

		[Browsable(true)]
		public IWin32Window Owner
		{
			get
			{
				return _owner;
			}
			set
			{
				_owner = value;
			}
		}

		[Browsable(true)]
		public string ProductCode
		{
			get
			{
				return _productCode;
			}
			set
			{
				_productCode = value;
			}
		}

		[Browsable(true)]
		public Version CurrentVersion
		{
			get
			{
				return _currentVersion;
			}
			set
			{
				_currentVersion = value;
			}
		}

		public bool DownloadFileIsOk
		{
			get
			{
				return _downloadFileIsOk;
			}
			set
			{
				_downloadFileIsOk = value;
			}
		}

		/// <summary>
		/// Runtime version, which CheckUpdate compares with each row's FrameworkVersion.
		/// </summary>
		public Version NetVersion => Environment.Version;

		[Browsable(false)]
		public UpdateStatEnum UpdateStatus => _updateStatus;

		public event EventHandler OnCheckUpdateInterrupt
		{
			add
			{
				// Takes a snapshot, combines the handler into a new delegate, and publishes it
				// only if the field still holds the snapshot. If another thread changed the field
				// in between, the loop retries with the fresh value. Every accessor below follows
				// the same pattern.
				EventHandler eventHandler = _event_OnCheckUpdateInterrupt;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnCheckUpdateInterrupt, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = _event_OnCheckUpdateInterrupt;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnCheckUpdateInterrupt, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public event EventHandler OnCheckUpdateContinue
		{
			add
			{
				EventHandler eventHandler = _event_OnCheckUpdateContinue;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnCheckUpdateContinue, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = _event_OnCheckUpdateContinue;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnCheckUpdateContinue, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public event EventHandler OnCheckedUpdate
		{
			add
			{
				EventHandler eventHandler = _event_OnCheckedUpdate;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnCheckedUpdate, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = _event_OnCheckedUpdate;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnCheckedUpdate, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public event EventHandler OnUpdateRequired
		{
			add
			{
				EventHandler eventHandler = _event_OnUpdateRequired;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnUpdateRequired, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = _event_OnUpdateRequired;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnUpdateRequired, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public event DownloadProgressChangedEventHandler OnDownloadProgressChanged
		{
			add
			{
				DownloadProgressChangedEventHandler downloadProgressChangedEventHandler = _event_OnDownloadProgressChanged;
				DownloadProgressChangedEventHandler downloadProgressChangedEventHandler2;
				do
				{
					downloadProgressChangedEventHandler2 = downloadProgressChangedEventHandler;
					DownloadProgressChangedEventHandler value2 = (DownloadProgressChangedEventHandler)Delegate.Combine(downloadProgressChangedEventHandler2, value);
					downloadProgressChangedEventHandler = Interlocked.CompareExchange(ref _event_OnDownloadProgressChanged, value2, downloadProgressChangedEventHandler2);
				}
				while ((object)downloadProgressChangedEventHandler != downloadProgressChangedEventHandler2);
			}
			remove
			{
				DownloadProgressChangedEventHandler downloadProgressChangedEventHandler = _event_OnDownloadProgressChanged;
				DownloadProgressChangedEventHandler downloadProgressChangedEventHandler2;
				do
				{
					downloadProgressChangedEventHandler2 = downloadProgressChangedEventHandler;
					DownloadProgressChangedEventHandler value2 = (DownloadProgressChangedEventHandler)Delegate.Remove(downloadProgressChangedEventHandler2, value);
					downloadProgressChangedEventHandler = Interlocked.CompareExchange(ref _event_OnDownloadProgressChanged, value2, downloadProgressChangedEventHandler2);
				}
				while ((object)downloadProgressChangedEventHandler != downloadProgressChangedEventHandler2);
			}
		}

		public event EventHandler OnDownloadStart
		{
			add
			{
				EventHandler eventHandler = _event_OnDownloadStart;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnDownloadStart, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = _event_OnDownloadStart;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnDownloadStart, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public event AsyncCompletedEventHandler OnDownloadCompleted
		{
			add
			{
				AsyncCompletedEventHandler asyncCompletedEventHandler = _event_OnDownloadCompleted;
				AsyncCompletedEventHandler asyncCompletedEventHandler2;
				do
				{
					asyncCompletedEventHandler2 = asyncCompletedEventHandler;
					AsyncCompletedEventHandler value2 = (AsyncCompletedEventHandler)Delegate.Combine(asyncCompletedEventHandler2, value);
					asyncCompletedEventHandler = Interlocked.CompareExchange(ref _event_OnDownloadCompleted, value2, asyncCompletedEventHandler2);
				}
				while ((object)asyncCompletedEventHandler != asyncCompletedEventHandler2);
			}
			remove
			{
				AsyncCompletedEventHandler asyncCompletedEventHandler = _event_OnDownloadCompleted;
				AsyncCompletedEventHandler asyncCompletedEventHandler2;
				do
				{
					asyncCompletedEventHandler2 = asyncCompletedEventHandler;
					AsyncCompletedEventHandler value2 = (AsyncCompletedEventHandler)Delegate.Remove(asyncCompletedEventHandler2, value);
					asyncCompletedEventHandler = Interlocked.CompareExchange(ref _event_OnDownloadCompleted, value2, asyncCompletedEventHandler2);
				}
				while ((object)asyncCompletedEventHandler != asyncCompletedEventHandler2);
			}
		}

		public event EventHandler OnInstallationDone
		{
			add
			{
				EventHandler eventHandler = _event_OnInstallationDone;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnInstallationDone, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = _event_OnInstallationDone;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnInstallationDone, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public event EventHandler OnExitApplication
		{
			add
			{
				EventHandler eventHandler = _event_OnExitApplication;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnExitApplication, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = _event_OnExitApplication;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _event_OnExitApplication, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public C_UpdateProgram(IWin32Window owner, string productCode, Version currentVersion)
		{
			InitializeComponent();
			_owner = owner;
			_productCode = productCode;
			_currentVersion = currentVersion;
		}

		/// <summary>
		/// Leaves owner and product code null, so CheckUpdate matches an empty product code and
		/// uses the ProductVersion-based default version.
		/// </summary>
		public C_UpdateProgram(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public void Cancel()
		{
			try
			{
				// The flag is set before cancelling, so an ongoing DownloadFile sees it and does
				// not start its proxy retry. Any failure here is swallowed.
				_cancel = true;
				CancelDownload();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Calls CancelAsync only when both the client and this component report a download in
		/// progress. DoEvents then lets the resulting completion callback run.
		/// </summary>
		private void CancelDownload()
		{
			if (_webClient != null)
			{
				if (_webClient.IsBusy && DownloadIsBusy)
				{
					_webClient.CancelAsync();
				}
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Blocks until the file is on disk or has failed. It returns false at once if another
		/// download is busy. Otherwise it creates the target folder and removes any old copy. The
		/// first attempt uses the client's own proxy setting. If that fails and was not cancelled,
		/// it retries once through the system default proxy and then resets Proxy to null. The
		/// result is whatever the completion handler stored in DownloadFileIsOk.
		/// </summary>
		public bool DownloadFile(string sourceUrl, string targetPath)
		{
			bool result = false;
			_webClient = null;
			using (_webClient = new C_WebClient(8))
			{
				try
				{
					if (!_downloadIsBusy)
					{
						_downloadIsBusy = true;
						string directoryName = Path.GetDirectoryName(targetPath);
						if (!Directory.Exists(directoryName))
						{
							Directory.CreateDirectory(directoryName);
						}
						_downloadedFile = Path.GetFileName(sourceUrl);
						// A fresh client is created on each call, so attaching here cannot stack
						// duplicate handlers.
						_webClient.DownloadProgressChanged += Client_DownloadProgressChanged;
						_webClient.DownloadFileCompleted += client_DownloadFileCompleted;
						Uri uri = new Uri(sourceUrl);
						try
						{
							// Failure to delete is ignored; the download then overwrites the file
							// or reports its own error.
							if (File.Exists(targetPath))
							{
								File.Delete(targetPath);
							}
						}
						catch
						{
						}
						DownloadFileAsyncWait(targetPath, uri);
						if (!DownloadFileIsOk && !_cancel)
						{
							try
							{
								_webClient.Proxy = WebRequest.DefaultWebProxy;
								DownloadFileAsyncWait(targetPath, uri);
							}
							finally
							{
								_webClient.Proxy = null;
							}
						}
						result = DownloadFileIsOk;
					}
				}
				catch
				{
					// Clears the busy flag so later downloads are not refused; the result stays
					// false.
					_downloadIsBusy = false;
				}
			}
			_webClient = null;
			return result;
		}

		/// <summary>
		/// Passes the Uri as user state, then pumps Windows messages until the completion handler
		/// clears _downloadIsBusy. When started from the UI thread, the progress and completion
		/// callbacks arrive through that message queue, so without DoEvents the loop would never
		/// see the flag change. The progress handler can also trigger cancellation during this
		/// loop.
		/// </summary>
		private void DownloadFileAsyncWait(string targetPath, Uri sourceUri)
		{
			_webClient.DownloadFileAsync(sourceUri, targetPath, sourceUri);
			while (DownloadIsBusy)
			{
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Non-blocking variant that reuses the existing _webClient and returns as soon as the
		/// transfer starts. Callers learn the outcome from OnDownloadCompleted or DownloadFileIsOk.
		/// Handlers are detached before being attached, so repeated calls leave exactly one of
		/// each.
		/// </summary>
		public void DownloadFileAsync(string sourceUrl, string targetPath)
		{
			try
			{
				if (!_downloadIsBusy)
				{
					_downloadIsBusy = true;
					string directoryName = Path.GetDirectoryName(targetPath);
					if (!Directory.Exists(directoryName))
					{
						Directory.CreateDirectory(directoryName);
					}
					_downloadedFile = Path.GetFileName(sourceUrl);
					_webClient.DownloadProgressChanged -= Client_DownloadProgressChanged;
					_webClient.DownloadFileCompleted -= client_DownloadFileCompleted;
					_webClient.DownloadProgressChanged += Client_DownloadProgressChanged;
					_webClient.DownloadFileCompleted += client_DownloadFileCompleted;
					Uri uri = new Uri(sourceUrl);
					try
					{
						if (File.Exists(targetPath))
						{
							File.Delete(targetPath);
						}
					}
					catch
					{
					}
					_webClient.DownloadFileAsync(uri, targetPath, uri);
				}
			}
			catch
			{
				// Clears both flags so the next attempt is allowed and this one counts as failed.
				_downloadIsBusy = false;
				DownloadFileIsOk = false;
			}
		}

		/// <summary>
		/// A download counts as successful only when it was neither cancelled nor failed. A
		/// cancellation also sets _cancel, which stops DownloadFile's retry. Subscribers, including
		/// the manifest parser, run before the finally block clears the busy flag. As a result, any
		/// blocking caller sees their work already done when DownloadFile returns, and the waiting
		/// loop ends even if a subscriber throws.
		/// </summary>
		private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			try
			{
				if (!e.Cancelled && e.Error == null)
				{
					DownloadFileIsOk = true;
				}
				if (e.Cancelled)
				{
					_cancel = e.Cancelled;
					DownloadFileIsOk = false;
				}
				if (e.Error != null)
				{
					Exceptions.Add(e.Error);
					DownloadFileIsOk = false;
				}
				try
				{
					if (_event_OnDownloadCompleted != null)
					{
						_event_OnDownloadCompleted(sender, e);
					}
				}
				catch
				{
				}
			}
			finally
			{
				_downloadIsBusy = false;
			}
		}

		private void DownloadInstaller(string sourceUrl, string fileName)
		{
			// Saves into _installPath under the given name and ignores the result.
			DownloadFile(sourceUrl, _installPath + "\\" + fileName);
		}

		/// <summary>
		/// Removes a file if present, silently ignoring any failure.
		/// </summary>
		private static void DeleteFile(string installPath)
		{
			try
			{
				if (File.Exists(installPath))
				{
					File.Delete(installPath);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Shows the file name, the percentage and the received/total bytes in the progress window;
		/// a formatting failure only skips the byte text. If the user pressed cancel in that
		/// window, the active download is cancelled. The host's handlers are then called either
		/// way.
		/// </summary>
		private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			if (formUpdateProgress != null)
			{
				formUpdateProgress.labelFileName.Text = _downloadedFile;
				formUpdateProgress.progressBarPosition.Value = e.ProgressPercentage;
				try
				{
					formUpdateProgress.labelBytes.Text = string.Format(Resources.UpdateProgramBytes, e.BytesReceived, e.TotalBytesToReceive);
				}
				catch
				{
				}
				if (formUpdateProgress.Cancel)
				{
					CancelDownload();
				}
			}
			if (_event_OnDownloadProgressChanged != null)
			{
				_event_OnDownloadProgressChanged(sender, e);
			}
		}

		[Browsable(false)]
		public bool DownloadIsBusy => _downloadIsBusy;

		/// <summary>
		/// Removing before adding leaves exactly one parser handler attached for this download, and
		/// it is unhooked afterwards. Because DownloadFile blocks until completion, _dsUpdate is
		/// already filled or still null when checked. Returns null when the download or parse
		/// failed or produced no tables.
		/// </summary>
		public DataTable ReadXmlFromUrl(string url)
		{
			_dsUpdate = null;
			try
			{
				OnDownloadCompleted -= C_UpdateProgram_OnDownloadCompletedXml;
			}
			catch
			{
			}
			OnDownloadCompleted += C_UpdateProgram_OnDownloadCompletedXml;
			DownloadFile(url, _installPath + "\\" + _xmlFileName);
			OnDownloadCompleted -= C_UpdateProgram_OnDownloadCompletedXml;
			if (_dsUpdate != null && _dsUpdate.Tables.Count > 0)
			{
				return _dsUpdate.Tables[0];
			}
			return null;
		}

		/// <summary>
		/// Runs after every manifest download, including failed ones, and parses whatever file is
		/// on disk. Any exception is swallowed, leaving _tableUpdate null. ReadXml infers tables
		/// from the XML layout, and the first table is treated as the update list.
		/// </summary>
		private void C_UpdateProgram_OnDownloadCompletedXml(object sender, AsyncCompletedEventArgs e)
		{
			_tableUpdate = null;
			try
			{
				_dsUpdate = new DataSet("DsUpdate");
				XmlReaderSettings settings = new XmlReaderSettings();
				// With DTDs prohibited and no resolver, the manifest cannot pull in external
				// entities or documents.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				using (XmlReader reader = XmlReader.Create(_installPath + "\\" + _xmlFileName, settings))
				{
					_dsUpdate.ReadXml(reader);
				}
				if (_dsUpdate != null && _dsUpdate.Tables.Count > 0)
				{
					_tableUpdate = _dsUpdate.Tables[0];
				}
				else
				{
					_tableUpdate = null;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns IsBusy at once while a download runs. Otherwise it clears state, loads the
		/// manifest, filters its rows, and lets the first qualifying row decide the status.
		/// OnCheckedUpdate is raised for every result, including NotConnected, outside any try, so
		/// handler exceptions reach the caller.
		/// </summary>
		public UpdateStatEnum CheckUpdate()
		{
			try
			{
				if (DownloadIsBusy)
				{
					_updateStatus = UpdateStatEnum.IsBusy;
					return _updateStatus;
				}
				if (formUpdateProgress != null)
				{
					formUpdateProgress.Visible = false;
					formUpdateProgress.Dispose();
					formUpdateProgress = null;
				}
				_exceptions = new List<Exception>();
				RecreateWebClient();
			}
			catch
			{
			}
			_cancel = false;
			// Single quotes are doubled so the value stays inside the quoted literal of the Select
			// filter; for example, O'Net becomes O''Net.
			string productCode = (_productCode ?? "").Replace("'", "''");
			Version version = _currentVersion ?? new Version(Application.ProductVersion);
			UpdateStatEnum updateStatEnum = UpdateStatEnum.NotConnected;
			_currentRow = null;
			_tableUpdate = ReadXmlFromUrl(_updateXmlUrl);
			if (_tableUpdate == null)
			{
				_tableUpdate = ReadXmlFromUrl(_updateXmlUrlNew);
			}
			if (_tableUpdate != null)
			{
				Version netVersion = NetVersion;
				string twoLetterISOLanguageName = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.Replace("'", "''");
				DataRow[] rows = null;
				try
				{
					// Keeps enabled rows whose product code matches and whose language is the
					// current UI language, empty or null. If evaluating this filter throws, for
					// instance because the manifest has no Language column, the catch below
					// retries without the language test.
					rows = _tableUpdate.Select("Enabled=true AND Status=true AND (Language='" + twoLetterISOLanguageName + "' OR Language='' OR Language is null) AND ProductCode='" + productCode + "'");
				}
				catch
				{
					try
					{
						rows = _tableUpdate.Select("Enabled=true AND Status=true AND ProductCode='" + productCode + "'");
					}
					catch
					{
					}
				}
				// Once a table exists, the status defaults to IsCurrentVersion even when no row
				// qualifies.
				updateStatEnum = UpdateStatEnum.IsCurrentVersion;
				foreach (DataRow dataRow in rows)
				{
					try
					{
						string frameworkVersionText = Global_FunLib.GetFieldValueString(dataRow, "FrameworkVersion");
						string netVersionText = "2.0";
						if (frameworkVersionText != null)
						{
							// Compares a prefix of the runtime version string of the same length
							// as FrameworkVersion. For example, runtime 4.0.30319.42000 with
							// FrameworkVersion "4.0" gives "4.0" and matches, while "2.0" would
							// not. If FrameworkVersion is longer than the runtime string,
							// Substring throws and the catch skips the row. A row without the
							// field skips this test.
							netVersionText = netVersion.ToString().Substring(0, frameworkVersionText.Length);
						}
						if (frameworkVersionText != null && netVersionText != frameworkVersionText)
						{
							continue;
						}
						string versionText = Global_FunLib.GetFieldValueString(dataRow, "Version");
						string versionFromText = Global_FunLib.GetFieldValueString(dataRow, "VersionFrom");
						string versionToText = Global_FunLib.GetFieldValueString(dataRow, "VersionTo");
						// A missing Version becomes "", which the Version constructor rejects, so
						// the catch skips that row. Missing bounds default to 0.0 and a very high
						// upper limit.
						if (versionText == null)
						{
							versionText = "";
						}
						if (versionFromText == null)
						{
							versionFromText = "0.0";
						}
						if (versionToText == null)
						{
							versionToText = "999.999.999.9999";
						}
						Version offeredVersion = new Version(versionText);
						Version versionFrom = new Version(versionFromText);
						Version versionTo = new Version(versionToText);
						if (!(versionFrom <= version) || !(version <= versionTo))
						{
							continue;
						}
						// The first row in range decides the result: a higher offered version
						// gives NeedUpdate, an equal one IsCurrentVersion, and a lower one
						// IsNewest.
						if (offeredVersion > version)
						{
							_currentRow = dataRow;
							updateStatEnum = UpdateStatEnum.NeedUpdate;
							break;
						}
						if (offeredVersion == version)
						{
							_currentRow = dataRow;
							updateStatEnum = UpdateStatEnum.IsCurrentVersion;
							break;
						}
						if (offeredVersion < version)
						{
							_currentRow = dataRow;
							updateStatEnum = UpdateStatEnum.IsNewest;
							break;
						}
					}
					catch
					{
					}
				}
			}
			_updateStatus = updateStatEnum;
			if (_event_OnCheckedUpdate != null)
			{
				_event_OnCheckedUpdate(this, new EventArgs());
			}
			return updateStatEnum;
		}

		private void RecreateWebClient()
		{
		}

		/// <summary>
		/// Raises OnCheckUpdateInterrupt, runs CheckUpdate, and when no update is needed raises
		/// OnCheckUpdateContinue. When an update is needed, it reads the stored postpone time and
		/// blocked version, builds the dialog text from the row's Message tags, and either shows
		/// the dialog or raises OnUpdateRequired and OnCheckUpdateContinue. An accepted dialog
		/// downloads, runs setup and asks the host to exit; a cancelled one records the
		/// postponement.
		/// </summary>
		public void AutoUpdate(bool askForDownload)
		{
			_updateMode = UpdateModeEnum.Standard;
			if (_event_OnCheckUpdateInterrupt != null)
			{
				try
				{
					_event_OnCheckUpdateInterrupt(this, new EventArgs());
				}
				catch
				{
				}
			}
			bool postponed = false;
			bool versionBlocked = false;
			CheckUpdate();
			if (UpdateStatus == UpdateStatEnum.NeedUpdate)
			{
				string offeredVersionText = Global_FunLib.GetFieldValueString(_currentRow, "Version");
				try
				{
					// This early default means "not postponed", because the current time is always
					// later. Stored values use a 14-digit year-to-second pattern, and an
					// unparsable value keeps this default.
					DateTime noUpdateTime = new DateTime(1920, 1, 1);
					string updateTimeText = noUpdateTime.ToString("yyyyMMddHHmmss");
					try
					{
						updateTimeText = C_Functions.GetUserValueString("UpdateTime", noUpdateTime.ToString("yyyyMMddHHmmss"));
					}
					catch
					{
					}
					DateTime updateTime = noUpdateTime;
					try
					{
						updateTime = DateTime.ParseExact(updateTimeText, "yyyyMMddHHmmss", null);
					}
					catch
					{
					}
					if (DateTime.Now < updateTime)
					{
						postponed = true;
					}
				}
				catch (Exception ex)
				{
					C_Exception.ShowException(ex);
				}
				Version offeredVersion = null;
				if (offeredVersionText != null)
				{
					try
					{
						offeredVersion = new Version(offeredVersionText);
					}
					catch
					{
					}
				}
				Version blockedVersion = null;
				string blockedVersionText = C_Functions.GetUserValueString("BlockedVersion", null);
				if (blockedVersionText != null)
				{
					try
					{
						blockedVersion = new Version(blockedVersionText);
					}
					catch
					{
					}
					// Version equality compares every part, so a stored 1.2 does not block an
					// offered 1.2.0.
					if (blockedVersion != null && blockedVersion == offeredVersion)
					{
						versionBlocked = true;
					}
				}
				FormUpdateProgram formUpdateProgram = new FormUpdateProgram();
				try
				{
					formUpdateProgram.labelMessage.Visible = false;
					string message = Global_FunLib.GetFieldValueString(_currentRow, "Message");
					if (!string.IsNullOrEmpty(message))
					{
						formUpdateProgram.labelMessage.Text = message;
						// Tags are checked in the order standard, recommended, important,
						// critical, security, so the last matching tag sets the mode and text. The
						// important, critical and security tags also lift a block on this version.
						if (message.IndexOf("{standard}", StringComparison.CurrentCultureIgnoreCase) >= 0)
						{
							_updateMode = UpdateModeEnum.Standard;
							formUpdateProgram.labelMessage.Text = Resources.UpdateStandard;
							formUpdateProgram.GetTimeItems(_updateMode);
						}
						if (message.IndexOf("{recommended}", StringComparison.CurrentCultureIgnoreCase) >= 0)
						{
							_updateMode = UpdateModeEnum.Recommended;
							formUpdateProgram.labelMessage.Text = Resources.UpdateRecommended;
							formUpdateProgram.GetTimeItems(_updateMode);
						}
						if (message.IndexOf("{important}", StringComparison.CurrentCultureIgnoreCase) >= 0)
						{
							_updateMode = UpdateModeEnum.Important;
							versionBlocked = false;
							formUpdateProgram.labelMessage.Text = Resources.UpdateImportant;
							formUpdateProgram.GetTimeItems(_updateMode);
						}
						if (message.IndexOf("{critical}", StringComparison.CurrentCultureIgnoreCase) >= 0)
						{
							_updateMode = UpdateModeEnum.Critical;
							versionBlocked = false;
							formUpdateProgram.labelMessage.Text = Resources.UpdateCritical;
							formUpdateProgram.GetTimeItems(_updateMode);
						}
						if (message.IndexOf("{security}", StringComparison.CurrentCultureIgnoreCase) >= 0)
						{
							_updateMode = UpdateModeEnum.Security;
							versionBlocked = false;
							formUpdateProgram.labelMessage.Text = Resources.UpdateSecurity;
							formUpdateProgram.GetTimeItems(_updateMode);
						}
						formUpdateProgram.labelMessage.Visible = true;
					}
				}
				catch
				{
				}
				// The dialog appears only when askForDownload is true and the update is not both
				// postponed and blocked. The timer passes false, so periodic checks always take
				// the else branch.
				if ((!postponed || !versionBlocked) && askForDownload)
				{
					try
					{
						formUpdateProgram.linkLabelMoreInfo.Visible = false;
						string descriptionUrl = Global_FunLib.GetFieldValueString(_currentRow, "DescriptionUrl");
						if (!string.IsNullOrEmpty(descriptionUrl))
						{
							formUpdateProgram.MoreInfoUrl = descriptionUrl;
							formUpdateProgram.linkLabelMoreInfo.Visible = true;
						}
					}
					catch
					{
					}
					DialogResult dialogResult = formUpdateProgram.ShowDialog(_owner);
					if (dialogResult == DialogResult.OK)
					{
						// After the download and setup succeed, OnExitApplication lets the host
						// close the application. If the download fails, the status becomes
						// Interrupted and the first collected error is shown wrapped in the
						// DownloadError message.
						_updateStatus = UpdateStatEnum.IsCurrentVersion;
						if (DownloadFiles())
						{
							if (RunSetup())
							{
								_updateStatus = UpdateStatEnum.IsCurrentVersion;
								ExitApplication();
							}
						}
						else
						{
							try
							{
								_updateStatus = UpdateStatEnum.Interrupted;
								if (Exceptions.Count > 0)
								{
									C_Exception.ShowException(new Exception(Resources.DownloadError, Exceptions[0]));
								}
								else
								{
									C_Exception.ShowException(new Exception(Resources.DownloadError));
								}
								RecreateWebClient();
							}
							catch
							{
							}
						}
						if (formUpdateProgress != null)
						{
							formUpdateProgress.Dispose();
							formUpdateProgress = null;
						}
					}
					if (dialogResult == DialogResult.Cancel)
					{
						try
						{
							_updateStatus = UpdateStatEnum.Undefined;
							// The combo value is in minutes; for example, 60 gives 3,600,000 ms as
							// the next timer interval. A value of 0 keeps the interval and records
							// this version as blocked. The next allowed time is now plus the wait.
							// If parsing throws, nothing is saved and the timer is not re-enabled.
							int waitMilliseconds = int.Parse(formUpdateProgram.comboBoxTime.SelectedValue.ToString()) * 60 * 1000;
							if (waitMilliseconds > 0)
							{
								timerCheckUpdate.Interval = waitMilliseconds;
							}
							if (waitMilliseconds == 0)
							{
								C_Functions.SetUserValue("BlockedVersion", offeredVersion);
							}
							C_Functions.SetUserValue("UpdateTime", DateTime.Now.AddMilliseconds(waitMilliseconds).ToString("yyyyMMddHHmmss"));
							timerCheckUpdate.Enabled = true;
						}
						catch
						{
						}
					}
				}
				else
				{
					// OnUpdateRequired is raised unless the update is postponed and not blocked;
					// OnCheckUpdateContinue is then raised regardless.
					if ((!postponed || versionBlocked) && _event_OnUpdateRequired != null)
					{
						_event_OnUpdateRequired(this, new EventArgs());
					}
					if (_event_OnCheckUpdateContinue != null)
					{
						try
						{
							_event_OnCheckUpdateContinue(this, new EventArgs());
						}
						catch
						{
						}
					}
				}
				formUpdateProgram.Dispose();
			}
			else if (_event_OnCheckUpdateContinue != null)
			{
				try
				{
					_event_OnCheckUpdateContinue(this, new EventArgs());
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Not wrapped in try, so a handler's exception reaches the caller.
		/// </summary>
		public void ExitApplication()
		{
			if (_event_OnExitApplication != null)
			{
				_event_OnExitApplication(this, new EventArgs());
			}
		}

		/// <summary>
		/// Opens the progress window non-modally first, so the progress handler can update it
		/// during the blocking downloads. The Download field may list several URLs separated by
		/// comma, semicolon or line breaks. The {version} token is passed to Global_FunLib.Replace
		/// together with the version, its dots turned into underscores; for example, 2.1.0 becomes
		/// 2_1_0.
		/// </summary>
		public bool DownloadFiles()
		{
			bool result = false;
			formUpdateProgress = null;
			formUpdateProgress = new FormUpdateProgress();
			formUpdateProgress.Show(_owner);
			try
			{
				string downloadUrls = Global_FunLib.GetFieldValueString(_currentRow, "Download");
				string versionText = Global_FunLib.GetFieldValueString(_currentRow, "Version");
				if (downloadUrls != null)
				{
					downloadUrls = Global_FunLib.Replace(downloadUrls, "{version}", versionText.Replace('.', '_'), true);
					string[] urls = downloadUrls.Split(new string[3] { ",", ";", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
					result = DownloadFiles(urls, _installPath);
				}
			}
			catch (Exception ex)
			{
				C_Exception.ShowException(ex);
			}
			return result;
		}

		/// <summary>
		/// Saves each URL under its own file name in targetDir. A failed file makes the overall
		/// result false, but later files are still attempted. Resetting _cancel here discards any
		/// earlier Cancel call. An empty array returns true.
		/// </summary>
		public bool DownloadFiles(string[] fileUrl, string targetDir)
		{
			bool result = true;
			_cancel = false;
			foreach (string url in fileUrl)
			{
				DownloadFileIsOk = false;
				try
				{
					// Checked before each file, so a cancellation stops the loop before the next
					// download begins.
					if (_cancel || (formUpdateProgress != null && formUpdateProgress.Cancel))
					{
						DownloadFileIsOk = false;
						break;
					}
					if (DownloadFile(url, targetDir + "\\" + Path.GetFileName(url)))
					{
						DownloadFileIsOk = true;
					}
				}
				catch
				{
					DownloadFileIsOk = false;
				}
				if (!DownloadFileIsOk)
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// The Run field names the setup file relative to _installPath. When a progress window
		/// exists, setup starts only if the user did not cancel there, and the window is closed
		/// either way. Returns false when the field is missing, the file is absent, or
		/// Process.Start throws.
		/// </summary>
		public bool RunSetup()
		{
			bool result = false;
			string setupFile = Global_FunLib.GetFieldValueString(_currentRow, "Run");
			if (setupFile != null)
			{
				string setupPath = _installPath + "\\" + setupFile;
				// Only a file inside the install folder is started; a run path that leaves it is not.
				if (File.Exists(setupPath) && Path.GetFullPath(setupPath).StartsWith(Path.GetFullPath(_installPath + "\\"), StringComparison.OrdinalIgnoreCase))
				{
					try
					{
						if (formUpdateProgress != null)
						{
							if (!formUpdateProgress.Cancel)
							{
								Process.Start(setupPath);
							}
							formUpdateProgress.Close();
							formUpdateProgress = null;
						}
						else
						{
							Process.Start(setupPath);
						}
						result = true;
					}
					catch
					{
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The timer is disabled while AutoUpdate runs, because its message pumping could otherwise
		/// deliver another tick and re-enter the check. An interval changed by a postponement stays
		/// in effect afterwards.
		/// </summary>
		private void timerCheckUpdate_Tick(object sender, EventArgs e)
		{
			timerCheckUpdate.Enabled = false;
			AutoUpdate(false);
			timerCheckUpdate.Enabled = true;
		}

		/// <summary>
		/// Compares the executable saved under StartPath with the running one, using lowercased
		/// paths so case differences do not matter. If the saved file is a different, existing copy
		/// with a higher product version and the user confirms, it is started and this thread's
		/// message loop is ended. Returns true only in that case; errors such as an unparsable
		/// version are shown.
		/// </summary>
		public static bool CheckNewestVersion(IWin32Window owner)
		{
			bool result = false;
			try
			{
				string startPath = C_Functions.GetUserValueString("StartPath", null);
				if (!string.IsNullOrEmpty(startPath))
				{
					startPath = startPath.ToLower();
					string runningPath = Application.ExecutablePath.ToLower();
					if (startPath != runningPath && File.Exists(startPath))
					{
						FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(startPath);
						Version startPathVersion = new Version(versionInfo.ProductVersion);
						Version runningVersion = new Version(Application.ProductVersion);
						if (startPathVersion > runningVersion && MessageBox.Show(owner, Resources.RunOlderVersion, Resources.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
						{
							Process.Start(startPath);
							Application.ExitThread();
							result = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				C_Exception.ShowException(ex);
			}
			return result;
		}

		/// <summary>
		/// Disposing the container also disposes the timer that InitializeComponent placed in it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The timer is created inside the component container and stays off until the Interval
		/// setter or AutoUpdate enables it. Its 3600 ms interval applies until then.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			timerCheckUpdate = new System.Windows.Forms.Timer(components);
			timerCheckUpdate.Interval = 3600;
			timerCheckUpdate.Tick += new System.EventHandler(timerCheckUpdate_Tick);
		}
	}
}
