namespace TalsaNix {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///Table_CampaignGroup; the columns come from the fill.
    ///</summary>
    public partial class C_DataSetCampaignGroup : global::System.Data.DataSet {
        
        private System.ComponentModel.IContainer components;
        
        private global::System.Data.DataTable tableCampaignGroup;
        
        private global::System.Data.DataColumn dataColumnCampG_GUID;
        
        public C_DataSetCampaignGroup() {
            this.Init();
        }
        
        public C_DataSetCampaignGroup(System.ComponentModel.IContainer container) {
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
            this.tableCampaignGroup = new global::System.Data.DataTable("Table_CampaignGroup");
            this.dataColumnCampG_GUID = new global::System.Data.DataColumn("CampG_GUID", typeof(string), null, global::System.Data.MappingType.Element);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // tableCampaignGroup
            // 
            this.tableCampaignGroup.Columns.AddRange(new global::System.Data.DataColumn[] {
            this.dataColumnCampG_GUID});
            // 
            // c_DataSetCampaignGroup
            // 
            this.DataSetName = "DataSetCampaignGroup";
            this.Tables.AddRange(new global::System.Data.DataTable[] {
            this.tableCampaignGroup});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
