/*
 * Collects exceptions reported by the application and sends them one at a time to the LogError
 * operation of a remote SOAP service. Each report is packed into a small XML DataSet, and both it
 * and a key pass through Global_Fun_Web.UfEncodeStrLen. Send only enqueues and starts a
 * one-millisecond Windows Forms timer. The tick hands the queue head to a BackgroundWorker, which
 * calls Archive, and the completion handler removes the head on success and re-arms the timer
 * while items remain. A count of sent reports, stamped with the day, is kept in the current user's
 * registry, and new reports are dropped once six have been sent or six are waiting. WaitToSent
 * pumps messages for up to fifteen seconds until the queue drains.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Data;
using TalsaNix.WebServiceLicense;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;

namespace TalsaNix
{
    public class C_ExceptionSender
    {
        #region TException
        /// <summary>
        /// One pending report: source text, the exception and extra data. It is the queue entry and
        /// the argument handed to the background worker.
        /// </summary>
        public class TException
        {
            private string _messageSource;
            private Exception _exception;
            private string _data;

            public TException(string messageSource, Exception exception, string data)
            {
                _messageSource = messageSource;
                _exception = exception;
                _data = data;
            }

            public string MessageSource
            {
                get
                {
                    return _messageSource;
                }
                set
                {
                    _messageSource = value;
                }
            }

            public Exception Exception
            {
                get
                {
                    return _exception;
                }
                set
                {
                    _exception = value;
                }
            }

            public string Data
            {
                get
                {
                    return _data;
                }
                set
                {
                    _data = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Created once in CreateService and then used from the BackgroundWorker thread inside
        /// Archive.
        /// </summary>
        private WebServiceLicenseSoapClient webServiceLicense;
        private string _messageSource;
        private string _webServiceUrl = "http://service.example/webservicelicense.asmx";
        /// <summary>
        /// Sent, encoded, as the first LogError argument. It is Hid or "machine,OS version",
        /// depending on which constructor path ran.
        /// </summary>
        private string _inputKey;
        /// <summary>
        /// Send enqueues, the timer tick only peeks, and the completion handler dequeues. The head
        /// therefore stays queued until its upload succeeds, and a failed upload is tried again on
        /// the next tick.
        /// </summary>
        private Queue<TException> _queue = new Queue<TException>();
        /// <summary>
        /// A Windows Forms timer, so ticks run on the UI thread and only while messages are pumped.
        /// Each tick disables it, so at most one upload runs at a time.
        /// </summary>
        private Timer _timer = new Timer();
        /// <summary>
        /// Successful uploads counted for the stored day, restored from ExLog in Init. Send queues
        /// nothing more once it reaches 6.
        /// </summary>
        private int _counter = 0;
        /// <summary>
        /// Day the count belongs to: parsed from ExLog in Init, and moved to today by Send when
        /// the day has changed, which resets the count.
        /// </summary>
        private DateTime _lastDate = DateTime.MinValue;
        private C_UsLib.C_AppInfo.TStatValue _statValue;
        /// <summary>
        /// False from the first queued report until a successful upload leaves the queue empty;
        /// WaitToSent polls it.
        /// </summary>
        private bool _isEmpty = true;

        /// <summary>
        /// Read once when the type is first used; it is the company part of the registry path.
        /// </summary>
        private static string _companyName = Application.CompanyName;

        public bool IsEmpty
        {
            get { return _isEmpty; }
            set { _isEmpty = value; }
        }

        /// <summary>
        /// With statValue the key is its Hid, and the source text reads
        /// A="code",V="version",C="machine",H="hid",. Without it the key is machine name plus OS
        /// version, and the source text carries product name, product version and machine name.
        /// </summary>
        public C_ExceptionSender(C_UsLib.C_AppInfo.TStatValue statValue)
        {
            _statValue = statValue;

            if (_statValue != null)
            {
                Init(statValue.Hid, string.Format("A=\"{0}\",V=\"{1}\",C=\"{2}\",H=\"{3}\",", statValue.Code, statValue.ApplicationVersion, Environment.MachineName, statValue.Hid));
            }
            else
            {
                Init(string.Format("{0},{1}", Environment.MachineName, Environment.OSVersion.ToString()),
                    string.Format("P=\"{0}\",V=\"{1}\",C=\"{2}\",", Application.ProductName, Application.ProductVersion, Environment.MachineName));
            }
        }

        public C_ExceptionSender(string inputKey, string messageSource)
        {
            Init(inputKey, messageSource);
        }

        public void Dispose()
        {
        }

        ~C_ExceptionSender()
        {
            WaitToSent();
        }

        /// <summary>
        /// Spins on Application.DoEvents so timer ticks and worker completions can still run on
        /// this thread. It returns once _isEmpty turns true or fifteen seconds after the call,
        /// whichever comes first.
        /// </summary>
        public void WaitToSent()
        {
            try
            {
                DateTime to = DateTime.Now;
                while (!_isEmpty & to.AddSeconds(15) > DateTime.Now)
                {
                    Application.DoEvents();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Order matters: the tick handler and service client must exist before any Send starts the
        /// timer. The counter restore that follows cannot fail Init, because it has its own catch.
        /// </summary>
        private void Init(string inputKey, string messageSource)
        {
            try
            {
                _timer.Tick += new EventHandler(_timer_Tick);

                _inputKey = inputKey;
                _messageSource = messageSource;
                CreateService();

                try
                {
                    // ExLog is "yyMMdd,count". A date equal to today with count 3 sets _counter to
                    // 3, while any other parsable date resets it to 0. An unparsable date, or a
                    // read error returned as exception text, leaves _counter at 0.
                    string s = GetUserValueString("ExLog", null);
                    if (s != null)
                    {
                        string[] strValues = s.Split(new char[] { ',' });
                        if (strValues.Length >= 2)
                        {
                            string strDate = strValues[0];
                            if (DateTime.TryParseExact(strDate, "yyMMdd", null, System.Globalization.DateTimeStyles.None, out _lastDate))
                            {
                                if (_lastDate.Date == DateTime.Now.Date)
                                {
                                    _counter = Convert.ToInt32(strValues[1]);
                                }
                                else
                                {
                                    _counter = 0;
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        public C_UsLib.C_AppInfo.TStatValue StatValue
        {
            get
            {
                return _statValue;
            }
            set
            {
                _statValue = value;
            }
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Disabled first so no further tick can start a second worker while this upload
                // runs.
                _timer.Enabled = false;
                if (_queue.Count > 0)
                {
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.WorkerSupportsCancellation = false;
                    bw.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
                    bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

                    // Start the asynchronous operation.
                    TException ex = _queue.Peek();
                    // Peek rather than Dequeue: the item leaves the queue only in the completion
                    // handler after a confirmed upload.
                    bw.RunWorkerAsync(ex);
                }
            }
            catch
            {
            }
        }

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool isSended = false;
            try
            {
                try
                {
                    // e.Result stays null if DoWork threw or got no TException, and
                    // Convert.ToBoolean(null) gives false, so that counts as a failed upload.
                    isSended = Convert.ToBoolean(e.Result);
                    if (isSended)
                    {
                        _queue.Dequeue();
                        _counter++;
                        // Persisted after every success with today's date, so a restart on the
                        // same day resumes from this count.
                        SetUserValue("ExLog", string.Format("{0},{1}", DateTime.Now.Date.ToString("yyMMdd"), _counter));
                    }
                }
                catch { }

                // Re-armed whenever items remain, failures included. After a failure the interval
                // doubles before the same head is retried; a success or a new Send sets it back to 1.
                if (isSended)
                {
                    _timer.Interval = 1;
                }
                else if (_timer.Interval <= int.MaxValue / 2)
                {
                    _timer.Interval *= 2;
                }
                _timer.Enabled = _queue.Count > 0;
            }
            catch
            {
            }
            finally
            {
                try
                {
                    if (isSended)
                    {
                        // Updated only after a success, so a failing upload keeps _isEmpty false
                        // and WaitToSent runs out its full fifteen seconds.
                        _isEmpty = _queue.Count <= 0;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Any exception is swallowed and leaves e.Result null.
        /// </summary>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                TException ex = e.Argument as TException;
                if (ex != null)
                {
                    e.Result = Archive(ex.MessageSource, ex.Exception, ex.Data);
                }
            }
            catch
            {
            }
        }

        private void CreateService()
        {
            try
            {
                // Built from the default endpoint configuration, then pointed at _webServiceUrl.
                // If this throws, webServiceLicense stays null and every Archive then fails inside
                // its try and returns false.
                webServiceLicense = new WebServiceLicenseSoapClient();
                System.ServiceModel.EndpointAddress testAddress = new System.ServiceModel.EndpointAddress(new Uri(_webServiceUrl));
                webServiceLicense.Endpoint.Address = testAddress;
                System.ServiceModel.Channels.Binding testBinding = webServiceLicense.Endpoint.Binding;               
            }
            catch
            { }
        }

        public bool Send(Exception exception, string data = null)
        {
            return Send(_messageSource, exception, data);
        }

        /// <summary>
        /// Returns true whenever fewer than 6 reports have been sent, even when this one was
        /// dropped because 6 are already queued. It returns false once the count has reached 6.
        /// </summary>
        public bool Send(string messageSource, Exception exception, string data = null)
        {
            bool result = false;

            try
            {
                if (_lastDate.Date != DateTime.Now.Date)
                {
                    _counter = 0;
                    _lastDate = DateTime.Now.Date;
                }

                if (_counter < 6)
                {
                    if (_queue.Count < 6)
                    {
                        try
                        {
                            // Culture and UI culture are always appended. Caller data "x" becomes
                            // "x", a blank line, then CU="…",CUI="…",; null data becomes the
                            // culture text alone.
                            string sCulture = string.Format("CU=\"{0}\",CUI=\"{1}\",", System.Threading.Thread.CurrentThread.CurrentCulture, System.Threading.Thread.CurrentThread.CurrentUICulture);
                            if (data == null)
                            {
                                data = sCulture;
                            }
                            else
                            {
                                data += "\r\n\r\n" + sCulture;
                            }

                            TException ex = new TException(messageSource, exception, data);
                            _queue.Enqueue(ex);
                            _isEmpty = false;
                            // A one-millisecond interval makes the first tick follow as soon as
                            // messages are processed; DoEvents gives it that chance at once.
                            _timer.Interval = 1;
                            _timer.Enabled = true;
                            Application.DoEvents();
                        }
                        catch { }
                    }
                    result = true;
                }
            }
            catch
            { }

            return result;
        }

        public bool Archive(Exception exception, string data = null)
        {
            return Archive(_inputKey, _messageSource, exception, data);
        }

        public bool Archive(string messageSource, Exception exception, string data = null)
        {
            return Archive(_inputKey, messageSource, exception, data);
        }

        /// <summary>
        /// A synchronous network call with no queue or daily limit. Any failure, a null client
        /// included, returns false instead of throwing.
        /// </summary>
        public bool Archive(string inputKey, string messageSource, Exception exception, string data = null)
        {
            bool result = false;

            try
            {
                string s1 = Global_Fun_Web.UfEncodeStrLen(inputKey, 16);
                string msg = ExceptionToXml(messageSource, exception, data);
                string s2 = Global_Fun_Web.UfEncodeStrLen(msg, 16);

                webServiceLicense.LogError(s1, s2);
                result = true;
            }
            catch
            { }
            
            return result;
        }

        /// <summary>
        /// Returns null if building or writing the DataSet throws.
        /// </summary>
        protected string ExceptionToXml(string messageSource, Exception ex, string data = null)
        {
            string result = null;

            try
            {
                DataSet dsEx = CreateDataSetException(messageSource, ex, data);
                using (StringWriter sw = new StringWriter())
                {
                    dsEx.WriteXml(sw);
                    sw.Flush();
                    result = sw.ToString();
                }
            }
            catch
            {            
            }

            return result;
        }

        /// <summary>
        /// Yields a DATASET element holding one TabEx element whose Source, Message and Data are
        /// XML attributes because of MappingType.Attribute. Message is exception.ToString(), so a
        /// null exception throws inside the try and the DataSet comes back without the table.
        /// </summary>
        private static DataSet CreateDataSetException(string messageSource, Exception exception, string data)
        {
            DataSet ds = new DataSet("DATASET");

            try
            {
                DataTable dtEx = new DataTable("TabEx");
                
                dtEx.Columns.Add("Source");
                dtEx.Columns.Add("Message");
                dtEx.Columns.Add("Data");
                
                foreach (DataColumn dc in dtEx.Columns)
                {
                    dc.ColumnMapping = MappingType.Attribute;
                }
                
                DataRow dr = dtEx.NewRow();
                
                dr["Source"] = messageSource;
                dr["Message"] = exception.ToString();
                dr["Data"] = data;
                
                dtEx.Rows.Add(dr);
                
                ds.Tables.Add(dtEx);
            }
            catch
            {            
            }
            
            return ds;
        }

        /// <summary>
        /// Entry assembly file name without extension; it forms the application part of the
        /// registry path.
        /// </summary>
        public static string GetAppName()
        {
            return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
        }

        /// <summary>
        /// A read error comes back from GetUserValue as the Exception object, so its ToString text
        /// is returned here rather than defaultValue.
        /// </summary>
        public static string GetUserValueString(string valueName, string defaultValue)
        {
            string result = defaultValue;

            object oRead = GetUserValue(valueName, defaultValue);
            if (oRead != null)
            {
                result = oRead.ToString();
            }

            return result;
        }

        /// <summary>
        /// Reads from HKCU\Software\&lt;company&gt;\&lt;app&gt;\Settings. A missing key yields
        /// defaultValue, and any failure yields the caught Exception itself as the result.
        /// </summary>
        public static object GetUserValue(string valueName, object defaultValue)
        {
            object result = null;

            try
            {
                AppDomain adc = AppDomain.CurrentDomain;
                string appName = GetAppName();

                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\" + _companyName + "\\" + appName + "\\Settings\\"))
                {
                    if (key != null)
                    {
                        result = key.GetValue(valueName, defaultValue);
                    }
                    else
                    {
                        result = defaultValue;
                    }
                }
            }
            catch (Exception ex)
            {
                result = ex;
            }

            return result;
        }

        /// <summary>
        /// Creates the key when missing, and a null value deletes the named value instead. It
        /// returns null on success and the caught exception on failure, deleting a value that does
        /// not exist included.
        /// </summary>
        public static Exception SetUserValue(string valueName, object value)
        {
            Exception result = null;

            try
            {
                AppDomain adc = AppDomain.CurrentDomain;
                string appName = GetAppName();

                //NOTE: Uložení nastavení do registru

                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + _companyName + "\\" + appName + "\\Settings\\"))
                {
                    if (value != null)
                    {
                        key.SetValue(valueName, value);
                    }
                    else
                    {
                        key.DeleteValue(valueName);
                    }
                }
            }
            catch (Exception ex)
            {
                result = ex;
            }

            return result;
        }
    }
}
