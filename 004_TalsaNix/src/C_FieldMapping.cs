using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TalsaNix
{
    /// <summary>
    /// User names of the address fields. A mapping is a settings group (e.g.
    /// "Table_Address_Fields") whose rows give the column name (Set_Name) and the name the user
    /// gives it (Set_Value); grids then show that name as the column header.
    /// </summary>
    public class C_FieldMapping
    {
        /// <summary>
        /// One mapped field.
        /// </summary>
        public class C_FieldAttribute
        {
            public C_FieldAttribute(string fieldName, string newFieldName)
            {
                FieldName = fieldName;
                NewFieldName = newFieldName;
            }

            public string FieldName { get; private set; }

            public string NewFieldName { get; private set; }
        }

        /// <summary>
        /// The mapped fields by column name (case ignored).
        /// </summary>
        public class C_FieldsAttributes
        {
            private Dictionary<string, C_FieldAttribute> _fieldAttr = new Dictionary<string, C_FieldAttribute>(System.StringComparer.OrdinalIgnoreCase);

            public Dictionary<string, C_FieldAttribute> FieldAttr
            {
                get { return _fieldAttr; }
            }
        }

        /// <summary>
        /// Reads the mapping kept under the settings group of that name.
        /// </summary>
        public static C_FieldsAttributes LoadFieldsMapping(string mappingName)
        {
            C_FieldsAttributes fieldsAttributes = new C_FieldsAttributes();
            C_Settings settings = new C_Settings();
            try
            {
                DataTable table = settings.GetValues(mappingName, null);
                foreach (DataRow row in table.Rows)
                {
                    string fieldName = C_Functions.GetFieldValueString(row, "Set_Name");
                    string newFieldName = C_Functions.GetFieldValueString(row, "Set_Value");
                    if (!string.IsNullOrEmpty(fieldName) && !string.IsNullOrEmpty(newFieldName))
                    {
                        fieldsAttributes.FieldAttr[fieldName] = new C_FieldAttribute(fieldName, newFieldName);
                    }
                }
            }
            finally
            {
                settings.Close();
            }
            return fieldsAttributes;
        }

        /// <summary>
        /// Shows the user names as headers of the grid columns bound to mapped fields.
        /// </summary>
        public static void Apply(C_FieldsAttributes fieldsAttributes, DataGridView dataGridView)
        {
            if (fieldsAttributes == null || dataGridView == null)
            {
                return;
            }
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                C_FieldAttribute attribute;
                if (!string.IsNullOrEmpty(column.DataPropertyName) && fieldsAttributes.FieldAttr.TryGetValue(column.DataPropertyName, out attribute))
                {
                    column.HeaderText = attribute.NewFieldName;
                }
            }
        }
    }
}
