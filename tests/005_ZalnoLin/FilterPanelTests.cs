/*
 * Checks that a filter panel on a shown form turns its rows into a SQL WHERE fragment, gives the
 * same fragment back from its XML form, and resets on clear.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using ZalnoLin;

namespace TalsaNix.Tests
{
    public class FilterPanelTests
    {
        /// <summary>
        /// Rows are read straight from the panel's Controls, so the cast throws if a control that
        /// is not a row sits at that index.
        /// </summary>
        static C_FilterBoxRow Row(C_FilterPanel panel, int index) => (C_FilterBoxRow)panel.Controls[index];

        [Fact]
        public void RowsOfThePanelGiveTheWhereFragment()
        {
            using (var form = new Form())
            {
                var panel = new C_FilterPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                panel.AddFieldItems(new Dictionary<string, string> { { "E-mail", "Subs_Email" }, { "Name", "Subs_Name" } });
                var first = Row(panel, 0);
                first.comboBoxFields.SelectedValue = "Subs_Email";
                first.comboBoxCondition.SelectedValue = "{0} LIKE '%{1}%'";
                first.textBoxValue.Text = "o'brien";
                first.buttonAdd.PerformClick();
                // After the add button is clicked, the new row is expected at index 0, ahead of
                // the first row.
                var second = Row(panel, 0);
                second.comboBoxOperator.SelectedValue = "OR";
                second.comboBoxNot.SelectedValue = "NOT";
                second.comboBoxFields.SelectedValue = "Subs_Name";
                second.comboBoxCondition.SelectedValue = "{0} = '{1}'";
                second.textBoxValue.Text = "Ann";

                // Conditions are format patterns with the field in {0} and the value in {1}. The
                // single quote in the value comes out doubled, and the second row's OR and NOT go
                // before its condition.
                Assert.Equal("Subs_Email LIKE '%o''brien%' OR NOT Subs_Name = 'Ann'", panel.Sql);
                // The static GetSql must build the same text from XmlString alone.
                Assert.Equal(panel.Sql, C_FilterPanel.GetSql(panel.XmlString));

                // Clear keeps one row, empty.
                panel.Clear();
                Assert.Single(panel.Controls);
                Assert.Null(panel.Sql);
            }
        }
    }
}
