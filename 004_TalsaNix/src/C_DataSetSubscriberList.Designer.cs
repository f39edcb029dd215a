using System;
using System.ComponentModel;
using System.Data;

namespace TalsaNix
{
    public class C_DataSetSubscriberList : DataSet
    {
        private IContainer components;
        private DataTable dataTableTable_SubscriberList;
        private DataColumn dataColumnSubsL_ID;
        private DataColumn dataColumnSubsL_GUID;
        private DataColumn dataColumnSubsL_Select;

        public C_DataSetSubscriberList()
        {
            Init();
        }

        public C_DataSetSubscriberList(System.ComponentModel.IContainer container)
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

                DataRelation[] relations = new DataRelation[this.Relations.Count];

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
            } catch { throw; }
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
            this.dataTableTable_SubscriberList = new System.Data.DataTable();
            this.dataColumnSubsL_ID = new System.Data.DataColumn();
            this.dataColumnSubsL_GUID = new System.Data.DataColumn();
            this.dataColumnSubsL_Select = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableTable_SubscriberList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // dataTableTable_SubscriberList
            // 
            this.dataTableTable_SubscriberList.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumnSubsL_ID,
            this.dataColumnSubsL_GUID,
            this.dataColumnSubsL_Select});
            this.dataTableTable_SubscriberList.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint2", new string[] {
                        "SubsL_GUID"}, false)});
            this.dataTableTable_SubscriberList.TableName = "Table_SubscriberList";
            // 
            // dataColumnSubsL_ID
            // 
            this.dataColumnSubsL_ID.ColumnName = "SubsL_ID";
            this.dataColumnSubsL_ID.DataType = typeof(int);
            // 
            // dataColumnSubsL_GUID
            // 
            this.dataColumnSubsL_GUID.AllowDBNull = false;
            this.dataColumnSubsL_GUID.ColumnName = "SubsL_GUID";
            // 
            // dataColumnSubsL_Select
            // 
            this.dataColumnSubsL_Select.ColumnName = "SubsL_Select";
            this.dataColumnSubsL_Select.DataType = typeof(bool);
            // 
            // dataSetTalsaNix
            // 
            this.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTableTable_SubscriberList});
            ((System.ComponentModel.ISupportInitialize)(this.dataTableTable_SubscriberList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
