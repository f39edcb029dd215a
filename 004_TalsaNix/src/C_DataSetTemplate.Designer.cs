namespace TalsaNix {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class C_DataSetTemplate : global::System.Data.DataSet {
        
        private System.ComponentModel.IContainer components;
        
        private global::System.Data.DataTable dataTableTemplate;
        
        private global::System.Data.DataColumn dataColumnEml_Guid;
        
        public C_DataSetTemplate() {
            this.Init();
        }
        
        public C_DataSetTemplate(System.ComponentModel.IContainer container) {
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
            this.dataTableTemplate = new global::System.Data.DataTable("Table_Template");
            this.dataColumnEml_Guid = new global::System.Data.DataColumn("Eml_Guid", typeof(string), null, global::System.Data.MappingType.Element);
            ((System.ComponentModel.ISupportInitialize)(this.dataTableTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // dataTableTemplate
            // 
            this.dataTableTemplate.Columns.AddRange(new global::System.Data.DataColumn[] {
            this.dataColumnEml_Guid});
            this.dataTableTemplate.Constraints.AddRange(new global::System.Data.Constraint[] {
            new global::System.Data.UniqueConstraint("Constraint1", new string[] {
                            "Eml_Guid"}, true)});
            this.dataTableTemplate.PrimaryKey = new global::System.Data.DataColumn[] {
        this.dataColumnEml_Guid};
            this.dataTableTemplate.TableName = "Table_Template";
            this.dataColumnEml_Guid.AllowDBNull = false;
            this.dataColumnEml_Guid.Caption = "Eml_Guid";
            this.dataColumnEml_Guid.ColumnName = "Eml_Guid";
            // 
            // dataSetTemplate
            // 
            this.DataSetName = "dsTemplate";
            this.Tables.AddRange(new global::System.Data.DataTable[] {
            this.dataTableTemplate});
            ((System.ComponentModel.ISupportInitialize)(this.dataTableTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
