/*
 * Builds a typed DataSet with five tables: campaigns, subscriber lists, subscribers and two
 * binding tables. Four relations on string GUID columns chain them: Campaign to SubscriberListBind
 * to SubscriberList to SubscriberBind to Subscriber. Both constructors run Init, which calls
 * InitializeComponent inside a BeginInit/EndInit pair. Init then re-ends each table's
 * initialisation with the relations detached. Foreign-key constraints declared on the tables
 * cascade updates and deletes from parent rows to child rows.
 */
using System;
using System.ComponentModel;
using System.Data;
namespace TalsaNix
{
	///<summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	public class C_DataSetCampaingSubscriber : DataSet {
		
		private global::System.ComponentModel.IContainer components;

		private global::System.Data.DataTable dataTableCampaign;

		private global::System.Data.DataColumn dataColumnCamp_ID;

		private global::System.Data.DataColumn dataColumnCamp_GUID;

		private global::System.Data.DataTable dataTableSubscriberList;

		private global::System.Data.DataColumn dataColumnSubsL_GUID;

		private global::System.Data.DataColumn dataColumnSubsL_ID;

		private global::System.Data.DataTable dataTableSubscriber;

		private global::System.Data.DataColumn dataColumnSubs_GUID;

		private global::System.Data.DataColumn dataColumnSubs_ID;

		private global::System.Data.DataTable dataTableSubscriberBind;

		private global::System.Data.DataTable dataTableSubscriberListBind;

		private global::System.Data.DataColumn dataColumnSubsB_ID;

		private global::System.Data.DataColumn dataColumnSubsLB_ID;

		private global::System.Data.DataColumn dataColumnSubsB_SubscriberList_GUID;

		private global::System.Data.DataColumn dataColumnSubsB_Subscriber_GUID;

		private global::System.Data.DataColumn dataColumnSubsLB_Campaign_GUID;

		private global::System.Data.DataColumn dataColumnSubsLB_SubscriberList_GUID;

		public C_DataSetCampaingSubscriber() {
			this.Init();
		}
		
		public C_DataSetCampaingSubscriber(global::System.ComponentModel.IContainer container) {
			container.Add(this);
			this.Init();
		}
		
