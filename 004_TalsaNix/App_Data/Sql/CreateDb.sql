CREATE DATABASE [EvraLiaEmaDBNew];
GO
USE [EvraLiaEmaDBNew];
GO
CREATE TABLE Table_VersionDB (
  VerDb_Guid nvarchar(32) NULL,
  VerDB_VersionDB nvarchar(20) NULL,
  VerDB_VersionClient nvarchar(20) NULL,
  VerDB_VersionFactory nvarchar(20) NULL
);
GO
INSERT INTO Table_VersionDB (VerDb_Guid, VerDB_VersionDB) VALUES ('AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA', '0.0.0.13');
GO
CREATE TABLE Table_User (
  User_ID int IDENTITY(1,1) NOT NULL,
  User_Guid nvarchar(32) NOT NULL PRIMARY KEY,
  User_Login nvarchar(100) NULL,
  User_Name nvarchar(100) NULL,
  User_Password nvarchar(256) NULL,
  User_Active bit NULL,
  User_Admin bit NULL,
  User_Rights nvarchar(max) NULL
);
GO
CREATE UNIQUE INDEX IX_Table_User_Login ON Table_User (User_Login);
GO
CREATE TABLE Table_Setting (
  Set_Id int IDENTITY(1,1) NOT NULL,
  Set_Guid nvarchar(32) NOT NULL PRIMARY KEY,
  Set_UserGuid nvarchar(32) NULL,
  Set_CampaignGuid nvarchar(32) NULL,
  Set_GroupName nvarchar(100) NULL,
  Set_Name nvarchar(200) NULL,
  Set_Value nvarchar(max) NULL,
  Set_DataType nvarchar(100) NULL,
  Set_OrderIndex int NULL,
  Set_Status nvarchar(50) NULL,
  Set_TypeName nvarchar(100) NULL
);
GO
CREATE TABLE Table_Computer (
  Pc_ID int IDENTITY(1,1) NOT NULL,
  Pc_Guid nvarchar(32) NOT NULL PRIMARY KEY,
  Pc_ComputerGuid nvarchar(32) NULL,
  Pc_ComputerName nvarchar(100) NULL,
  Pc_SchedulingEnabled datetime NULL,
  Pc_SchedulingEnabledDate datetime NULL,
  Pc_SchedulingOrderNo int NULL,
  Pc_DateTimeLogin datetime NULL,
  Pc_CommandName nvarchar(100) NULL,
  Pc_CommandStartTime datetime NULL,
  Pc_CheckInterval int NULL,
  Pc_LastTimeCheck datetime NULL,
  Pc_NextTimeCheck datetime NULL,
  Pc_TaskName nvarchar(200) NULL,
  Pc_TaskGuid nvarchar(32) NULL,
  Pc_TaskStartTime datetime NULL
);
GO
CREATE TABLE Table_Subscriber (
  Subs_ID int IDENTITY(1,1) NOT NULL,
  Subs_GUID nvarchar(32) NOT NULL PRIMARY KEY,
  Subs_Email nvarchar(254) NULL,
  Subs_FirstName nvarchar(100) NULL,
  Subs_MiddleName nvarchar(100) NULL,
  Subs_LastName nvarchar(100) NULL,
  Subs_Salutation nvarchar(100) NULL,
  Subs_Company nvarchar(100) NULL,
  Subs_Title nvarchar(30) NULL,
  Subs_Occupation nvarchar(40) NULL,
  Subs_PhoneNumber nvarchar(30) NULL,
  Subs_FaxNumber nvarchar(30) NULL,
  Subs_MobileNumber nvarchar(30) NULL,
  Subs_Street nvarchar(120) NULL,
  Subs_City nvarchar(80) NULL,
  Subs_State nvarchar(80) NULL,
  Subs_Country nvarchar(80) NULL,
  Subs_PostalCode nvarchar(10) NULL,
  Subs_CountryCode nvarchar(3) NULL,
  Subs_Text1 nvarchar(100) NULL,
  Subs_Text2 nvarchar(100) NULL,
  Subs_Text3 nvarchar(100) NULL,
  Subs_CreditCard nvarchar(32) NULL,
  Subs_Code nvarchar(32) NULL,
  Subs_Credit decimal(18,4) NULL,
  Subs_Discount decimal(18,4) NULL,
  Subs_Number1 decimal(18,4) NULL,
  Subs_Number2 decimal(18,4) NULL,
  Subs_BarCode nvarchar(128) NULL,
  Subs_Gender nvarchar(1) NULL,
  Subs_Status nvarchar(20) NULL,
  Subs_DateAdded datetime NULL,
  Subs_DateUnsubscribe datetime NULL,
  Subs_DateStatusChange datetime NULL,
  Subs_DateOfBirth datetime NULL,
  Subs_Import_GUID nvarchar(32) NULL,
  Subs_ReturnCount int NULL DEFAULT 0,
  Subs_ReturnBackDateReceived datetime NULL
);
GO
CREATE UNIQUE INDEX IX_SubsEmail ON Table_Subscriber (Subs_Email);
GO
CREATE TABLE Table_SubscriberList (
  SubsL_ID int IDENTITY(1,1) NOT NULL,
  SubsL_GUID nvarchar(32) NOT NULL PRIMARY KEY,
  SubsL_Name nvarchar(200) NULL,
  SubsL_CampaignGroup_ID nvarchar(max) NULL,
  SubsL_PopGuid nvarchar(32) NULL
);
GO
CREATE TABLE Table_SubscriberBind (
  SubsB_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  SubsB_Subscriber_GUID nvarchar(32) NOT NULL,
  SubsB_SubscriberList_GUID nvarchar(32) NOT NULL,
  SubsB_DateSubscribe datetime NULL
);
GO
CREATE INDEX IX_Table_SubscriberBind_Subscriber ON Table_SubscriberBind (SubsB_Subscriber_GUID);
GO
CREATE UNIQUE INDEX IX_Table_SubscriberBind_Unique ON Table_SubscriberBind (SubsB_SubscriberList_GUID, SubsB_Subscriber_GUID);
GO
CREATE TABLE Table_SubscriberListBind (
  SubsLB_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  SubsLB_Campaign_GUID nvarchar(32) NOT NULL,
  SubsLB_SubscriberList_GUID nvarchar(32) NOT NULL
);
GO
CREATE TABLE Table_CampaignGroup (
  CampG_ID int IDENTITY(1,1) NOT NULL,
  CampG_GUID nvarchar(32) NOT NULL PRIMARY KEY,
  CampG_NAME nvarchar(200) NULL,
  CampG_UserGUIDs nvarchar(max) NULL
);
GO
CREATE TABLE Table_Campaign (
  Camp_ID int IDENTITY(1,1) NOT NULL,
  Camp_GUID nvarchar(32) NOT NULL PRIMARY KEY,
  Camp_Name nvarchar(200) NULL,
  Camp_Description nvarchar(max) NULL,
  Camp_Subject nvarchar(500) NULL,
  Camp_FromName nvarchar(200) NULL,
  Camp_FromEmail nvarchar(254) NULL,
  Camp_TestEmail nvarchar(254) NULL,
  Camp_Number nvarchar(200) NULL,
  Camp_GroupId int NULL,
  Camp_DateCreated datetime NULL,
  Camp_DateModified datetime NULL,
  Camp_DateLastRun datetime NULL,
  Camp_DateSchedule datetime NULL,
  Camp_BodyHtml nvarchar(max) NULL,
  Camp_BodyText nvarchar(max) NULL,
  Camp_BodySearch nvarchar(max) NULL,
  Camp_Scripts nvarchar(max) NULL,
  Camp_EmailFilter nvarchar(max) NULL,
  Camp_MessageType nvarchar(50) NULL,
  Camp_Mime varbinary(max) NULL,
  Camp_PlainTextOnly bit NULL
);
GO
CREATE TABLE Table_File (
  File_Id int IDENTITY(1,1) NOT NULL,
  File_Guid nvarchar(32) NOT NULL PRIMARY KEY,
  File_Campaign_Guid nvarchar(32) NULL,
  File_Type nvarchar(100) NULL,
  File_Group nvarchar(100) NULL,
  File_Name nvarchar(260) NULL,
  File_FileName nvarchar(260) NULL,
  File_Identifier nvarchar(260) NULL,
  File_Idetifier nvarchar(260) NULL,
  File_Content varbinary(max) NULL,
  File_Date datetime NULL,
  File_Path nvarchar(500) NULL,
  File_Status nvarchar(50) NULL,
  File_Memo nvarchar(max) NULL,
  File_InLine bit NULL
);
GO
CREATE TABLE Table_SentMessage (
  SentM_Id int IDENTITY(1,1) NOT NULL,
  SentM_Guid nvarchar(32) NOT NULL PRIMARY KEY,
  SentM_SeriesGuid nvarchar(32) NULL,
  SentM_CampaignGUID nvarchar(32) NULL,
  SentM_SubscriberGuid nvarchar(32) NULL,
  SentM_Email nvarchar(254) NULL,
  SentM_Time datetime NULL,
  SentM_ComputerName nvarchar(100) NULL,
  SentM_SentType nvarchar(1) NULL,
  SentM_ErrorMessage nvarchar(max) NULL
);
GO
CREATE INDEX IX_Table_SentMessage_Campaign ON Table_SentMessage (SentM_CampaignGUID);
GO
CREATE TABLE Table_Unsubscribe (
  Unsub_ID int IDENTITY(1,1) NOT NULL,
  Unsub_Guid nvarchar(32) NOT NULL PRIMARY KEY,
  Unsub_Email nvarchar(254) NULL,
  Unsub_SubsLGuid nvarchar(32) NULL,
  Unsub_Date datetime NULL
);
GO
CREATE UNIQUE INDEX IX_Table_Unsubscribe_Unique ON Table_Unsubscribe (Unsub_Email, Unsub_SubsLGuid);
GO
CREATE TABLE Table_BlockList (
  Block_ID int IDENTITY(1,1) NOT NULL,
  Block_GUID nvarchar(32) NOT NULL PRIMARY KEY,
  Block_Address nvarchar(254) NULL,
  Block_Domain bit NULL
);
GO
CREATE UNIQUE INDEX IX_Table_BlockList_Address ON Table_BlockList (Block_Address);
GO
CREATE TABLE Table_Template (
  Eml_ID int IDENTITY(1,1) NOT NULL,
  Eml_Guid nvarchar(32) NOT NULL PRIMARY KEY,
  Eml_Name nvarchar(200) NULL,
  Eml_TemplateName nvarchar(200) NULL,
  Eml_Content varbinary(max) NULL,
  Eml_UserTemplate bit NULL,
  Eml_Language nvarchar(10) NULL,
  Eml_Version nvarchar(20) NULL,
  Eml_DateTime datetime NULL
);
GO
CREATE TABLE Table_IncomingEmail (
  Down_ID int IDENTITY(1,1) NOT NULL,
  Down_Guid nvarchar(32) NOT NULL PRIMARY KEY,
  Down_Server nvarchar(100) NULL,
  Down_LoginName nvarchar(100) NULL,
  Down_FolderUid nvarchar(50) NULL,
  Down_MessageUid nvarchar(150) NULL,
  Down_BodyHtml nvarchar(max) NULL,
  Down_BodyText nvarchar(max) NULL,
  Down_DateSend datetime NULL,
  Down_DateReceived datetime NULL,
  Down_DateRead datetime NULL,
  Down_Code nvarchar(100) NULL,
  Down_Command nvarchar(100) NULL,
  Down_Parameter nvarchar(max) NULL,
  Down_CommandGuid nvarchar(32) NULL,
  Down_EmailFrom nvarchar(254) NULL,
  Down_Subject nvarchar(max) NULL,
  Down_Mime varbinary(max) NULL,
  Down_DownloadSerial nvarchar(32) NULL,
  Down_ReturnBack bit NULL,
  Down_ReturnBackEmail nvarchar(254) NULL,
  Down_Delete bit NULL
);
GO
CREATE UNIQUE INDEX IX_Table_IncomingEmail_Unique ON Table_IncomingEmail (Down_Server, Down_LoginName, Down_FolderUid, Down_MessageUid);
GO
CREATE TABLE Table_Pop (
  Pop_ID int IDENTITY(1,1) NOT NULL,
  Pop_Guid nvarchar(32) NOT NULL PRIMARY KEY,
  Pop_AccountName nvarchar(200) NULL,
  Pop_Description nvarchar(max) NULL,
  Pop_Email nvarchar(254) NULL,
  Pop_Server nvarchar(200) NULL,
  Pop_LoginName nvarchar(200) NULL,
  Pop_Password nvarchar(256) NULL,
  Pop_Port nvarchar(10) NULL,
  Pop_ServerType nvarchar(20) NULL,
  Pop_AuthenticationMethod nvarchar(20) NULL,
  Pop_Folder nvarchar(200) NULL,
  Pop_FolderFriendly nvarchar(200) NULL,
  Pop_ReturnConditions nvarchar(max) NULL,
  Pop_UseSsl bit NULL,
  Pop_DeleteMessage bit NULL,
  Pop_RememberPassword bit NULL,
  Pop_FolderId int NULL,
  Pop_Enabled bit NULL,
  Pop_IsDefault bit NULL,
  Pop_EncryptionType nvarchar(20) NULL
);
GO
CREATE TABLE Table_Word (
  Word_ID int IDENTITY(1,1) NOT NULL,
  Word_GUID nvarchar(32) NOT NULL PRIMARY KEY,
  Word_Word nvarchar(200) NULL,
  Word_Command nvarchar(10) NULL,
  Word_SubjectFormat nvarchar(200) NULL,
  Word_SubscriberListGuid nvarchar(32) NULL,
  Word_Unlocked bit NULL
);
GO
CREATE TABLE Table_ImportSet (
  IMP_ID int IDENTITY(1,1) NOT NULL,
  IMP_GUID nvarchar(32) NOT NULL PRIMARY KEY,
  IMP_TYPE nvarchar(20) NULL,
  IMP_URI nvarchar(500) NULL,
  IMP_Login nvarchar(254) NULL,
  IMP_PASSWORD nvarchar(256) NULL,
  IMP_CODEPAGE int NULL,
  IMP_ERRORBREAK bit NULL,
  IMP_Enabled bit NULL
);
GO
CREATE TABLE Table_Imported (
  SIM_GUID nvarchar(64) NOT NULL PRIMARY KEY,
  SIM_TYPE nvarchar(10) NULL,
  SIM_SUBSCRIBER nvarchar(254) NULL,
  SIM_DATA nvarchar(max) NULL,
  SIM_DATE datetime NULL,
  SIM_SERIEGUID nvarchar(32) NULL
);
GO
CREATE TABLE Table_Log (
  Log_ID int IDENTITY(1,1) NOT NULL,
  Log_Guid nvarchar(32) NOT NULL PRIMARY KEY,
  Log_Type nvarchar(100) NULL,
  Log_Command nvarchar(max) NULL,
  Log_Message nvarchar(max) NULL,
  Log_Data nvarchar(max) NULL,
  Log_Date datetime NULL
);
GO
