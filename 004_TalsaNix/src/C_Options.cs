/*
 * Keeps the sending tool's options in one component: mail server, test recipient, spam-checker
 * path and mode, auto-backup plan and address-field mapping. LoadOptions fills the fields from a
 * shared C_Settings store and from the user-value store. SaveOptions writes the server, test
 * recipient and spam-checker values back through that same C_Settings object. The auto-backup plan
 * travels separately as serialized text under the user key "AutoBackup", and the field mapping is
 * reloaded from "Table_Address_Fields" on each LoadFieldMapping call. Run LoadOptions before
 * reading the properties, since until then most fields hold only their initial values.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Management;
using FirebirdSql.Data.FirebirdClient;
using System.Data.Odbc;
namespace TalsaNix
{
    public class C_Options : Component, INotifyPropertyChanged
    {

        #region Private data members
        /// <summary>
        /// Never assigned in this class; it stays null until a caller sets UserRights.
        /// </summary>
        C_UserRights _userRights;
        C_SmtpOptions _smtpOptions = new C_SmtpOptions();
        C_Settings _settings = new C_Settings();
        string _testEmailAddress;
        C_FieldMapping.C_FieldsAttributes _fieldsMap = new C_FieldMapping.C_FieldsAttributes();
        /// <summary>
        /// Null until LoadAutobackup runs or a caller assigns AutoBackup.
        /// </summary>
        C_AutoBackup _autoBackup;
        System.ComponentModel.IContainer components;
        #endregion
        //-------------------------------------------------------------------------------------
        #region Public properties
        public C_AutoBackup AutoBackup
        {
            get { return _autoBackup; }
            set { _autoBackup = value; }
        }
        public C_FieldMapping.C_FieldsAttributes FieldsMap
        {
            get { return _fieldsMap; }
            set { _fieldsMap = value; }
        }
        public C_FieldMapping.C_FieldsAttributes LoadFieldMapping()
        {
            // Replaces the current mapping with a fresh load, so edits made through FieldsMap are
            // dropped; the new object is also returned.
            _fieldsMap = C_FieldMapping.LoadFieldsMapping("Table_Address_Fields");
            return _fieldsMap;
        }
        public void LoadAutobackup()
        {
            try
            {
                // When this returns null, a new default plan is created below instead of
                // deserializing.
                object fx = C_Functions.GetUserValueString("AutoBackup", null);
                if (fx != null)
                {
                    // If the result is not a C_AutoBackup, the current plan is kept. Any exception
                    // while reading or deserializing is caught and ignored, so the previous value,
                    // possibly null, also survives a failure.
                    C_AutoBackup fAutobackup = C_Serialization.Deserialize(fx.ToString(), typeof(C_AutoBackup)) as C_AutoBackup;
                    if (fAutobackup != null)
                        _autoBackup = fAutobackup;
                }
                else
                {
                    _autoBackup = new C_AutoBackup();
                }
            }
            catch
            {
            }
        }
        public void SaveAutobackup()
        {
            // Writes to the same "AutoBackup" key that LoadAutobackup reads. Errors are passed
            // on, so the caller learns when nothing was stored.
            Exception error = C_Functions.SetUserValue("AutoBackup", C_Serialization.Serialize(_autoBackup));
            if (error != null)
            {
                throw error;
            }
        }
        /// <summary>
        /// Read-only: one store object, created with the component, is shared by LoadOptions and
        /// SaveOptions.
        /// </summary>
        public C_Settings Settings
        {
            get
            {
                return _settings;
            }
        }
        public C_SmtpOptions SmtpOptions
        {
            get { return _smtpOptions; }
            set { _smtpOptions = value; }
        }


        public C_UserRights UserRights
        {
            get { return _userRights; }
            set { _userRights = value; }
        }
        [Browsable(true), Bindable(true)]
        public string TestEmailAddress
        {
            get { return _testEmailAddress; }
            set { _testEmailAddress = value; }
        }
        /// <summary>
        /// These are the values until LoadOptions runs; it overwrites both.
        /// </summary>
        string _antispamPath = "Spamassassin";
        string _antispamMode = "LOCAL";
        [Browsable(true), Bindable(true)]
        public string AntispamMode
        {
            get
            { return _antispamMode; }
            set
            { _antispamMode = value; }
        }

        [Browsable(true), Bindable(true)]
        public string AntispamPath
        {
            get
            {
                string fPath = _antispamPath;
                return fPath;
            }
            set
            { _antispamPath = value; }
        }
        #endregion
        //-------------------------------------------------------------------------------------
        #region Public Members
        public void LoadOptions()
        {
            
            // SMTP settings are kept as one XML string under "SmtpServer" and parsed into the
            // existing C_SmtpOptions object.
            SmtpOptions.LoadFromXml(_settings.GetValue("SmtpServer"));
            _testEmailAddress = _settings.GetValue("TestEmailAddress");
            // The path is always rebuilt from the program's folder rather than read from settings.
            // For example, a program started from D:\Tools gives
            // D:\Tools\SpamAssassin\spamassassin.exe.
            _antispamPath = Application.StartupPath + "\\SpamAssassin\\spamassassin.exe";
            _antispamMode = _settings.GetValue("AntispamMode");
            // The auto-backup plan and field mapping load here, but SaveOptions does not write
            // them; SaveAutobackup stores the plan.
            LoadAutobackup();
            LoadFieldMapping();
        }
        public void SaveOptions()
        {
            // Writes each key in the form LoadOptions reads it, with the SMTP settings turned back
            // into XML.
            _settings.SetValue("SmtpServer", SmtpOptions.ToXmlString(), 0);
            _settings.SetValue("TestEmailAddress", TestEmailAddress, 0);
            _settings.SetValue("AntispamPath", AntispamPath, 0);
            _settings.SetValue("AntispamMode", AntispamMode, 0);
        }
        #endregion
        //-------------------------------------------------------------------------------------
        #region Constructor/ Destructor
        public C_Options()
        {
            InitializeComponent();
        }
        public C_Options(IContainer container)
        {
            // Registering with the container lets it dispose this component together with its
            // other members.
            container.Add(this);

            InitializeComponent();
        }
        #endregion

        //-------------------------------------------------------------------------------------
        #region PropertyChanged event
        PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Occurs when the value of a component's property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free subscribe: read the delegate, combine it with the new handler, and
                // swap the result in only if the field still holds what was read. If another
                // thread changed it meanwhile, CompareExchange returns the newer value and the
                // loop retries with it.
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler comparand;
                do
                {
                    comparand = handler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propertyChanged, value2, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler comparand;
                do
                {
                    comparand = handler;
                    // Same retry loop as add, using Delegate.Remove; removing a handler that is
                    // not attached leaves the list unchanged.
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propertyChanged, value2, comparand);
                }
                while (handler != comparand);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.ComponentModel.INotifyPropertyChanged.PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        void OnPropertyChanged(string propertyName)
        {
            // Raises the event, with this component as sender, only when at least one handler is
            // attached.
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        //-------------------------------------------------------------------------------------
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container made in InitializeComponent only on explicit disposal, not
            // from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        //-------------------------------------------------------------------------------------
    }
}
