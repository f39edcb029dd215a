namespace TalsaNix {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///Table_BlockList; the columns come from the fill.
    ///</summary>
    public partial class C_DataSetBlockList : global::System.Data.DataSet {
        
        private System.ComponentModel.IContainer components;
        
        private global::System.Data.DataTable tableBlockList;
        
        private global::System.Data.DataColumn dataColumnBlock_GUID;
        
        public C_DataSetBlockList() {
            this.Init();
        }
        
        public C_DataSetBlockList(System.ComponentModel.IContainer container) {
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
            this.tableBlockList = new global::System.Data.DataTable("Table_BlockList");
            this.dataColumnBlock_GUID = new global::System.Data.DataColumn("Block_GUID", typeof(string), null, global::System.Data.MappingType.Element);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // tableBlockList
            // 
            this.tableBlockList.Columns.AddRange(new global::System.Data.DataColumn[] {
            this.dataColumnBlock_GUID});
            // 
            // c_DataSetBlockList
            // 
            this.DataSetName = "DataSetBlockList";
            this.Tables.AddRange(new global::System.Data.DataTable[] {
            this.tableBlockList});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
