/*
 * Edits one filter condition as a row of controls: an operator joining it to earlier rows, a
 * negation choice, a field, a condition pattern and a value. Every combo box is bound to a
 * BindingSource over a Dictionary<string, string>, so items are KeyValuePair entries that show the
 * Key and return the Value as SelectedValue. The lists come from resource strings parsed by
 * BindinSourceFromQueryString, from a field dictionary, or from a grid's visible columns. A row's
 * state can be read from a DataRow with SetRowData, written out as one XML ROW element by
 * XmlDataRow, or turned into a SQL fragment by GetSql. The add button clones the row into the same
 * parent, and the delete button removes the row unless it sits at the parent's last control index.
 * Init must run after InitializeComponent, because it binds the designer-created combo boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using System.Data;

namespace ZalnoLin
{
    public partial class C_FilterBoxRow : UserControl
    {
        #region Enums
        
        /// <summary>
        /// Picks the condition list that SetSqlMode loads; every value except Firebird loads the
        /// default list.
        /// </summary>
        public enum TSqlMode
        {
            MsSql = 0,
            Firebird = 1
        }

        #endregion

        #region Variables

        /// <summary>
        /// Maps a field's display text to its field name; the clone constructor passes it to the
        /// new row through FieldItems.
        /// </summary>
        private Dictionary<string, string> _fieldItems = new Dictionary<string, string>();
        /// <summary>
        /// Backing field for the DataGridView property; assigning this field directly does not
        /// rebuild the field list.
        /// </summary>
        public DataGridView _dataGridView = null;
        /// <summary>
        /// Backing field for UseOperator; assigning it directly leaves the operator combo and
        /// delete button visibility unchanged.
        /// </summary>
        public bool _useOperator = true;
        private FlatStyle _flatStyle = System.Windows.Forms.FlatStyle.System;
        /// <summary>
        /// Overwritten with buttonAdd's appearance object on every read of FlatAppearance.
        /// </summary>
        private FlatButtonAppearance _flatAppearance = null;
        /// <summary>
        /// Starts as MsSql, so Init loads the default condition list.
        /// </summary>
        private TSqlMode _sqlMode = TSqlMode.MsSql;

        #endregion

        #region Properties
                
        /// <summary>
        /// The setter stores the dictionary and then rebinds comboBoxFields; a null or empty
        /// dictionary leaves the field combo unbound, and any exception is swallowed after the
        /// field has already been assigned.
        /// </summary>
        public Dictionary<string, string> FieldItems
        {
            get
            {
                return _fieldItems;
            }
            set
            {
                try
                {
                    _fieldItems = value;
                    AddComboBoxItems(comboBoxFields, value);
                }
                catch { }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Init(null) loads the operator, negation and condition lists but leaves the field list
        /// empty.
        /// </summary>
        public C_FilterBoxRow()
        {
            InitializeComponent();
            Init(null);
        }

        /// <summary>
        /// The control is registered with the container before it is built; a null container throws
        /// before InitializeComponent runs.
        /// </summary>
        public C_FilterBoxRow(System.ComponentModel.IContainer container)
        {

            container.Add(this);

            InitializeComponent();

            Init(null);

        }

        /// <summary>
        /// Clone constructor used by buttonAdd_Click; each combo gets its own BindingSource over
        /// the same underlying dictionary, so the two rows share items but keep independent
        /// selections.
        /// </summary>
        public C_FilterBoxRow(C_FilterBoxRow filterRow)
        {
            InitializeComponent();
            Init(filterRow.FieldItems);

            try
            {
                
                buttonAdd.Image = filterRow.buttonAdd.Image;
                buttonDelete.Image = filterRow.buttonDelete.Image;
              
                // The source row's getter returns its buttonAdd appearance, and this setter copies
                // the colours and border size onto both buttons.
                this.FlatAppearance = filterRow.FlatAppearance;
                this.FlatStyle = filterRow.FlatStyle;

                // Only the field list can be unbound (empty FieldItems), so only it is
                // null-checked; a failure in any later cast or selection is shown in a message box
                // and stops the rest of the copy.
                if (filterRow.comboBoxFields.DataSource != null)
                    comboBoxFields.DataSource = new BindingSource(((BindingSource)filterRow.comboBoxFields.DataSource).DataSource, ((BindingSource)filterRow.comboBoxFields.DataSource).DataMember);
                else
                    comboBoxFields.DataSource = null;

                comboBoxFields.DisplayMember = filterRow.comboBoxFields.DisplayMember;
                comboBoxFields.ValueMember = filterRow.comboBoxFields.ValueMember;

                comboBoxCondition.DataSource = new BindingSource(((BindingSource)filterRow.comboBoxCondition.DataSource).DataSource, ((BindingSource)filterRow.comboBoxCondition.DataSource).DataMember);
                comboBoxCondition.DisplayMember = filterRow.comboBoxCondition.DisplayMember;
                comboBoxCondition.ValueMember = filterRow.comboBoxCondition.ValueMember;

                comboBoxNot.DataSource = new BindingSource(((BindingSource)filterRow.comboBoxNot.DataSource).DataSource, ((BindingSource)filterRow.comboBoxNot.DataSource).DataMember);
                comboBoxNot.DisplayMember = filterRow.comboBoxNot.DisplayMember;
                comboBoxNot.ValueMember = filterRow.comboBoxNot.ValueMember;

                comboBoxOperator.DataSource = new BindingSource(((BindingSource)filterRow.comboBoxOperator.DataSource).DataSource, ((BindingSource)filterRow.comboBoxOperator.DataSource).DataMember);
                comboBoxOperator.DisplayMember = filterRow.comboBoxOperator.DisplayMember;
                comboBoxOperator.ValueMember = filterRow.comboBoxOperator.ValueMember;

                // Selections are copied only after all data sources are bound, because
                // SelectedIndex refers to positions in the bound lists.
                if (comboBoxCondition.Items.Count > 0)
                    comboBoxCondition.SelectedIndex = filterRow.comboBoxCondition.SelectedIndex;
                comboBoxFields.SelectedIndex = filterRow.comboBoxFields.SelectedIndex;
                comboBoxNot.SelectedIndex = filterRow.comboBoxNot.SelectedIndex;
                comboBoxOperator.SelectedIndex = filterRow.comboBoxOperator.SelectedIndex;
                // Falls back to the first operator when the source row had none selected.
                if (comboBoxOperator.SelectedIndex < 0)
                {
                    comboBoxOperator.SelectedIndex = 0;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            
        }

        /// <summary>
        /// Init runs before SetRowData so the lists already hold the items that the row's stored
        /// values are matched against.
        /// </summary>
        public C_FilterBoxRow(DataRow row, Dictionary<string, string> fieldItems)
        {
            InitializeComponent();
            Init(fieldItems);
            SetRowData(row);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Each assignment reloads the condition list and resets its selection to the first item,
        /// so the condition chosen earlier is lost.
        /// </summary>
        public TSqlMode SqlMode
        {
            get
            {
                return _sqlMode;
            }
            set
            {
                _sqlMode = value;
                SetSqlMode();
            }
        }

        /// <summary>
        /// Reads the Operator, Not, FieldName, Condition and Value columns as strings and hands the
        /// first four to Global_FunLib.FindByValue for the matching combo; a null row resets the
        /// controls through Clear.
        /// </summary>
        public void SetRowData(DataRow row)
        {
            if (row != null)
            {
                Global_FunLib.FindByValue(comboBoxOperator, Global_FunLib.GetFieldValueString(row, "Operator"));
                Global_FunLib.FindByValue(comboBoxNot, Global_FunLib.GetFieldValueString(row, "Not"));
                Global_FunLib.FindByValue(comboBoxFields, Global_FunLib.GetFieldValueString(row, "FieldName"));
                Global_FunLib.FindByValue(comboBoxCondition, Global_FunLib.GetFieldValueString(row, "Condition"));
                textBoxValue.Text= Global_FunLib.GetFieldValueString(row, "Value");
            }
            else
            {
                Clear();
            }
        }

        /// <summary>
        /// Each combo is set to its first item only when it has items, because SelectedIndex 0 on
        /// an empty list throws; setting Text to null leaves the box empty.
        /// </summary>
        public void Clear()
        {

            if (comboBoxOperator.Items.Count > 0)
                comboBoxOperator.SelectedIndex = 0;
            if (comboBoxNot.Items.Count > 0)
                comboBoxNot.SelectedIndex = 0;
            if (comboBoxFields.Items.Count > 0)
                comboBoxFields.SelectedIndex = 0;
            if (comboBoxCondition.Items.Count > 0)
                comboBoxCondition.SelectedIndex = 0;
            textBoxValue.Text = null;
        
        }

        
        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the lists in order: operators with the first one selected, negation, conditions
        /// for the current SqlMode, then fields; an exception skips every later step silently.
        /// </summary>
        private void Init(Dictionary<string, string> fieldItems)
        {
            try
            {
                ComboBoxItemsFromStr(comboBoxOperator, ZalnoLin.Properties.Resources.ComboBoxOperators);
                if (comboBoxOperator.Items.Count > 0)
                    comboBoxOperator.SelectedIndex = 0;

                ComboBoxItemsFromStr(comboBoxNot, ZalnoLin.Properties.Resources.ComboBoxNot);

                SetSqlMode();

                AddComboBoxItems(comboBoxFields, fieldItems);
            }
            catch { }
        }

        /// <summary>
        /// Reads the SqlMode property, so it uses the current _sqlMode, and then selects the first
        /// condition when the list is not empty.
        /// </summary>
        private void SetSqlMode()
        {
            switch (SqlMode)
            {
                case TSqlMode.Firebird:
                    ComboBoxItemsFromStr(comboBoxCondition, ZalnoLin.Properties.Resources.ComboBoxConditionsFirebird);
                    break;
                default:
                    ComboBoxItemsFromStr(comboBoxCondition, ZalnoLin.Properties.Resources.ComboBoxConditions);
                    break;
            }
            if (comboBoxCondition.Items.Count > 0)
                comboBoxCondition.SelectedIndex = 0;
        }


        /// <summary>
        /// DisplayMember "Key" shows each name, while ValueMember "Value" is what SelectedValue
        /// returns to GetSql and XmlDataRow.
        /// </summary>
        public static void ComboBoxItemsFromStr(ComboBox comboBox, string NameValuesStr)
        {
            comboBox.DataSource = BindinSourceFromQueryString(NameValuesStr);
            comboBox.DisplayMember = "Key";
            comboBox.ValueMember = "Value";
        }

        /// <summary>
        /// Parses lines of name==value into a dictionary, HTML-decoding both sides; for example
        /// "A==x\r\nB==y" gives {A: x, B: y}. A line without the separator gets a null value, and
        /// text after a second separator is dropped. Split always returns at least one element, so
        /// every line, including a trailing empty one, adds an entry. A duplicate name or a null
        /// input throws inside the try and makes the method return null, which leaves the combo
        /// unbound.
        /// </summary>
        public static BindingSource BindinSourceFromQueryString(string queryString, string nameValueSeparator = "==", string lineSeparator = "\r\n")
        {
            BindingSource bindingSource = null;
            try
            {
                Dictionary<string, string> dataSource = new Dictionary<string, string>();
                string[] lines = queryString.Split(new string[] { lineSeparator }, StringSplitOptions.None);
                string[] vals;
                string name;
                string value;
                foreach (string lineElements in lines)
                {
                    vals = lineElements.Split(new string[] { nameValueSeparator }, StringSplitOptions.None);
                    name = null;
                    if (vals.Length > 0)
                    {
                        name = HttpUtility.HtmlDecode(vals[0]);
                        value = null;
                        if (vals.Length > 1)
                        {
                            value = HttpUtility.HtmlDecode(vals[1]);
                        }
                        dataSource.Add(name, value);
                    }
                    
                }
                bindingSource = new BindingSource(dataSource, null);
            }
            catch { }
            return bindingSource;
        }

        /// <summary>
        /// Replaces the combo's list with the grid's visible columns; a null grid yields a null
        /// source and an empty combo.
        /// </summary>
        public static void ComboBoxItemsDataGridView(ComboBox comboBox, DataGridView dataGridView)
        {
            comboBox.DataSource = BindinSourceFromDataGridView(dataGridView);
            comboBox.DisplayMember = "Key";
            comboBox.ValueMember = "Value";
        }

        /// <summary>
        /// DataSource is cleared first so a null or empty dictionary leaves the combo empty instead
        /// of keeping its old list.
        /// </summary>
        public static void AddComboBoxItems(ComboBox comboBox, Dictionary<string, string> items)
        {
            comboBox.DataSource = null;
            if (items != null && items.Count > 0)
            {
                comboBox.DataSource = new BindingSource(items, null);
                comboBox.DisplayMember = "Key";
                comboBox.ValueMember = "Value";
            }
        }


        /// <summary>
        /// Maps each visible column's header text to its DataPropertyName; when two visible columns
        /// share a header text, the inner catch keeps the first and skips the later one.
        /// </summary>
        public static BindingSource BindinSourceFromDataGridView(DataGridView dataGridView)
        {
            BindingSource bindingSource = null;
            try
            {
                if (dataGridView != null)
                {
                    Dictionary<string, string> dataSource = new Dictionary<string, string>();
                    foreach (DataGridViewColumn c in dataGridView.Columns)
                    {
                        if (c.Visible)
                        {
                            try
                            {
                                dataSource.Add(c.HeaderText, c.DataPropertyName);
                            }
                            catch { }
                        }
                    }
                    bindingSource = new BindingSource(dataSource, null);
                }
            }
            catch { }
            return bindingSource;
        }


        #endregion

        #region Events

        /// <summary>
        /// The getter returns buttonAdd's own appearance object, while the setter copies five
        /// values onto both buttons without attaching the passed object; a null value throws inside
        /// the try and leaves both buttons unchanged.
        /// </summary>
        [Browsable(true)]
        public FlatButtonAppearance FlatAppearance
        {
            get
            {
                _flatAppearance = buttonAdd.FlatAppearance;
                return _flatAppearance;
            }
            set
            {
                
                _flatAppearance = value;
                
                try
                {
                    buttonAdd.FlatAppearance.BorderColor = _flatAppearance.BorderColor;
                    buttonAdd.FlatAppearance.BorderSize = _flatAppearance.BorderSize;
                    buttonAdd.FlatAppearance.CheckedBackColor = _flatAppearance.CheckedBackColor;
                    buttonAdd.FlatAppearance.MouseDownBackColor = _flatAppearance.MouseDownBackColor;
                    buttonAdd.FlatAppearance.MouseOverBackColor = _flatAppearance.MouseOverBackColor;
                    buttonDelete.FlatAppearance.BorderColor = _flatAppearance.BorderColor;
                    buttonDelete.FlatAppearance.BorderSize = _flatAppearance.BorderSize;
                    buttonDelete.FlatAppearance.CheckedBackColor = _flatAppearance.CheckedBackColor;
                    buttonDelete.FlatAppearance.MouseDownBackColor = _flatAppearance.MouseDownBackColor;
                    buttonDelete.FlatAppearance.MouseOverBackColor = _flatAppearance.MouseOverBackColor;
                }
                catch { }
                
            }
        }
        
        /// <summary>
        /// Applies the style to the four combo boxes and both buttons; the value text box keeps its
        /// own style.
        /// </summary>
        [Browsable(true)]
        public FlatStyle FlatStyle
        {
            get
            {
                return _flatStyle;
            }
            set
            {
                _flatStyle = value;
                comboBoxCondition.FlatStyle = _flatStyle;
                comboBoxFields.FlatStyle = _flatStyle;
                comboBoxNot.FlatStyle = _flatStyle;
                comboBoxOperator.FlatStyle = _flatStyle;
                buttonDelete.FlatStyle = _flatStyle;
                buttonAdd.FlatStyle = _flatStyle;
            }
        }

        /// <summary>
        /// Rebuilds the field list from the grid's visible columns, replacing any list set through
        /// FieldItems without changing _fieldItems.
        /// </summary>
        [Browsable(true)]
        public DataGridView DataGridView
        {
            get
            {
                return _dataGridView;
            }
            set
            {
                _dataGridView = value;
                ComboBoxItemsDataGridView(comboBoxFields, value);
            }
        }

        /// <summary>
        /// Hides the operator combo and the delete button together; when this is false, XmlDataRow
        /// writes empty operator attributes, but GetSql follows only its own addOperator argument.
        /// </summary>
        public bool UseOperator
        {
            get
            {
                return _useOperator;
            }
            set
            {
                _useOperator = value;
                comboBoxOperator.Visible = value;
                buttonDelete.Visible = value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Builds one self-closing ROW element that pairs each shown title with its stored value,
        /// HTML-encoding every attribute so quotes and ampersands cannot break the markup; for
        /// example, a selected field ("Name", "CUST_NAME") becomes FieldTitle="Name"
        /// FieldName="CUST_NAME". The value attributes use the same names that SetRowData reads.
        /// </summary>
        public string XmlDataRow
        {
            get
            {
                // The casts rely on the combos being bound to dictionaries, so their items are
                // KeyValuePair entries; a combo with no selection keeps the default pair, whose
                // null key and value produce empty attributes.
                KeyValuePair<string, string> operat = new KeyValuePair<string, string>();
                if (comboBoxOperator.SelectedItem != null)
                    operat = (KeyValuePair<string, string>)comboBoxOperator.SelectedItem;
                KeyValuePair<string, string> field = new KeyValuePair<string, string>();
                if (comboBoxFields.SelectedItem != null)
                    field = (KeyValuePair<string, string>)comboBoxFields.SelectedItem;
                KeyValuePair<string, string> condition = new KeyValuePair<string, string>();
                if (comboBoxCondition.SelectedItem != null)
                    condition = (KeyValuePair<string, string>)comboBoxCondition.SelectedItem;

                string ret = "<ROW ";
                if (this.UseOperator)
                {
                    ret += "OperatorTitle=\"" + HttpUtility.HtmlEncode(operat.Key) + "\" ";
                    ret += "Operator=\"" + HttpUtility.HtmlEncode(operat.Value) + "\" ";
                }
                else
                {
                    ret += "OperatorTitle=\"\" ";
                    ret += "Operator=\"\" ";
                }
                // SelectedValue is null when nothing is selected, so ToString throws and the
                // attribute stays empty.
                string se = "";
                try
                {
                    se = this.comboBoxNot.SelectedValue.ToString();
                    se = HttpUtility.HtmlEncode(se);
                }
                catch { }
                ret += "Not=\"" + se + "\" ";
                ret += "FieldTitle=\"" + HttpUtility.HtmlEncode(field.Key) + "\" ";
                string fn = "";
                try
                {
                    fn = field.Value;
                    fn = HttpUtility.HtmlEncode(fn);
                }
                catch { }
                ret += "FieldName=\"" + fn + "\" ";
                ret += "ConditionTitle=\"" + HttpUtility.HtmlEncode(condition.Key) + "\" ";
                // A null condition value makes ToString throw, and the catch leaves Condition
                // empty.
                string con = "";
                try
                {
                    con = condition.Value.ToString();
                    con = HttpUtility.HtmlEncode(con);
                }
                catch { }
                ret += "Condition=\"" + con + "\" ";
                ret += "Value=\"" + HttpUtility.HtmlEncode(this.textBoxValue.Text) + "\" ";
                ret += "/>";
                return ret;
            }
        }

        /// <summary>
        /// Produces "&lt;operator&gt; &lt;not&gt; &lt;condition&gt;", where the condition value is
        /// a format string that receives the field's value as {0} and the escaped text as {1}; for
        /// example, "{0} = '{1}'" with field NAME and text O'Brien gives "NAME = 'O''Brien'". Only
        /// single quotes are doubled, and a condition must be selected, because a null
        /// SelectedValue throws.
        /// </summary>
        public string GetSql(bool addOperator)
        {
            string ret = string.Empty;
            if (addOperator)
            {
                ret = ret + comboBoxOperator.SelectedValue;
            }
            ret = ret + @" " + comboBoxNot.SelectedValue + @" ";
            ret = ret + string.Format(comboBoxCondition.SelectedValue.ToString(), comboBoxFields.SelectedValue, textBoxValue.Text.Replace("'", "''"));
            return ret;
        }

        #endregion

        /// <summary>
        /// The clone is inserted at child index 0, the front of the z-order, which lays it out
        /// below the rows already docked at Top; a row without a parent does nothing.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                C_FilterBoxRow filterRow = new C_FilterBoxRow(this);
                filterRow.UseOperator = true;
                filterRow.Dock = DockStyle.Top;
                this.Parent.Controls.Add(filterRow);
                this.Parent.Controls.SetChildIndex(filterRow, 0);
                this.Parent.Invalidate();
            }

        }

        /// <summary>
        /// New rows always enter at index 0, so the last index stays with the earliest row, and
        /// that row is never removed; the method expects the row to have a parent.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {

            int index = this.Parent.Controls.IndexOf(this);
            if (index != this.Parent.Controls.Count-1)
            {
                this.Parent.Controls.Remove(this);
                this.Dispose();
            }

        }

    }
}
