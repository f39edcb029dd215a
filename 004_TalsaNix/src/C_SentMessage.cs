namespace TalsaNix
{
	using System;
	using System.Data;
	using System.Data.Common;

	using System.Net.Mail;

	/// <summary>
	/// Class that prepares a message to send
	/// </summary>
	public class C_SentMessage
	{	//-----
		/// <summary>
		/// Guid.Empty means no series, campaign or subscriber is known.
		/// </summary>
		private Guid _seriesGuid = Guid.Empty;
		private Guid _campaignGuid = Guid.Empty;
		private Guid _subscriberGuid = Guid.Empty;
		private string _emailTo;
		private DataRow _dataRowSubscriber;
		private int _recordCount;
		private int _recordPosition;
		private int _maxMessageCount;
		/// <summary>
		/// The sending time is taken once, when the object is built, not when the message is
		/// actually sent.
		/// </summary>
		private DateTime _sendingTime = C_Data.InternetTime;
		private SentTypeEnum _sentType;
		//	
		private bool _canceled;
		//
		private MailMessage _mailMessage = null;
		//
		private DbConnection _dbConnection = null;
		//
		private TMessageSendMode _messageSendMode;
		//--enums
		public enum SentTypeEnum	{Test, Final}
		//
		public enum TMessageSendMode	{None, Cancel, Last}
		#region // Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public C_SentMessage(
			Guid campaignGuid,	
			Guid subscriberGuid,
			Guid seriesGuid,
			DataRow dataRowSubscriber, 
			SentTypeEnum sentType, 
			int recordCount, 
			int recordPosition, 
			int messageCount,
			MailMessage mailMessage,
			bool canceled,
			TMessageSendMode messageSendMode)
		{
			_sentType =sentType; 
			_messageSendMode = messageSendMode;
			_campaignGuid = campaignGuid;
			_subscriberGuid = subscriberGuid;
			_dataRowSubscriber = dataRowSubscriber;
			_seriesGuid = seriesGuid;
			// The recipient address is read from the subscriber row's Subs_Email field, so the row
			// must carry that column.
			_emailTo = Global_FunLib.GetFieldValueString(dataRowSubscriber, 
				"Subs_Email");
			_recordCount =recordCount;
			_recordPosition =recordPosition;
			// The messageCount argument is stored as the daily maximum, not as a running count.
			_maxMessageCount =messageCount;
			_mailMessage = mailMessage;
			_canceled = canceled;
		} //Constructor
		#endregion

		#region // Properties
		/// <summary>
		/// Is send message canceled
		/// </summary>
		public bool Canceled
		{	get {return _canceled;}
			set {_canceled = value;}
		} //Canceled

		/// <summary>
		/// Property MessageSendMode
		/// </summary>
		public TMessageSendMode MessageSendMode
		{	get {return _messageSendMode;}
			set {_messageSendMode = value;}
		} //MessageSendMode

		/// <summary>
		/// Property MailMessage
		/// </summary>
		public MailMessage MailMessage
		{	get {return _mailMessage;}
		} //MailMessage

		/// <summary>
		/// Property SentType
		/// </summary>
		public SentTypeEnum SentType
		{	get{ return _sentType;}
		} //SentType

		/// <summary>
		/// Sending time for the message
		/// </summary>
		public DateTime SendingTime
		{	get{return _sendingTime;}
		} //SendingTime

		/// <summary>
		/// Series guid
		/// </summary>
		public Guid SeriesGuid
		{	get{ return _seriesGuid;}
		} //SeriesGuid

		/// <summary>
		/// Campaign guid
		/// </summary>
		public Guid CampaignGuid
		{	get{ return _campaignGuid;}
		} //CampaignGuid

		/// <summary>
		/// Subscriber guid
		/// </summary>
		public Guid SubscriberGuid
		{	get{return _subscriberGuid;}
		} //SubscriberGuid

		/// <summary>
		/// Email form
		/// </summary>
		public string EmailTo
		{	get {return _emailTo;}
		} //EmailTo

		/// <summary>
		/// Record count for campaign
		/// </summary>
		public int RecordCount
		{	get{return _recordCount;}
		} //RecordCount

		/// <summary>
		/// Position in record count
		/// </summary>
		public int RecordPosition
		{	get{return _recordPosition;}
		} //RecordPosition

		/// <summary>
		/// Maximum allowed messages in one day
		/// </summary>
		public int MaxMessageCount
		{	get {return _maxMessageCount;}
		} //MaxMessageCount
		#endregion
	} //C_SentMessage
}
