namespace TalsaNix {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class C_DataSetCampaignView : global::System.Data.DataSet {
        
        private System.ComponentModel.IContainer components;
        
        private global::System.Data.DataTable dataTableCampaign;
        
        private global::System.Data.DataColumn dataColumn1;
        
        public C_DataSetCampaignView() {
            this.Init();
        }
        
        public C_DataSetCampaignView(System.ComponentModel.IContainer container) {
            container.Add(this);
            this.Init();
        }
        
        private void Init() {
            this.BeginInit();
            this.InitializeComponent();
            global::System.Data.DataRelation[] relations = new global::System.Data.DataRelation[(Relations.Count)];
            Relations.CopyTo(relations, 0);
            Relations.Clear();
            foreach (System.Data.DataTable t in Tables) {
                global::System.Data.Constraint[] constraints = new global::System.Data.Constraint[(t.Constraints.Count)];
                t.BeginInit();
                try {
                    t.Constraints.CopyTo(constraints, 0);
                    t.EndInit();
                }
                catch {
                    t.Constraints.Clear();
                    t.Constraints.AddRange(constraints);
                    t.EndInit();
                }
            }
            Relations.AddRange(relations);
            this.EndInit();
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.Bindable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.Bindable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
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
            this.dataTableCampaign = new global::System.Data.DataTable("Table_Campaign");
            this.dataColumn1 = new global::System.Data.DataColumn("Camp_GUID", typeof(string), null, global::System.Data.MappingType.Element);
            ((System.ComponentModel.ISupportInitialize)(this.dataTableCampaign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // dataTableCampaign
            // 
            this.dataTableCampaign.Columns.AddRange(new global::System.Data.DataColumn[] {
            this.dataColumn1});
            this.dataTableCampaign.TableName = "Table_Campaign";
            this.dataColumn1.Caption = "Camp_GUID";
            this.dataColumn1.ColumnName = "Camp_GUID";
            this.Tables.AddRange(new global::System.Data.DataTable[] {
            this.dataTableCampaign});
            ((System.ComponentModel.ISupportInitialize)(this.dataTableCampaign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
