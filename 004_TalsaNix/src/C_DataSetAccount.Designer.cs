namespace TalsaNix {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///Table_Pop (mail accounts); the columns come from the fill.
    ///</summary>
    public partial class C_DataSetAccount : global::System.Data.DataSet {
        
        private System.ComponentModel.IContainer components;
        
        private global::System.Data.DataTable tablePop;
        
        private global::System.Data.DataColumn dataColumnPop_Guid;
        
        public C_DataSetAccount() {
            this.Init();
        }
        
        public C_DataSetAccount(System.ComponentModel.IContainer container) {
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
            this.tablePop = new global::System.Data.DataTable("Table_Pop");
            this.dataColumnPop_Guid = new global::System.Data.DataColumn("Pop_Guid", typeof(string), null, global::System.Data.MappingType.Element);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // tablePop
            // 
            this.tablePop.Columns.AddRange(new global::System.Data.DataColumn[] {
            this.dataColumnPop_Guid});
            // 
            // c_DataSetAccount
            // 
            this.DataSetName = "DataSetAccount";
            this.Tables.AddRange(new global::System.Data.DataTable[] {
            this.tablePop});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
