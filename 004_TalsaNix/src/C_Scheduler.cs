/*
 * Raises OnSchedule once when a chosen clock time arrives, using a WinForms timer that counts down
 * the remaining milliseconds. Setting ScheduledTime stops the timer, turns the gap from now into
 * ScheduledMiliseconds, and restarts the timer when Enabled is true. Each tick disables the timer
 * before it raises the event. A second timer reassigns ScheduledTime every seven days, so the
 * countdown is worked out again from the current time.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalsaNix
{
	/// <summary>
	/// Summary description for C_Scheduler.
	/// </summary>
	public class C_Scheduler : Component
	{
		#region Members

		private DateTime _scheduledTime = DateTime.MinValue;
		private int _scheduledMiliseconds;
		private bool _enabled;

		private DateTime _dateTimeStart = DateTime.MinValue;

		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.Timer timerSheduler;
		private System.Windows.Forms.Timer timerRenew;

		#endregion

		#region Constructors

		public C_Scheduler()
		{
			InitializeComponent();
		}

		public C_Scheduler( System.ComponentModel.IContainer container )
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			container.Add( this );
			InitializeComponent();
		}

		#endregion

		#region Events

		public event EventHandler OnSchedule;

		#endregion

		#region Properties

		public int ScheduledMiliseconds
		{
			get { return _scheduledMiliseconds; }
			set
			{
				try
				{
					_scheduledMiliseconds = value;
					// Negative values are clamped to 0. Timer.Interval rejects values below 1, so
					// a 0 ends in the catch, and _scheduledTime keeps its old value.
					if ( _scheduledMiliseconds < 0 ) _scheduledMiliseconds = 0;
					timerSheduler.Interval = _scheduledMiliseconds;
					_scheduledTime = DateTime.Now.AddMilliseconds( _scheduledMiliseconds );

				}
				catch
				{
					// nothing for now, just eat the exception
				}
			}
		}

		[Bindable(true), Browsable(true)]
		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
				// The timer runs only while enabled and a positive interval is set; assigning
				// false stops it.
				timerSheduler.Enabled = _enabled && ( ScheduledMiliseconds > 0 );
			}
		}

		[Bindable(true), Browsable(true)]
		public DateTime ScheduledTime
		{
			get { return _scheduledTime; }
			set
			{
				// Because the timer is stopped and the interval cleared first, a time in the past
				// leaves the scheduler idle, even when Enabled is set later. So does a time more
				// than int.MaxValue ms (about 24.8 days) ahead. Example: at 10:00:00, a value of
				// 10:00:30 sets an interval of 30000 ms.
				timerSheduler.Enabled = false;
				_scheduledMiliseconds = 0;

				_scheduledTime = value;
				// get the date and time
				_dateTimeStart = DateTime.Now;
				// if our scheduled date and time aren't in the past
				if ( _dateTimeStart <= _scheduledTime )
				{
					// compute the time difference between these two date and time
					TimeSpan timeSpan = _scheduledTime.Subtract( _dateTimeStart );
					// make sure the time span is within the limits for this timer
					if ( timeSpan.TotalMilliseconds < int.MaxValue )
					{
						// set the timer, this will cause a countdown until the scheduled
						// event is fired
						ScheduledMiliseconds = (int)timeSpan.TotalMilliseconds;
						// Restarts only if Enabled was set earlier; otherwise the interval is
						// armed and waits for Enabled = true.
						if (_enabled)
						{
							Enabled = true;
						}
					}
				}
			}
		}

		#endregion

		#region Events handlers

		private void timerSheduler_Tick( object sender, EventArgs e )
		{
			// we have been triggered, so remove the timer
			timerSheduler.Enabled = false;

			// if someone is listening, fire the event
			if ( OnSchedule != null )
			{
				// sender is the timer itself, not this scheduler.
				OnSchedule( sender, e );
			}
		}

		private void timerRenew_Tick( object sender, EventArgs e )
		{
			// Every 604800000 ms (seven days) this reassigns the same time, which works out the
			// remaining span from now again. A target beyond the 24.8-day limit is armed by a
			// later renewal once it comes within range. A target that has already passed leaves
			// the timer stopped.
			ScheduledTime = ScheduledTime;
		}

		#endregion

		#region Component Designer generated code

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerSheduler = new System.Windows.Forms.Timer( this.components );
			this.timerRenew = new System.Windows.Forms.Timer( this.components );
			// 
			// timerSheduler
			// 
			this.timerSheduler.Interval = 1000;
			this.timerSheduler.Tick += new System.EventHandler( this.timerSheduler_Tick );
			// 
			// timerRenew
			// 
			this.timerRenew.Enabled = true;
			this.timerRenew.Interval = 604800000;
			this.timerRenew.Tick += new System.EventHandler( this.timerRenew_Tick );
		}

		#endregion

	}
}
