/*
 * Holds the SMTP and sending settings as a bindable component, turns them into one-row XML text
 * and reads them back, and stamps outgoing MailMessage objects with Reply-To and X-Mailer headers.
 * Every property setter raises PropertyChanged, so bound controls follow changes, including those
 * made by LoadFromXml. ToString writes the fields as attributes of a single ROW element plus one
 * HeaderExtension element per custom header, and LoadFromXml expects that same shape through
 * DataSet schema inference. The static header helpers need no instance, except SetStandardHeader,
 * which reads MailerMode and MailerName to choose a fixed, user-given, random or absent X-Mailer
 * value.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Xml;

#endregion

namespace TalsaNix
{
    public class C_SmtpOptions : Component, INotifyPropertyChanged
    {

        string _host = null;
        int _port = 25;
        string _domain = null;

        bool _requireAuthentication = false;
        string _userName = null;
        string _password = null;
        bool _enableSsl = false;

        int _timeout = 180000; // 180 sec

        string _authenticationType = "Basic"; // Other(one value): Digest 

        bool _asynchronously = true; // Send messages asyncronously
        int _messageSendInterval = 0; // Msec

        int _threadsCount = 1;

        string _emailFrom = null;
        string _nameFrom = null;

        int _groupSize = 1;
        int _groupInterval = 0; // in msec

        bool _listUnsubscribe = true;

        /// <summary>
        /// Created by InitializeComponent and released in Dispose.
        /// </summary>
        IContainer components = null;

        /// <summary>
        /// Name and value of one custom header; entries whose Name is null or empty are skipped
        /// both when writing and when loading.
        /// </summary>
        public class NameValue
        {
            string _name = null;
            string _value = null;
            
            public NameValue() { }
            public NameValue(string name, string value)
            {
                _name = name;
                _value = value;
            }


            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public string Value
            {
                get { return _value; }
                set { _value = value; }
            }
        }

        /// <summary>
        /// A BindingList, so a grid bound to it sees additions and clears; Reset clears this same
        /// instance instead of replacing it, which keeps such bindings attached.
        /// </summary>
        BindingList<NameValue> _headerExtensions = new BindingList<NameValue>();
        
        string _mailerName = null;
        string _mailerMode = null;

        /// <summary>
        /// Reset runs after InitializeComponent, so every field starts from Reset's values; for
        /// example MailerMode starts as "default" although its initializer leaves it null.
        /// </summary>
        public C_SmtpOptions()
        {
            InitializeComponent();
            Reset();
        }

        public C_SmtpOptions(IContainer container)
        {
            // Registers this component with the container so the container disposes it.
            container.Add(this);
            InitializeComponent();
            Reset();
        }

        // Message headers

        /// <summary>
        /// ListUnsubscribe
        /// </summary>
        [Browsable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ListUnsubscribe
        {
            get { return _listUnsubscribe; }
            set { _listUnsubscribe = value; OnPropertyChanged("ListUnsubscribe"); }
        }



        /// <summary>
        /// HeaderExtensions
        /// </summary>
        [Bindable(true)]
        [Browsable(true)]
        public BindingList<NameValue> HeaderExtensions
        {
            get { return _headerExtensions; }
            set { _headerExtensions = value; OnPropertyChanged("HeaderExtensions"); }
        }

        /// <summary>
        /// MailerMode
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        public string MailerMode
        {
            get { return _mailerMode; }
            set { _mailerMode = value; OnPropertyChanged("MailerMode"); }
        }

        /// <summary>
        /// MailerName
        /// </summary>
        [Browsable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string MailerName
        {
            get { return _mailerName; }
            set { _mailerName = value; OnPropertyChanged("MailerName"); }
        }



        [Browsable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Host
        {
            get { return _host; }
            set { _host = value; OnPropertyChanged("Host"); }
        }

        [Browsable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Domain
        {
            get { return _domain; }
            set { _domain = value; OnPropertyChanged("Domain"); }
        }

        [Browsable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string EmailFrom
        {
            get { return _emailFrom; }
            set { _emailFrom = value; OnPropertyChanged("EmailFrom"); }
        }

        [Browsable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string NameFrom
        {
            get { return _nameFrom; }
            set { _nameFrom = value; OnPropertyChanged("NameFrom"); }
        }

        [Browsable(true)]
        [Bindable(true)]
        public int Port
        {
            get { return _port; }
            set { _port = value; OnPropertyChanged("Port"); }
        }

        [Bindable(true)]
        [Browsable(true)]
        public bool Asynchronously
        {
            get { return _asynchronously; }
            set { _asynchronously = value; OnPropertyChanged("Asynchronously"); }
        }

        [Bindable(true)]
        [Browsable(true)]
        public int ThreadsCount
        {
            // Both getter and setter force at least 1, so setting 0 or -3 stores 1; LoadFromXml
            // goes through the setter and gets the same clamp.
            get { if (_threadsCount <= 0) _threadsCount = 1; return _threadsCount; }
            set { _threadsCount = value; if (_threadsCount <= 0) _threadsCount = 1; OnPropertyChanged("ThreadsCount"); }
        }

        [Bindable(true)]
        [Browsable(true)]
        public int MessageSendInterval
        {
            get { return _messageSendInterval; }
            set { _messageSendInterval = value; OnPropertyChanged("MessageSendInterval"); }
        }

        [Bindable(true)]
        [Browsable(true)]
        public bool RequireAuthentication
        {
            get { return _requireAuthentication; }
            set { _requireAuthentication = value; OnPropertyChanged("RequireAuthentication"); }
        }

        [Bindable(true)]
        [Browsable(true)]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; OnPropertyChanged("UserName"); }
        }

        [Browsable(true)]
        [Bindable(true)]
        public string Password
        {
            get { return _password; }
            set { _password = value; OnPropertyChanged("Password"); }
        }

        [Browsable(true)]
        [Bindable(true)]
        public bool EnableSsl
        {
            get { return _enableSsl; }
            set { _enableSsl = value; OnPropertyChanged("EnableSsl"); }
        }

        [Browsable(true)]
        [Bindable(true)]
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; OnPropertyChanged("Timeout"); }
        }

        [Bindable(true)]
        [Browsable(true)]
        public string AuthenticationType
        {
            get { return _authenticationType; }
            set { _authenticationType = value; OnPropertyChanged("AuthenticationType"); }
        }

        [Browsable(true)]
        [Bindable(true)]
        public int GroupSize
        {
            // The setter stores any value and the getter repairs it to 1 on the first read when it
            // is zero or negative; ToString reads the field directly, so it writes the stored
            // value, such as 0, if the getter has not run since.
            get { if (_groupSize <= 0) _groupSize = 1; return _groupSize; }
            set { _groupSize = value; OnPropertyChanged("GroupSize"); }
        }

        [Browsable(true)]
        [Bindable(true)]
        public int GroupInterval
        {
            // Same pattern as GroupSize, but negatives become 0 and are repaired only when the
            // getter is read.
            get { if (_groupInterval < 0) _groupInterval = 0; return _groupInterval; }
            set { _groupInterval = value; OnPropertyChanged("GroupInterval"); }
        }


        #region XML
        /// <summary>
        /// A space separator gives valid XML attributes, e.g. &lt;DATASET&gt;&lt;ROW Host="smtp"
        /// Port="25" ... /&gt; with the header extensions following the ROW element.
        /// </summary>
        public string ToXmlString()
        {
            string s = null;

            string separator = " ";
            s = ToString(separator, true);

            return s;
        }


        /// <summary>
        /// Semicolon-separated attribute text without the DATASET and ROW wrapper; header
        /// extensions are still appended as elements.
        /// </summary>
        public override string ToString()
        {
            return ToString(";");
        }

        /// <summary>
        /// Builds the text by string concatenation in a fixed attribute order; LoadFromXml reads by
        /// attribute name, so the order itself carries no meaning.
        /// </summary>
        public string ToString(string separator, bool xmlFormat = false)
        {
            string s = null;
            
            try
            {
                // s starts as null and concatenation treats null as empty, so non-XML output
                // begins directly with the first attribute.
                if (xmlFormat)
                    s = @"<DATASET><ROW ";

                // String values are written only when non-null; HtmlEncode escapes quotes,
                // ampersands and angle brackets, so a NameFrom of A "B" & C becomes A
                // &quot;B&quot; &amp; C and cannot end the attribute early.
                if (_host != null) s += "Host=\"" + HttpUtility.HtmlEncode(_host) + "\"" + separator;
                // Numbers and booleans are always written, booleans as True or False.
                s += "Port=\"" + _port.ToString() + "\"" + separator;
                
                s += "RequireAuthentication=\"" + _requireAuthentication.ToString() + "\"" + separator;
                if (_userName!= null) s += "UserName=\"" + HttpUtility.HtmlEncode(_userName) + "\"" + separator;
                if (_domain != null) s += "Domain=\"" + HttpUtility.HtmlEncode(_domain) + "\"" + separator;
                if (_password != null) s += "Password=\"" + HttpUtility.HtmlEncode(_password) + "\"" + separator;
                s += "EnableSsl=\"" + _enableSsl.ToString() + "\"" + separator;

                s += "Timeout=\"" + _timeout.ToString() + "\"" + separator;
                s += "MessageSendInterval=\"" + _messageSendInterval.ToString() + "\"" + separator;

                s += "Asynchronously=\"" + _asynchronously.ToString() + "\"" + separator;
                s += "ThreadsCount=\"" + _threadsCount.ToString() + "\"" + separator;


                s += "GroupSize=\"" + _groupSize.ToString() + "\"" + separator;
                s += "GroupInterval=\"" + _groupInterval.ToString() + "\"" + separator;

                s += "ListUnsubscribe=\"" + _listUnsubscribe.ToString() + "\"" + separator;


                if (_authenticationType != null) s += "AuthenticationType=\"" + HttpUtility.HtmlEncode(_authenticationType) + "\"" + separator;

                if (_emailFrom != null) s += "EmailFrom=\"" + HttpUtility.HtmlEncode(_emailFrom) + "\"" + separator;
                if (_nameFrom != null) s += "NameFrom=\"" + HttpUtility.HtmlEncode(_nameFrom) + "\"" + separator;

                if (_mailerName != null) s += "MailerName=\"" + HttpUtility.HtmlEncode(_mailerName) + "\"" + separator;
                if (_mailerMode != null) s += "MailerMode=\"" + HttpUtility.HtmlEncode(_mailerMode) + "\"" + separator;


                // The ROW element is closed as self-closing before the extensions, so the
                // HeaderExtension elements become siblings of ROW under DATASET.
                if (xmlFormat)
                    s += " />";

                foreach (NameValue nv in HeaderExtensions)
                {
                    // A per-entry try lets one failing entry be skipped while the rest are still
                    // written.
                    try
                    {
                        if (!string.IsNullOrEmpty(nv.Name))
                            s += string.Format(@"<HeaderExtension Name=""{0}"" Value=""{1}"" />", HttpUtility.HtmlEncode(nv.Name), HttpUtility.HtmlEncode(nv.Value));
                    }
                    catch { }
                }

                if (xmlFormat)
                    s += "</DATASET>";
            }
            catch (Exception exc)
            {
                // On failure the error is shown and the partly built string built so far is
                // returned.
                C_Exception.ShowException(exc);
            }

            return s;
        }

        /// <summary>
        /// Assigns the fields directly, so no PropertyChanged events fire and bound controls keep
        /// their old display until some later change; exceptions, such as from clearing the list,
        /// are swallowed.
        /// </summary>
        public void Reset()
        {
            try
            {
                _host = null;
                _port = 25;
                _domain = null;

                _requireAuthentication = false;
                _userName = null;
                _password = null;
                _enableSsl = false;

                _timeout = 100000;

                _authenticationType = "Basic"; // Other(one value): Digest

                _asynchronously = true; // Send messages asyncronously
                _messageSendInterval = 0; // Msec


                _threadsCount = 1;

                _emailFrom = null;
                _nameFrom = null;

                _groupSize = 1;
                _groupInterval = 0; // in msec

                _listUnsubscribe = true;

                _mailerName = null;
                // SetStandardHeader treats "default" like "user": it uses MailerName, and a null
                // MailerName yields the standard mailer name.
                _mailerMode = "default";

                HeaderExtensions.Clear();
            }
            catch { }
        }

        public void LoadFromXml(string source)
        {
            try
            {
                // Resetting first stops header extensions from an earlier load from piling up, and
                // leaves defaults when the document is rejected below.
                Reset();

                
                StringReader stsr = new StringReader(source);
                DataSet ds = new DataSet();
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are prohibited and no resolver is set, so a DOCTYPE makes XmlReader throw
                // and nothing external is fetched; the outer catch then leaves the Reset values in
                // place.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                // ReadXml infers one table per repeated element name: attributes of ROW become
                // columns of table ROW, and HeaderExtension elements form their own table.
                using (XmlReader xmlReader = XmlReader.Create(stsr, settings))
                    ds.ReadXml(xmlReader);
            


                // Exactly one ROW row is required; with none or several, only the Reset values
                // remain.
                if ((ds != null) && (ds.Tables.Count >= 1) && (ds.Tables.Contains(@"ROW")) && (ds.Tables[@"ROW"].Rows.Count == 1))
                {
                    DataRow dr = ds.Tables[@"ROW"].Rows[0];

                    // Each assignment goes through its property setter, so PropertyChanged fires
                    // per field and ThreadsCount is clamped; the value for an absent attribute is
                    // whatever the C_Functions helper returns.
                    Host = C_Functions.GetFieldValueString(dr, @"Host");
                    Domain = C_Functions.GetFieldValueString(dr, @"Domain");
                    Port = C_Functions.GetFieldValueInteger(dr, @"Port");

                    RequireAuthentication = C_Functions.GetFieldValueBoolean(dr, @"RequireAuthentication", false);
                    UserName = C_Functions.GetFieldValueString(dr, @"UserName");
                    Password = C_Functions.GetFieldValueString(dr, @"Password");
                    EnableSsl = C_Functions.GetFieldValueBoolean(dr, @"EnableSsl", false);

                    Timeout = C_Functions.GetFieldValueInteger(dr, @"Timeout");
                    AuthenticationType = C_Functions.GetFieldValueString(dr, @"AuthenticationType");

                    Asynchronously = C_Functions.GetFieldValueBoolean(dr, @"Asynchronously", false);
                    MessageSendInterval = C_Functions.GetFieldValueInteger(dr, @"MessageSendInterval");

                    ThreadsCount = C_Functions.GetFieldValueInteger(dr, @"ThreadsCount");

                    EmailFrom = C_Functions.GetFieldValueString(dr, @"EmailFrom");
                    NameFrom = C_Functions.GetFieldValueString(dr, @"NameFrom");

                    GroupSize = C_Functions.GetFieldValueInteger(dr, @"GroupSize");
                    GroupInterval = C_Functions.GetFieldValueInteger(dr, @"GroupInterval");

                    MailerName = C_Functions.GetFieldValueString(dr, @"MailerName");
                    MailerMode = C_Functions.GetFieldValueString(dr, @"MailerMode");

                    ListUnsubscribe = C_Functions.GetFieldValueBoolean(dr, @"ListUnsubscribe", false);

                    try
                    {
                        // The HeaderExtension table exists only when the document held at least
                        // one such element.
                        if (ds.Tables.Contains(@"HeaderExtension"))
                        {
                            foreach (DataRow drx in ds.Tables[@"HeaderExtension"].Rows)
                            {
                                try
                                {
                                    // A row that throws is skipped by the inner try, and rows with
                                    // an empty Name are not added.
                                    NameValue nv = new NameValue(Global_FunLib.GetFieldValueString(drx, "Name"), Global_FunLib.GetFieldValueString(drx, "Value"));
                                    if (!string.IsNullOrEmpty(nv.Name))
                                        HeaderExtensions.Add(nv);
                                }
                                catch { }
                            }
                        }
                    }
                    catch { }
                }

            }
            catch { }

        }

        #endregion

        #region INotifyPropertyChanged Members



        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the delegate to a local keeps the null check and the call on the same value even
        /// if a handler unsubscribes in between; handler exceptions are swallowed so a failing
        /// binding cannot break a setter.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            try
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    // Invoke the delegate
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            catch
            {
            }
        }
        #endregion


        /// <summary>
        /// Builds a random X-Mailer value: a random letter, the hex of the hex-string length plus
        /// 65, the hex of a random number, the identifier, and the sum of the hex characters'
        /// codes.
        /// </summary>
        public static string GenerateMailerName(string identifier)
        {

            // A new Random per call is seeded from the clock, so calls made very close together
            // can return the same name.
            Random rand = new Random();

            int number = rand.Next();

            // rand.Next() is never negative, so s1 has 1 to 8 hex digits and the length field is
            // always two hex digits, from 42 to 49.
            string s1 = number.ToString(@"X");

            int ascii_sum = 0;
            foreach (char c in s1)
                ascii_sum += (byte)(c);

            string s2 = null;

            // 65 plus 0..25 gives an uppercase letter from A to Z.
            string s3 = new String((char)(65 + rand.Next(26)), 1);
            // Example: number 0x1A2B gives s1 "1A2B", length 4 gives 69 or "45", codes 49+65+50+66
            // give 230; with letter Q and identifier "x" the result is Q451A2Bx230. A null
            // identifier adds nothing to the string.
            s2 = @"" + s3[0] + (s1.Length + 65).ToString(@"X2") + s1 + identifier + ascii_sum;

            return s2;
        }

        /// <summary>
        /// The fixed prefix followed by the application's product version with every dot replaced
        /// by an underscore.
        /// </summary>
        public static string StandardMailerName
        {
            get
            {
                return string.Format(@"MelreNo_{0}", System.Windows.Forms.Application.ProductVersion.Replace('.', '_'));
            }
        }

        /// <summary>
        /// Reply-To is set first from the From address in angle brackets; if that throws, for
        /// example with no From set, SetMailer is skipped and the error is swallowed.
        /// </summary>
        public static void SetHeader(System.Net.Mail.MailMessage mailMessage, bool dynamicMailerName = false, string mailerName = null)
        {
            try
            {
                mailMessage.Headers.Set(@"Reply-To", string.Format(@"<{0}>", mailMessage.From.Address));

                SetMailer(mailMessage, dynamicMailerName, mailerName);
            }
            catch
            { }
        }

        private static void SetMailer(System.Net.Mail.MailMessage mailMessage, bool dynamicMailerName, string mailerName)
        {
            try
            {
                // Without dynamic naming a null mailerName falls back to StandardMailerName, while
                // any other value, even an empty string, is used as given; Headers.Set replaces an
                // existing X-Mailer.
                if (!dynamicMailerName)
                {
                    if (mailerName == null)
                        mailMessage.Headers.Set(@"X-Mailer", StandardMailerName);
                    else
                        mailMessage.Headers.Set(@"X-Mailer", mailerName);
                } else
                {
                    mailMessage.Headers.Set(@"X-Mailer", GenerateMailerName(mailerName));
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Maps MailerMode to header behaviour; a null or unknown mode takes the default branch and
        /// behaves like "default" and "user".
        /// </summary>
        public static void SetStandardHeader(C_SmtpOptions smtpOptions, System.Net.Mail.MailMessage mailMessage)
        {
            try
            {
                switch (smtpOptions.MailerMode)
                {
                    case @"default":
                        SetHeader(mailMessage, false, smtpOptions.MailerName);
                        break;
                    case @"user":
                        SetHeader(mailMessage, false, smtpOptions.MailerName);
                        break;
                    // Only Reply-To is set here; no X-Mailer is added, and any X-Mailer already on
                    // the message stays.
                    case "none":
                        mailMessage.Headers.Set(@"Reply-To", string.Format(@"<{0}>", mailMessage.From.Address));
                        break;
                    case "random":
                        // Random mode ignores MailerName and passes a null identifier, so the
                        // generated name has no identifier part.
                        SetHeader(mailMessage, true, null);
                        break;
                    default:
                        SetHeader(mailMessage, false, smtpOptions.MailerName);
                        break;
                }
            }catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
