/*
 * Holds the automatic backup settings as a serializable object whose properties each read and
 * write one backing field, with no checks. Backup starts disabled, while the question,
 * once-per-day and delete-old flags start true and the limit starts at 20.
 */
using System;

namespace TalsaNix
{
	[Serializable ()]
	public class C_AutoBackup
	{
		#region Fields

		private bool _enabled;

		#endregion Fields

		#region Properties

		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		public bool ShowQuestion
		{
			get { return this._showQuestion; }
			set { this._showQuestion = value; }
		}

		public bool OnePerDay
		{
			get { return this._onePerDay; }
			set { this._onePerDay = value; }
		}

		public bool DeleteOld
		{
			get { return this._deleteOld; }
			set { this._deleteOld = value; }
		}

		/// <summary>
		/// Any int is accepted here, including zero or negative values.
		/// </summary>
		public int BackupLimit
		{
			get { return this._backupLimit; }
			set { this._backupLimit = value; }
		}

		#endregion Properties

		#region Other (private)

		private bool _showQuestion = true;
		private bool _onePerDay = true;
		private bool _deleteOld = true;
		private int _backupLimit = 20;

		#endregion Other (private)
	}
}
