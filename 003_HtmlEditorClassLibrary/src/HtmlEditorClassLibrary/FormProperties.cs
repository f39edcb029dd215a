/*
 * Shows the properties of one HTML element in a property grid. The user can apply them or, for a
 * table, add and remove rows and columns. Each assignment to ObjectProperties wraps the element in
 * a new C_HtmlProperties. Every button acts on that wrapper and then re-reads it, so the grid
 * shows what the element holds after the action. The table buttons are enabled only while the
 * wrapper has a table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HtmlEditorClassLibrary
{
    /// <summary>
    /// Modeless properties window of the editor. ObjectProperties takes the selected DOM element
    /// (image, table or cell); its attributes are edited in a property grid through C_HtmlProperties
    /// and written back by Apply. For a table, rows and columns can be added or removed.
    /// </summary>
    public class FormProperties : Form
    {
        /// <summary>
        /// Never null after construction, since the constructor assigns ObjectProperties and every
        /// assignment creates a wrapper, even for null.
        /// </summary>
        private C_HtmlProperties _properties;

        public PropertyGrid propertyGrid;
        public Button buttonInsertRow;
        public Button buttonDeleteRow;
        public Button buttonInsertColumn;
        public Button buttonDeleteColumn;
        public Button buttonApply;
        public Button buttonClose;

        public object ObjectProperties
        {
            get { return _properties != null ? _properties.ObjectData : null; }
            set
            {
                // A new wrapper replaces the old one, so grid edits not yet applied to the
                // previous element are dropped.
                _properties = new C_HtmlProperties(value);
                ShowProperties();
            }
        }

        public Color ButtonBgColor
        {
            get { return buttonApply.BackColor; }
            set
            {
                // Sets the colour of all six buttons, while the getter reports only the Apply
                // button's colour.
                foreach (Button button in new Button[] { buttonInsertRow, buttonDeleteRow, buttonInsertColumn, buttonDeleteColumn, buttonApply, buttonClose })
                {
                    button.BackColor = value;
                }
            }
        }

        public FormProperties()
        {
            Text = "Object properties";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 420);

            propertyGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, TabIndex = 0 };
            // Both bottom panels are added after the grid, and WinForms docks the last added
            // control first. The Close/Apply row therefore sits at the very bottom, the table row
            // above it, and the grid fills the rest.
            FlowLayoutPanel panelTable = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, Padding = new Padding(3) };
            buttonInsertRow = new Button { Text = "Insert row", Size = new Size(92, 25) };
            buttonDeleteRow = new Button { Text = "Delete row", Size = new Size(92, 25) };
            buttonInsertColumn = new Button { Text = "Insert column", Size = new Size(92, 25) };
            buttonDeleteColumn = new Button { Text = "Delete column", Size = new Size(92, 25) };
            panelTable.Controls.AddRange(new Control[] { buttonInsertRow, buttonDeleteRow, buttonInsertColumn, buttonDeleteColumn });
            // Right-to-left flow puts the first added button, Close, at the right edge, with Apply
            // to its left.
            FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(3) };
            buttonClose = new Button { Text = "Close", Size = new Size(85, 25) };
            buttonApply = new Button { Text = "Apply", Size = new Size(85, 25) };
            panelButtons.Controls.AddRange(new Control[] { buttonClose, buttonApply });

            // Each table action is followed by Reload, so the counts in the grid follow the
            // changed table.
            buttonInsertRow.Click += delegate { _properties.InsertRow(); Reload(); };
            buttonDeleteRow.Click += delegate { _properties.DeleteRow(); Reload(); };
            buttonInsertColumn.Click += delegate { _properties.InsertColumn(); Reload(); };
            buttonDeleteColumn.Click += delegate { _properties.DeleteColumn(); Reload(); };
            // Apply saves and then reloads. The image and cell savers swallow failed attributes,
            // so the reloaded grid shows the values the element actually kept.
            buttonApply.Click += delegate { _properties.Save(); Reload(); };
            buttonClose.Click += delegate { Close(); };
            // Escape closes the window like the Close button.
            CancelButton = buttonClose;

            Controls.Add(propertyGrid);
            Controls.Add(panelTable);
            Controls.Add(panelButtons);
            // Creates a wrapper for no element, so ShowProperties and the button handlers always
            // have a _properties to call.
            ObjectProperties = null;
        }

        /// <summary>
        /// Reads the element again, so counts and attributes show what the document now holds.
        /// </summary>
        private void Reload()
        {
            _properties.Load();
            ShowProperties();
        }

        private void ShowProperties()
        {
            propertyGrid.SelectedObject = _properties.ObjectProperties;
            // The row and column buttons are usable only when the wrapper has a table.
            bool isTable = _properties.Table != null;
            buttonInsertRow.Enabled = isTable;
            buttonDeleteRow.Enabled = isTable;
            buttonInsertColumn.Enabled = isTable;
            buttonDeleteColumn.Enabled = isTable;
            string tagName = _properties.TagName;
            // Example: tag name "TD" gives the title "Object properties: td". Without a tag name
            // the plain title stays.
            Text = string.IsNullOrEmpty(tagName) ? "Object properties" : "Object properties: " + tagName.ToLower();
        }
    }
}
