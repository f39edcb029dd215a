namespace TalsaNix {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///Table_Campaign with its files, list bindings, lists and the joined campaign-list view; the columns come from the fill.
    ///</summary>
    public partial class C_DataSetCampaign : global::System.Data.DataSet {
        
        private System.ComponentModel.IContainer components;
        
        private global::System.Data.DataTable tableCampaign;
        
        private global::System.Data.DataColumn dataColumnCamp_GUID;
        
        private global::System.Data.DataTable tableFile;
        
        private global::System.Data.DataTable tableSubscriberListBind;
        
        private global::System.Data.DataColumn dataColumnSubsLB_Campaign_GUID;
        
        private global::System.Data.DataTable tableSubscriberList;
        
        private global::System.Data.DataTable tableCampaignSubscriberList;
        
        private global::System.Data.DataColumn dataColumnView_SubsLB_Campaign_GUID;
        
        public C_DataSetCampaign() {
            this.Init();
        }
        
        public C_DataSetCampaign(System.ComponentModel.IContainer container) {
            container.Add(this);
            this.Init();
        }
        
        private void Init() {
            this.BeginInit();
            this.InitializeComponent();
            this.EndInit();
        }
        
        [global::System.ComponentModel.Bindable(true)]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.Bindable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        protected override void Dispose(bool disposing) {
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///Initializes the designer.
        ///</summary>
        private void InitializeComponent() {
            this.tableCampaign = new global::System.Data.DataTable("Table_Campaign");
            this.dataColumnCamp_GUID = new global::System.Data.DataColumn("Camp_GUID", typeof(string), null, global::System.Data.MappingType.Element);
            this.tableFile = new global::System.Data.DataTable("Table_File");
            this.tableSubscriberListBind = new global::System.Data.DataTable("Table_SubscriberListBind");
            this.dataColumnSubsLB_Campaign_GUID = new global::System.Data.DataColumn("SubsLB_Campaign_GUID", typeof(string), null, global::System.Data.MappingType.Element);
            this.tableSubscriberList = new global::System.Data.DataTable("Table_SubscriberList");
            this.tableCampaignSubscriberList = new global::System.Data.DataTable("Table_Campaign_SubscriberList");
            this.dataColumnView_SubsLB_Campaign_GUID = new global::System.Data.DataColumn("SubsLB_Campaign_GUID", typeof(string), null, global::System.Data.MappingType.Element);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // tableCampaign
            // 
            this.tableCampaign.Columns.AddRange(new global::System.Data.DataColumn[] {
            this.dataColumnCamp_GUID});
            // 
            // tableSubscriberListBind
            // 
            this.tableSubscriberListBind.Columns.AddRange(new global::System.Data.DataColumn[] {
            this.dataColumnSubsLB_Campaign_GUID});
            // 
            // tableCampaignSubscriberList
            // 
            this.tableCampaignSubscriberList.Columns.AddRange(new global::System.Data.DataColumn[] {
            this.dataColumnView_SubsLB_Campaign_GUID});
            // 
            // c_DataSetCampaign
            // 
            this.DataSetName = "DataSetCampaign";
            this.Tables.AddRange(new global::System.Data.DataTable[] {
            this.tableCampaign,
            this.tableFile,
            this.tableSubscriberListBind,
            this.tableSubscriberList,
            this.tableCampaignSubscriberList});
            // Relations without constraints: they serve navigation and the bound detail lists.
            this.Relations.AddRange(new global::System.Data.DataRelation[] {
            new global::System.Data.DataRelation("RelationCampaign_SubscriberListBind", "Table_Campaign", "Table_SubscriberListBind", new string[] {
                        "Camp_GUID"}, new string[] {
                        "SubsLB_Campaign_GUID"}, false),
            new global::System.Data.DataRelation("RelationCampaign_SubscriberList", "Table_Campaign", "Table_Campaign_SubscriberList", new string[] {
                        "Camp_GUID"}, new string[] {
                        "SubsLB_Campaign_GUID"}, false)});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
