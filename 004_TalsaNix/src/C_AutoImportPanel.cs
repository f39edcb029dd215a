/*
 * Shows the counters of one automatic import run in labels and, when usage limits are near or
 * exceeded, a coloured warning line with a help link. Only assigning AutoReaderCouner fills the
 * panel. The error-log link hands its click to OnShowLog subscribers, and the warning link opens a
 * help URL, passing any failure to C_Exception.ShowException.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using static TalsaNix.C_AutoReader;
using System.Diagnostics;



namespace TalsaNix
{
   public partial class C_AutoImportPanel : UserControl
   {
      private C_AutoReaderCounter _autoReaderCouner;
      /// <summary>
      /// Raised with the clicked link label as sender; the panel does not open the log itself.
      /// </summary>
      public event EventHandler OnShowLog;
      public C_AutoImportPanel()
      {
         InitializeComponent();
      }
      public C_AutoReaderCounter AutoReaderCouner
      {
         get
         {
            return _autoReaderCouner;
         }
         set
         {
            _autoReaderCouner = value;
            // Assigning null stores it but leaves the earlier label texts and warning as they
            // were.
            if (_autoReaderCouner != null)
            {
               this.labelEmailRecords.Text = _autoReaderCouner.InputSourcesProcessed.ToString();
               this.labelEmailReadCountVal.Text = _autoReaderCouner.ProcessedRecords.ToString();
               this.labelCommands.Text = _autoReaderCouner.SequencesDetected.ToString();
               this.labelSubscribedCountVal.Text = _autoReaderCouner.SubscribedCount.ToString();
               this.labelUnsubscribedCountVal.Text = _autoReaderCouner.UnsubscribedCount.ToString();
               this.labelWordNotFound.Text = _autoReaderCouner.WordNotFound.ToString();
               this.labelDetectedSubscribers.Text = _autoReaderCouner.SubscribersDetectedCount.ToString();
               this.labelSubscribersNotFound.Text = _autoReaderCouner.SubscribersNotFound.ToString();
               this.labelIgnored.Text = _autoReaderCouner.Ignored.ToString();
               this.labelExceptionsCount.Text = _autoReaderCouner.ErrorCount.ToString();
               this.labelStartTimeVal.Text = _autoReaderCouner.StartTime.ToString();
               this.labelEndTimeVal.Text = _autoReaderCouner.EndTime.ToString();
               this.labelTimeValue.Text = _autoReaderCouner.TotalTime.ToString();

               // Hidden first so a reused panel drops an earlier warning; only Warning and Exceed
               // show it again, and any other GetMessage result leaves it hidden.
               flowLayoutPanelWarning.Visible = false;
               
               switch(_autoReaderCouner.GetMessage())
               {
                  case C_AutoReaderCounter.TLimits.Warning:
                     labelWarning.Text = Properties.Resources.AutoImportLimitWarning;
                     labelWarning.ForeColor = Color.Orange;
                     flowLayoutPanelWarning.Visible = true;
                     break;
                  case C_AutoReaderCounter.TLimits.Exceed:
                     labelWarning.Text = Properties.Resources.AutoImportLimitExceeed;
                     labelWarning.ForeColor = Color.Red;
                     flowLayoutPanelWarning.Visible = true;
                     break;
               }
            }
         }
      }

      private void linkLabelErrorLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // With no subscriber the click does nothing.
         if (OnShowLog != null)
         {
            OnShowLog(sender, e);
         }
      }

      private void linkLabelWarning_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // Process.Start can throw, for example when no handler is registered for the URL, so the
         // error is shown instead of escaping the click handler.
         try
         {
            Process.Start(Properties.Resources.UrlAutoImport);
         }
         catch (Exception ex)
         {
            C_Exception.ShowException(ex);
         }
      }
   }
}
