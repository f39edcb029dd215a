/*
 * Shows an exception in a modal, topmost dialog and remembers the last one for later reporting.
 * The static ShowException overloads pass the exception through C_ExceptionFilter.Check and store
 * its text with a minute-precision timestamp in user settings through ExceptionSave. They then
 * build the dialog, whose constructor runs Check again and assigns the Exception property to fill
 * the message and detail boxes. GetLastException reads the stored pair back as a short
 * HTML-encoded summary. Inside the dialog, the details checkbox resizes the form, and the send
 * button and report link copy the details text out.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TalsaNix;
using System.Globalization;
using System.Reflection;
using System.Diagnostics;
using System.Management;
using System.Web;
using System.Resources;
using System.Threading;


using System.ServiceModel.Security;
using System.ServiceModel;

public partial class C_Exception : I_Form {

    public delegate void SetClipboardDataDelegate(string text);

    private Exception _exception;
    private int _smallHeight;
    /// <summary>
    /// Extra height added when the details panel is shown; SetFormSize adds it to panelBase.Height.
    /// </summary>
    private int _detailsHeight = 200;
    private string _appName = Assembly.GetExecutingAssembly().GetName().Name.ToString();

    public Exception Exception
    {
        get { return _exception; }
        // Requires a non-null value: the null check below only guards the rewrap, while the
        // message boxes further down read Exception.Message unconditionally.
        set
        {
            _exception = value;

            //NetFx 3.5 for MelreNo
            if (_exception != null)
            {
                // Both sides are lowercased, so the match ignores case. The original becomes
                // InnerException, so its full text still reaches the details box below while the
                // hint becomes the visible message.
                if (_exception.ToString().ToLower().Contains("Could not load file or assembly 'System.Core, Version=3.5.0.0".ToLower()))
                {
                    // Slovak and Czech UI cultures get the Slovak hint; every other culture gets
                    // the English one.
                    if ((System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() == "sk") | (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() == "cs"))
                    {
                        _exception = new System.Exception("Skontrolujte, prosím, či máte povolený .NET Framework 3.5.", _exception);
                    }
                    else
                    {
                        _exception = new System.Exception("Please check, if you have .NET Framework 3.5 feature enabled.", _exception);
                    }
                }
            }


            textBoxMessage.Text = Exception.Message;
			// Only the Message of this wrapper is used, so the details hold the top-level message,
			// then the outer stack trace, then the full inner exception text.
			FormatException ex = new FormatException(Exception.Message,Exception.InnerException );
            textBoxDetails.Text = ex.Message + "\r\n" + _exception.StackTrace;
            if (Exception.InnerException != null) textBoxDetails.Text += "\r\n" + Exception.InnerException;
            // Gives the OK button focus, so Enter closes the dialog at once.
            buttonOk.Select();

        }
    }

    public C_Exception(Exception ex)
    {
        InitializeComponent();
        _smallHeight = this.Height - _detailsHeight;

        // Check runs here as well as in ShowException, so a dialog built directly with this
        // constructor still gets filtered input.
        Exception = C_ExceptionFilter.Check(ex);
        this.Text = _appName  + " " + TalsaNix.Properties.Resources.ErrorDialogTitle;
    }

    public static void ShowException(Exception ex)
    {
        if (ex != null)
        {

            ex = C_ExceptionFilter.Check(ex);
            ExceptionSave(ex);

            // Any failure building or showing the dialog is swallowed; the exception has already
            // been saved, so GetLastException can still report it.
            try
            {
                C_Exception dlg = new C_Exception(ex);
                dlg.ShowDialog();

            }
            catch
            {


            }
        }
    }

    /// <summary>
    /// Same flow as the parameterless overload, but the dialog is modal to owner.
    /// </summary>
    public static void ShowException(IWin32Window owner, Exception ex)
    {
        if (ex != null)
        {


            ex = C_ExceptionFilter.Check(ex);
            ExceptionSave(ex);

            try
            {
                C_Exception dlg = new C_Exception(ex);
                dlg.ShowDialog(owner);

            }
            catch
            {


            }
        }
    }

	public static void ExceptionSave(Exception ex)
    {
        try
        {
            string exceptionText = ex.ToString();

            C_Functions.SetUserValue("LastException", exceptionText);
            // The yyMMddHHmm format gives ten digits with minute precision; GetLastException
            // parses this exact format back.
            C_Functions.SetUserValue("Event", DateTime.Now.ToString("yyMMddHHmm"));

        }
        catch
        {

        }
    }

	/// <summary>
	/// Returns "T=&lt;timestamp&gt;,E=&lt;text&gt;" for an exception saved within the last three
	/// days. A missing timestamp sets dateOk to false, so the stored text is skipped, and a
	/// timestamp older than three days clears s.
	/// </summary>
	public static string GetLastException()
    {
        string s = "";

        try
        {

            bool dateOk = true; 
            DateTime dt = DateTime.MinValue;
            try
            {
                s = C_Functions.GetUserValueString("Event", null); 
                if (!string.IsNullOrEmpty(s))
                {
                    // If the stored timestamp cannot be parsed, dateOk stays true and dt stays
                    // DateTime.MinValue, so the result carries T=0101010000.
                    if (DateTime.TryParseExact(s,"yyMMddHHmm",null,DateTimeStyles.AllowWhiteSpaces,out dt) )
                    {
                        if ( dt < DateTime.Now.AddDays(-3))
                        {
                            dateOk = false;
                            s = "";
                        }
                    }
                }
                else
                {
                    dateOk=false;
                }
            }
            catch 
            {
            }

            if (dateOk)
            {
                s = C_Functions.GetUserValueString("LastException", null );
                if ( s != null )
                {
                    int pos = s.IndexOf("line", StringComparison.CurrentCultureIgnoreCase);
                    
                    if (pos >= 0)
                    {
                        int pos2 = s.IndexOf("   at ", pos);
                        if ( pos2 >= 0 )
                        {
                            s = s.Substring(0, pos2);
                        }

                    }
                    s = string.Format("T={0},E={1}",dt.ToString("yyMMddHHmm"), s);
                }
                
            }

            // Every path that reaches here is encoded, so the caller can embed the result in HTML.
            s = HttpUtility.HtmlEncode(s);

        }
        catch
        {
        }
        
        return s;
    }

    private void checkBoxShowDetails_CheckedChanged(object sender, EventArgs e)
    {
        SetFormSize();
    }

    /// <summary>
    /// Checked: shows the details panel and lets the form grow from panelBase.Height plus
    /// _detailsHeight up to 800x600. Unchecked: hides the panel and pins minimum and maximum height
    /// to panelBase.Height, and maximum width to the minimum width, so the collapsed form cannot be
    /// resized.
    /// </summary>
    private void SetFormSize()
    {
        panelDetails.Visible = checkBoxShowDetails.Checked;
        

        if (checkBoxShowDetails.Checked)
        {
            this.MinimumSize = new Size(this.MinimumSize.Width,panelBase.Height +  _detailsHeight);
            this.MaximumSize = new Size(800, 600);
            
            this.Height = panelBase.Height + _detailsHeight;
        }
        else
        {
            this.MinimumSize = new Size(this.MinimumSize.Width, panelBase.Height);
			this.Height = panelBase.Height;
            this.MaximumSize = new Size(this.MinimumSize.Width, this.Height);
        }
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void FormException_Load(object sender, EventArgs e)
    {
        // Sizes the form from the checkbox state as the dialog first appears.
        SetFormSize();
        
    }

    private void FormException_KeyDown(object sender, KeyEventArgs e)
    {
        // KeyValue 83 is Keys.S, so Ctrl+S replaces the details with the outer and inner stack
        // traces only, dropping the messages, and expands the details panel.
        if (e.Control && e.KeyValue == 83 )
        {
            textBoxDetails.Text = Exception.StackTrace;
            if (Exception.InnerException != null) textBoxDetails.Text += "\r\n" + Exception.InnerException.StackTrace;
            checkBoxShowDetails.Checked = true;
        }
    }

    private void FormException_KeyPress(object sender, KeyPressEventArgs e)
    {
    }

    private void FormException_Resize(object sender, EventArgs e)
    {
        
    }

    private void FormException_ResizeEnd(object sender, EventArgs e)
    {
        
    }

    private void buttonSend_Click(object sender, EventArgs e)
    {
        try
        {
            // Copies the details text only; nothing is sent anywhere, and failures are ignored.
            SetClipboardData(textBoxDetails.Text);
        }
        catch
        {
            
        }
        
    }

    public void SetClipboardData(string text)
    {
        Thread t;
        try
        {
            // Clipboard access needs an STA thread. Join blocks until the copy finishes, and
            // exceptions raised inside the thread are swallowed there.
            t = new Thread(() => { try { Clipboard.SetText(text); } catch { } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            t = null;
        }
        catch
        {
            
        }
    }

    private void linkLabelReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {

        try
        {
            // The details go onto the clipboard as well as into the URL; a clipboard failure does
            // not stop the URL step.
            Clipboard.SetText(textBoxDetails.Text);
        }
        catch
        {
        }

        try
        {
            // The details are escaped as URI data and placed into the UrlErrorReport resource
            // format, whose first argument is the title built from product name and version.
            // Process.Start then hands the URL to the shell, and any failure is ignored.
            string text = Uri.EscapeDataString(textBoxDetails.Text);
            string url = string.Format(TalsaNix.Properties.Resources.UrlErrorReport
                                                , string.Format(TalsaNix.Properties.Resources.BugReportTitle, Application.ProductName, Application.ProductVersion)
                                                , text);
            Process.Start(url);
        }
        catch
        {
        }
    }



}
