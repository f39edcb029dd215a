/*
 * Hosts a stack of C_FilterBoxRow controls, each holding one filter condition, and keeps them in
 * step. The add and delete buttons on a row copy or remove rows. Appearance, grid, SQL-mode and
 * field-list settings are pushed to every row. The rows are serialized by concatenating each row's
 * XmlDataRow inside a DATASET element, and that XML is read back into a DataSet whose first table
 * drives both SQL generation and rebuilding of the rows. Controls holds the rows in reverse of
 * data order, so the first condition sits at the highest index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Xml;
using System.ComponentModel ;

namespace ZalnoLin
{
    public partial class C_FilterPanel : UserControl
    {
        public C_FilterPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised by the DataSet setter before the rows are rebuilt, and only when the assigned
        /// DataSet has exactly one table.
        /// </summary>
        public event EventHandler OnFieldsConditions;
        [Browsable(true)]
        public C_FilterBoxRow.TSqlMode SqlMode
        {
            get { return _sqlMode; }
            set
            {
                _sqlMode = value;
                foreach (var control in Controls)
                {
                    C_FilterBoxRow fB = control as C_FilterBoxRow;
                    if (fB != null)
                    {
                        fB.SqlMode = _sqlMode;
                    }
                }
            }
        }

        /// <summary>
        /// The control two levels above the clicked button is taken as the row and removed from
        /// this panel.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            Control c = (sender as Control).Parent.Parent;
            Controls.Remove(c);
        }

        /// <summary>
        /// Copies the clicked row when it belongs to this panel, and otherwise copies the
        /// designer-created first row. It then wires the same handlers, so the copy can add and
        /// delete rows too. Rows added this way always show the operator choice.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            C_FilterBoxRow FB = null;
            if (Controls.Contains((sender as Control).Parent.Parent))
            {
                FB = new C_FilterBoxRow((sender as Control).Parent.Parent as C_FilterBoxRow);
            }
            else
            {
                FB = new C_FilterBoxRow(c_FilterBoxRowFirst);
            }

            FB.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            FB.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            FB.UseOperator = true;
            Controls.Add(FB);

            // Moves the new row from the end of Controls to just after the clicked row's index.
            // For example, a click on the row at index 1 puts the copy at index 2.
            if (Controls.Contains((sender as Control).Parent.Parent))
            {
                int childIndex = Controls.GetChildIndex((sender as Control).Parent.Parent);
                if (childIndex >= 0)
                {
                    Controls.SetChildIndex(FB,childIndex + 1);
                }
            }
        }

        /// <summary>
        /// Stored values that are handed to every existing row when the matching property is set.
        /// </summary>
        C_FilterBoxRow.TSqlMode _sqlMode;
        Image _ImagePlus = null;
        Image _ImageMinus = null;
        FlatStyle _flatStyle;
        FlatButtonAppearance _flatAppearance;
        [Browsable(true)]
        public FlatStyle FlatStyle
        {
            get { return _flatStyle; }
            set
            {
                _flatStyle = value;
                foreach (C_FilterBoxRow o in Controls)
                {
                    o.FlatStyle = _flatStyle;
                }
            }
        }
        [Browsable(true)]
        public FlatButtonAppearance FlatAppearance
        {
            // Reports the add button's appearance from the child at index 0 when there is one.
            // With no children, the indexer throws and the stored value is returned instead.
            get
            {
                FlatButtonAppearance result = _flatAppearance;
                try
                {
                    C_FilterBoxRow filterBoxRow = Controls[0] as C_FilterBoxRow;
                    if (filterBoxRow != null)
                    {
                        result = filterBoxRow.buttonAdd.FlatAppearance;
                    }
                }
                catch
                {
                }
                return result;
            }
            set {
                _flatAppearance = value;
                // Errors raised while pushing to the rows are ignored, and the value stays stored
                // in _flatAppearance.
                try
                {
                    foreach (C_FilterBoxRow o in Controls)
                    {
                        o.FlatAppearance = _flatAppearance;
                    }
                }
                catch
                {

                }
            }
        }
        [Browsable(true)]
        public Image ImageMinus
        {
            get { return _ImageMinus; }
            set
            {
                _ImageMinus = value;
                // Only each row's delete button gets this image; the add buttons take ImagePlus.
                foreach (C_FilterBoxRow item in Controls)
                {
                    item.buttonDelete.Image = _ImageMinus;
                }
            }
        }

        [Browsable(true)]
        public Image ImagePlus
        {
            get { return _ImagePlus; }
            set
            {
                _ImagePlus = value;
                foreach (C_FilterBoxRow item in Controls)
                {
                    item.buttonAdd.Image = _ImagePlus;
                }
            }
        }

        /// <summary>
        /// Rows whose condition text equals this name, ignoring case, are serialized even when
        /// their value text is empty.
        /// </summary>
        string _emptyConditionName = string.Empty;
        [Browsable(true),Bindable(true)]
        public string EmptyConditionName
        {
            get { return _emptyConditionName ;}
            set { _emptyConditionName = value; }
        }

        public DataGridView _dataGridView;
        [Browsable(true),Bindable(true)]
        public DataGridView DataGridView
        {
            get { return _dataGridView; }
            set
            {
                _dataGridView = value;
                // The grid reference is shared with every current row, and children that are not
                // rows are skipped.
                foreach (Control c in Controls)
                {
                    C_FilterBoxRow fb = c as C_FilterBoxRow;
                    if (fb != null)
                    {
                        fb.DataGridView = value;
                    }
                }
            }
        }
        /// <summary>
        /// Used by the DataSet setter to build rows straight from data rows when no template row
        /// exists.
        /// </summary>
        Dictionary<string, string> _fieldItems = new Dictionary<string, string>();
        /// <summary>
        /// Replaces the stored dictionary rather than merging into it, and pushes the items into
        /// each existing row's field combo box.
        /// </summary>
        public void AddFieldItems(Dictionary<string, string> items)
        {
            _fieldItems = items;
            foreach (Control control in this.Controls)
            {
                C_FilterBoxRow c_fb = control as C_FilterBoxRow;
                if (c_fb != null)
                {
                    C_FilterBoxRow.AddComboBoxItems(c_fb.comboBoxFields, items);
                }
            }
        }

        /// <summary>
        /// Walks Controls from the last index down, so the XML lists the conditions in data order.
        /// Rows with no value text are left out unless their condition is EmptyConditionName. With
        /// no rows, the result is "&lt;DATASET&gt;&lt;/DATASET&gt;".
        /// </summary>
        public string GetDataSetXmlString()
        {
            string xmlDataSetString = String.Empty;
            try
            {
                for (int i = this.Controls.Count - 1; i >= 0; i--)
                {
                    C_FilterBoxRow boxRow = this.Controls[i] as C_FilterBoxRow;
                    if (!String.IsNullOrEmpty(boxRow.textBoxValue.Text) | boxRow.comboBoxCondition.Text.ToLower() == EmptyConditionName.ToLower())
                    {
                        xmlDataSetString += boxRow.XmlDataRow;
                    }
                }

                xmlDataSetString = "<DATASET>" + xmlDataSetString + "</DATASET>";
            }
            catch
            {
                ;
            }
            return xmlDataSetString;
        }

        /// <summary>
        /// A DTD makes the reader throw, and with no resolver set, no external entities or
        /// documents are fetched.
        /// </summary>
        private static XmlReader CreateSafeXmlReader(TextReader textReader)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return XmlReader.Create(textReader, settings);
        }

        /// <summary>
        /// A parse error is swallowed. If no table was read by then, GetSql(DataSet) receives a
        /// DataSet with no tables and returns null.
        /// </summary>
        public static string GetSql(string xmlDataSetStr)
        {
            DataSet ds = new DataSet("DATASET");
            try
            {
                System.IO.StringReader theReader = new System.IO.StringReader(xmlDataSetStr);
                ds.ReadXml(CreateSafeXmlReader(theReader));
                theReader.Close();
            }
            catch
            {
                ;
            }
            return GetSql(ds);
        }
        /// <summary>
        /// Returns null for a null DataSet or one with no tables. Otherwise it builds one string
        /// from the first table's rows, each adding Operator, an optional Not, and Condition used
        /// as a format string, with {0} as the field name and {1} as the value with single quotes
        /// doubled.
        /// </summary>
        public static string GetSql(DataSet dataSet)
        {
            string sql = null;
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                sql = String.Empty;
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    string notString = "";
                    sql += Global_FunLib.GetFieldValueString(row, "Operator");
                    notString = Global_FunLib.GetFieldValueString(row, "Not").Trim();
                    if (!String.IsNullOrEmpty(notString))
                    {
                        sql += " " + Global_FunLib.GetFieldValueString(row, "Not");
                    }
                    // Example: Operator "AND", an empty Not, Condition "{0} = '{1}'", FieldName
                    // "Name" and Value "O'Neil" add "AND Name = 'O''Neil' ". The final Trim drops
                    // the trailing space and any leading one.
                    sql += " " + String.Format(Global_FunLib.GetFieldValueString(row, "Condition"), Global_FunLib.GetFieldValueString(row, "FieldName"), Global_FunLib.GetFieldValueString(row, "Value").Replace("'", "''"));
                    sql += " ";
                }
                sql = sql.Trim();
            }
            return sql;
        }
        /// <summary>
        /// Rebuilt from the current rows on every read, through the DataSet getter's XML round
        /// trip.
        /// </summary>
        public string Sql
        {
            get
            {
                return GetSql(this.DataSet);
            }
        }

        private DataSet _dataSet;
        public DataSet DataSet
        {
            // Each read builds a fresh DataSet from the rows' XML and also stores it in _dataSet.
            // A parse error leaves it holding whatever was read, possibly no tables at all.
            get
            {
                _dataSet = new DataSet("DATASET");
                try
                {
                    string xmlDataSetString = GetDataSetXmlString();
                    System.IO.StringReader theReader = new System.IO.StringReader(xmlDataSetString);
                    _dataSet.ReadXml(CreateSafeXmlReader(theReader));
                    theReader.Close();
                }
                catch { ; }
                return _dataSet;
            }
            set
            {
                _dataSet = value;
                // Any DataSet other than one with exactly one table leaves the current rows
                // untouched.
                if (_dataSet != null && _dataSet.Tables.Count == 1)
                {
                    if (OnFieldsConditions != null)
                    {
                        OnFieldsConditions(this, new EventArgs());
                    }

                    // The row at index 0 serves as the template for the copies. Only when no row
                    // exists is each new row built from its data row and _fieldItems.
                    C_FilterBoxRow boxRow = null;
                    if (Controls.Count > 0)
                    {
                        boxRow = Controls[0] as C_FilterBoxRow;
                    }
                    List<Control> list = new List<Control>();
                    bool first = true;
                    foreach (DataRow row in _dataSet.Tables[0].Rows)
                    {
                        try
                        {
                            C_FilterBoxRow new_boxRow = null;
                            if (boxRow != null)
                            {
                                new_boxRow = new C_FilterBoxRow(boxRow);
                            }
                            else
                            {
                                new_boxRow = new C_FilterBoxRow(row, _fieldItems);
                            }
                            new_boxRow.SetRowData(row);
                            // Selects the first operator when SetRowData left none selected.
                            if (new_boxRow.comboBoxOperator.Items.Count > 0 && new_boxRow.comboBoxOperator.SelectedIndex < 0)
                            {
                                new_boxRow.comboBoxOperator.SelectedIndex = 0;
                            }
                            new_boxRow.Dock = DockStyle.Top;
                            new_boxRow.buttonAdd.Click += new System.EventHandler(buttonAdd_Click);
                            // The first data row gets no delete button, no delete handler and no
                            // operator, so it cannot be removed through its own button.
                            new_boxRow.buttonDelete.Visible = !first;
                            if (!first)
                            {
                                new_boxRow.buttonDelete.Click += new System.EventHandler(buttonDelete_Click);
                            }
                            new_boxRow.UseOperator = !first;
                            // Inserting at the front puts the first data row at the highest index.
                            // If building a row throws, that row is skipped and first stays set,
                            // so the next row gets the first-row treatment.
                            list.Insert(0, new_boxRow);
                            first = false;
                        }
                        catch { ; }
                    }
                    // The old rows are removed only after all new ones are built, so the template
                    // at index 0 stays available during the loop.
                    Controls.Clear();
                    foreach (Control c in list)
                    {
                        Controls.Add(c);
                    }
                }
            }
        }

        public void Clear()
        {
            C_FilterBoxRow boxRow = null;
            if (Controls.Count > 0)
            {
                // The first row stands last in Controls and is the one kept below.
                boxRow = Controls[Controls.Count - 1] as C_FilterBoxRow;
                boxRow.Clear();
            }
            // Removing at index 0 until one control remains leaves exactly the row cleared above.
            while (this.Controls.Count > 1)
            {
                this.Controls.RemoveAt(0);
            }
        }
  
        private string _xmlString;

        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string XmlString
        {
            // Every read serializes the rows as they are now.
            get
            {
                string xmlString = GetDataSetXmlString();
                return xmlString;
            }
            // Parses the XML and passes it to the DataSet setter, which rebuilds the rows. Text
            // that cannot be parsed gives a DataSet with no tables, so the rows stay as they were.
            set
            {
                _xmlString = value;

                DataSet ds = new DataSet("DATASET");
                try
                {
                    System.IO.StringReader theReader = new System.IO.StringReader(value);
                    ds.ReadXml(CreateSafeXmlReader(theReader));
                    theReader.Close();
                }
                catch { ; }
                this.DataSet = ds;
            }
        }
    }
}
