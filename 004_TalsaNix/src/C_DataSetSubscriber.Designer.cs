using System;
using System.ComponentModel;
using System.Data;

namespace TalsaNix
{
    public class C_DataSetSubscriber : System.Data.DataSet
    {
        private IContainer components;
        private DataTable dataTableSubscriber;
        private DataColumn dataColumnSubs_ID;
        private DataColumn dataColumnSubs_GUID;

        public C_DataSetSubscriber()
        {
            Init();
        }

        public C_DataSetSubscriber(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            Init();
        }

        private void Init()
        {
            try
            {
                BeginInit();
                InitializeComponent();

                System.Data.DataRelation[] relations = new DataRelation[this.Relations.Count];

                this.Relations.CopyTo(relations, 0);
                this.Relations.Clear();

                System.Data.Constraint[] dataConstraints;

                foreach (DataTable dataTable in this.Tables)
                {
                    dataConstraints = new Constraint[dataTable.Constraints.Count];
                    dataTable.BeginInit();

                    try
                    {
                        dataTable.Constraints.CopyTo(dataConstraints, 0);
                        dataTable.EndInit();
                    }
                    catch (Exception e)
                    {
                        dataTable.Constraints.Clear();
                        dataTable.Constraints.AddRange(dataConstraints);
                        dataTable.EndInit();
                    }
                }


                this.Relations.AddRange(relations);
                EndInit();
            }
            catch { throw; }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(true)]
        public DataTableCollection Tables
        {
            get
            {
                return base.Tables;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Bindable(true)]
        public DataRelationCollection Relations
        {
            get
            {
                return base.Relations;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataTableSubscriber = new System.Data.DataTable();
            this.dataColumnSubs_ID = new System.Data.DataColumn();
            this.dataColumnSubs_GUID = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableSubscriber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // dataTableSubscriber
            // 
            this.dataTableSubscriber.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumnSubs_ID,
            this.dataColumnSubs_GUID});
            this.dataTableSubscriber.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint2", new string[] {
                        "Subs_GUID"}, false)});
            this.dataTableSubscriber.TableName = "Table_Subscriber";
            // 
            // dataColumnSubs_ID
            // 
            this.dataColumnSubs_ID.AllowDBNull = true;
            this.dataColumnSubs_ID.AutoIncrement = false;
            this.dataColumnSubs_ID.ColumnName = "Subs_ID";
            this.dataColumnSubs_ID.DataType = typeof(int);
            // 
            // dataColumnSubs_GUID
            // 
            this.dataColumnSubs_GUID.AllowDBNull = false;
            this.dataColumnSubs_GUID.ColumnName = "Subs_GUID";
            this.dataColumnSubs_GUID.DataType = typeof(string);
            // 
            // dataSetTalsaNix
            // 
            this.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTableSubscriber});
            ((System.ComponentModel.ISupportInitialize)(this.dataTableSubscriber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