		private void Init() {
			try {
				this.BeginInit();
				this.InitializeComponent();
				// Relations are copied out and cleared so each table can finish its own
				// initialisation without them; the same relation objects are added back after the
				// loop.
				global::System.Data.DataRelation[] relations = new global::System.Data.DataRelation[this.Relations.Count];
				this.Relations.CopyTo(relations, 0);
				this.Relations.Clear();
				global::System.Data.Constraint[] constraints;
				foreach (DataTable table in this.Tables) {
					constraints = new global::System.Data.Constraint[table.Constraints.Count];
					table.BeginInit();
					try {
						table.Constraints.CopyTo(constraints, 0);
						table.EndInit();
					}
					catch  {
						// If a table's EndInit throws, its constraints are replaced by the copy
						// taken before and EndInit is retried; a second failure propagates out of
						// Init.
						table.Constraints.Clear();
						table.Constraints.AddRange(constraints);
						table.EndInit();
					}
				}
				Relations.AddRange(relations);
				this.EndInit();
			}
			catch  {
				throw;
			}
		}
		
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Bindable(true)]
		public DataTableCollection Tables {
			get {
				return base.Tables;
			}
		}
		
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.Bindable(true)]
		public DataRelationCollection Relations {
			get {
				return base.Relations;
			}
		}
	
		/// <summary>
		/// components is disposed only when disposing is true and it is non-null; base cleanup runs
		/// in every case.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if ((disposing && (components != null))) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
				
		/// <summary>
		/// Declares each table's unique and foreign-key constraints and adds the relations with
		/// createConstraints false, so only the named constraints on the tables are enforced.
		/// Table_Subscriber is keyed on Subs_GUID and the other four tables on their int ID
		/// columns.
		/// </summary>
		private void InitializeComponent() {
			this.dataTableCampaign = new global::System.Data.DataTable();
			this.dataColumnCamp_ID = new global::System.Data.DataColumn();
			this.dataColumnCamp_GUID = new global::System.Data.DataColumn();
			this.dataTableSubscriberList = new global::System.Data.DataTable();
			this.dataColumnSubsL_GUID = new global::System.Data.DataColumn();
			this.dataColumnSubsL_ID = new global::System.Data.DataColumn();
			this.dataTableSubscriber = new global::System.Data.DataTable();
			this.dataColumnSubs_GUID = new global::System.Data.DataColumn();
			this.dataColumnSubs_ID = new global::System.Data.DataColumn();
			this.dataTableSubscriberBind = new global::System.Data.DataTable();
			this.dataColumnSubsB_ID = new global::System.Data.DataColumn();
			this.dataColumnSubsB_SubscriberList_GUID = new global::System.Data.DataColumn();
			this.dataColumnSubsB_Subscriber_GUID = new global::System.Data.DataColumn();
			this.dataTableSubscriberListBind = new global::System.Data.DataTable();
			this.dataColumnSubsLB_ID = new global::System.Data.DataColumn();
			this.dataColumnSubsLB_Campaign_GUID = new global::System.Data.DataColumn();
			this.dataColumnSubsLB_SubscriberList_GUID = new global::System.Data.DataColumn();
			((global::System.ComponentModel.ISupportInitialize)(this.dataTableCampaign)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.dataTableSubscriberList)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.dataTableSubscriber)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.dataTableSubscriberBind)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.dataTableSubscriberListBind)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// dataTableCampaign
			// 
			this.dataTableCampaign.Columns.AddRange(new global::System.Data.DataColumn[] {
									this.dataColumnCamp_ID,
									this.dataColumnCamp_GUID});
			this.dataTableCampaign.Constraints.AddRange(new global::System.Data.Constraint[] {
									new global::System.Data.UniqueConstraint("ConstraintCamp_GUID", new string[] {
												"Camp_GUID"}, false)});
			this.dataTableCampaign.PrimaryKey = new global::System.Data.DataColumn[] {
						this.dataColumnCamp_ID};
			this.dataTableCampaign.TableName = "Table_Campaign";
			// 
			// dataColumnCamp_ID
			// 
			this.dataColumnCamp_ID.AllowDBNull = true;
			this.dataColumnCamp_ID.AutoIncrement = false;
			this.dataColumnCamp_ID.ColumnName = "Camp_ID";
			this.dataColumnCamp_ID.DataType = typeof(int);
			// 
			// dataColumnCamp_GUID
			// 
			this.dataColumnCamp_GUID.AllowDBNull = false;
			this.dataColumnCamp_GUID.ColumnName = "Camp_GUID";
			this.dataColumnCamp_GUID.DataType = typeof(string);
			// 
			// dataTableSubscriberList
			// 
			this.dataTableSubscriberList.Columns.AddRange(new global::System.Data.DataColumn[] {
									this.dataColumnSubsL_GUID,
									this.dataColumnSubsL_ID});
			this.dataTableSubscriberList.Constraints.AddRange(new global::System.Data.Constraint[] {
									new global::System.Data.UniqueConstraint("ConstraintSubsL_GUID", new string[] {
												"SubsL_GUID"}, false),
									new global::System.Data.ForeignKeyConstraint("RelationSubscriberListBind_SubscriberList", "Table_SubscriberListBind", new string[] {
												"SubsLB_SubscriberList_GUID"}, new string[] {
												"SubsL_GUID"}, global::System.Data.AcceptRejectRule.None, global::System.Data.Rule.Cascade, global::System.Data.Rule.Cascade)});
			this.dataTableSubscriberList.PrimaryKey = new global::System.Data.DataColumn[] {
						this.dataColumnSubsL_ID};
			this.dataTableSubscriberList.TableName = "Table_SubscriberList";
			// 
			// dataColumnSubsL_GUID
			// 
			this.dataColumnSubsL_GUID.AllowDBNull = false;
			this.dataColumnSubsL_GUID.ColumnName = "SubsL_GUID";
			this.dataColumnSubsL_GUID.DataType = typeof(string);
			// 
			// dataColumnSubsL_ID
			// 
			this.dataColumnSubsL_ID.AllowDBNull = true;
			this.dataColumnSubsL_ID.AutoIncrement = false;
			this.dataColumnSubsL_ID.ColumnName = "SubsL_ID";
			this.dataColumnSubsL_ID.DataType = typeof(int);
			// 
			// dataTableSubscriber
			// 
			this.dataTableSubscriber.Columns.AddRange(new global::System.Data.DataColumn[] {
									this.dataColumnSubs_GUID,
									this.dataColumnSubs_ID});
			this.dataTableSubscriber.Constraints.AddRange(new global::System.Data.Constraint[] {
									new global::System.Data.UniqueConstraint("Constraint1", new string[] {
												"Subs_GUID"}, true),
									new global::System.Data.ForeignKeyConstraint("RelationSubscriberBind_Subscriber", "Table_SubscriberBind", new string[] {
												"SubsB_Subscriber_GUID"}, new string[] {
												"Subs_GUID"}, global::System.Data.AcceptRejectRule.None, global::System.Data.Rule.Cascade, global::System.Data.Rule.Cascade)});
			this.dataTableSubscriber.PrimaryKey = new global::System.Data.DataColumn[] {
						this.dataColumnSubs_GUID};
			this.dataTableSubscriber.TableName = "Table_Subscriber";
			// 
			// dataColumnSubs_GUID
			// 
			this.dataColumnSubs_GUID.AllowDBNull = false;
			this.dataColumnSubs_GUID.ColumnName = "Subs_GUID";
			this.dataColumnSubs_GUID.DataType = typeof(string);
			// 
			// dataColumnSubs_ID
			// 
			this.dataColumnSubs_ID.AllowDBNull = true;
			this.dataColumnSubs_ID.AutoIncrement = false;
			this.dataColumnSubs_ID.ColumnName = "Subs_ID";
			this.dataColumnSubs_ID.DataType = typeof(int);
			// 
			// dataTableSubscriberBind
			// 
			this.dataTableSubscriberBind.Columns.AddRange(new global::System.Data.DataColumn[] {
									this.dataColumnSubsB_ID,
									this.dataColumnSubsB_SubscriberList_GUID,
									this.dataColumnSubsB_Subscriber_GUID});
			this.dataTableSubscriberBind.Constraints.AddRange(new global::System.Data.Constraint[] {
									new global::System.Data.UniqueConstraint("ConstraintSubsB_Subscriber_GUID", new string[] {
												"SubsB_Subscriber_GUID"}, false),
									new global::System.Data.ForeignKeyConstraint("RelationSubscriberList_SubscriberBind", "Table_SubscriberList", new string[] {
												"SubsL_GUID"}, new string[] {
												"SubsB_SubscriberList_GUID"}, global::System.Data.AcceptRejectRule.None, global::System.Data.Rule.Cascade, global::System.Data.Rule.Cascade)});
			this.dataTableSubscriberBind.PrimaryKey = new global::System.Data.DataColumn[] {
						this.dataColumnSubsB_ID};
			this.dataTableSubscriberBind.TableName = "Table_SubscriberBind";
			// 
			// dataColumnSubsB_ID
			// 
			this.dataColumnSubsB_ID.AllowDBNull = true;
			this.dataColumnSubsB_ID.AutoIncrement = false;
			this.dataColumnSubsB_ID.ColumnName = "SubsB_ID";
			this.dataColumnSubsB_ID.DataType = typeof(int);
			// 
			// dataColumnSubsB_SubscriberList_GUID
			// 
			this.dataColumnSubsB_SubscriberList_GUID.AllowDBNull = false;
			this.dataColumnSubsB_SubscriberList_GUID.ColumnName = "SubsB_SubscriberList_GUID";
			this.dataColumnSubsB_SubscriberList_GUID.DataType = typeof(string);
			// 
			// dataColumnSubsB_Subscriber_GUID
			// 
			this.dataColumnSubsB_Subscriber_GUID.AllowDBNull = false;
			this.dataColumnSubsB_Subscriber_GUID.ColumnName = "SubsB_Subscriber_GUID";
			this.dataColumnSubsB_Subscriber_GUID.DataType = typeof(string);
			// 
			// dataTableSubscriberListBind
			// 
			this.dataTableSubscriberListBind.Columns.AddRange(new global::System.Data.DataColumn[] {
									this.dataColumnSubsLB_ID,
									this.dataColumnSubsLB_Campaign_GUID,
									this.dataColumnSubsLB_SubscriberList_GUID});
			this.dataTableSubscriberListBind.Constraints.AddRange(new global::System.Data.Constraint[] {
									new global::System.Data.UniqueConstraint("ConstraintSubsLB_SubscriberList_GUID", new string[] {
												"SubsLB_SubscriberList_GUID"}, false),
									new global::System.Data.ForeignKeyConstraint("RelationCampaign_SubscriberlListBind", "Table_Campaign", new string[] {
												"Camp_GUID"}, new string[] {
												"SubsLB_Campaign_GUID"}, global::System.Data.AcceptRejectRule.None, global::System.Data.Rule.Cascade, global::System.Data.Rule.Cascade)});
			this.dataTableSubscriberListBind.PrimaryKey = new global::System.Data.DataColumn[] {
						this.dataColumnSubsLB_ID};
			this.dataTableSubscriberListBind.TableName = "Table_SubscriberListBind";
			// 
			// dataColumnSubsLB_ID
			// 
			this.dataColumnSubsLB_ID.AllowDBNull = true;
			this.dataColumnSubsLB_ID.AutoIncrement = false;
			this.dataColumnSubsLB_ID.ColumnName = "SubsLB_ID";
			this.dataColumnSubsLB_ID.DataType = typeof(int);
			// 
			// dataColumnSubsLB_Campaign_GUID
			// 
			this.dataColumnSubsLB_Campaign_GUID.AllowDBNull = false;
			this.dataColumnSubsLB_Campaign_GUID.ColumnName = "SubsLB_Campaign_GUID";
			this.dataColumnSubsLB_Campaign_GUID.DataType = typeof(string);
			// 
			// dataColumnSubsLB_SubscriberList_GUID
			// 
			this.dataColumnSubsLB_SubscriberList_GUID.AllowDBNull = false;
			this.dataColumnSubsLB_SubscriberList_GUID.ColumnName = "SubsLB_SubscriberList_GUID";
			this.dataColumnSubsLB_SubscriberList_GUID.DataType = typeof(string);
			this.Relations.AddRange(new global::System.Data.DataRelation[] {
									new global::System.Data.DataRelation("RelationCampaign_SubscriberlListBind", "Table_Campaign", "Table_SubscriberListBind", new string[] {
												"Camp_GUID"}, new string[] {
												"SubsLB_Campaign_GUID"}, false),
									new global::System.Data.DataRelation("RelationSubscriberListBind_SubscriberList", "Table_SubscriberListBind", "Table_SubscriberList", new string[] {
												"SubsLB_SubscriberList_GUID"}, new string[] {
												"SubsL_GUID"}, false),
									new global::System.Data.DataRelation("RelationSubscriberList_SubscriberBind", "Table_SubscriberList", "Table_SubscriberBind", new string[] {
												"SubsL_GUID"}, new string[] {
												"SubsB_SubscriberList_GUID"}, false),
									new global::System.Data.DataRelation("RelationSubscriberBind_Subscriber", "Table_SubscriberBind", "Table_Subscriber", new string[] {
												"SubsB_Subscriber_GUID"}, new string[] {
												"Subs_GUID"}, false)});
			this.Tables.AddRange(new global::System.Data.DataTable[] {
									this.dataTableCampaign,
									this.dataTableSubscriberList,
									this.dataTableSubscriber,
									this.dataTableSubscriberBind,
									this.dataTableSubscriberListBind});
			((global::System.ComponentModel.ISupportInitialize)(this.dataTableCampaign)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.dataTableSubscriberList)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.dataTableSubscriber)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.dataTableSubscriberBind)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.dataTableSubscriberListBind)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
	}
}
