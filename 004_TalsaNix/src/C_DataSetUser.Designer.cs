namespace TalsaNix {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///Table_User; the columns come from the fill.
    ///</summary>
    public partial class C_DataSetUser : global::System.Data.DataSet {
        
        private System.ComponentModel.IContainer components;
        
        private global::System.Data.DataTable tableUser;
        
        private global::System.Data.DataColumn dataColumnUser_Guid;
        
        public C_DataSetUser() {
            this.Init();
        }
        
        public C_DataSetUser(System.ComponentModel.IContainer container) {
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
            this.tableUser = new global::System.Data.DataTable("Table_User");
            this.dataColumnUser_Guid = new global::System.Data.DataColumn("User_Guid", typeof(string), null, global::System.Data.MappingType.Element);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // tableUser
            // 
            this.tableUser.Columns.AddRange(new global::System.Data.DataColumn[] {
            this.dataColumnUser_Guid});
            // 
            // c_DataSetUser
            // 
            this.DataSetName = "DataSetUser";
            this.Tables.AddRange(new global::System.Data.DataTable[] {
            this.tableUser});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
