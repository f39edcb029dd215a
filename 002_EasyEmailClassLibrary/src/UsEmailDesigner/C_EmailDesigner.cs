/*
 * Shows one layout cut from an HTML template in a read-only text box, with background colours from
 * the palette applied. Setting Prefix or HtmlTemplate rescans the template for ids, rebinds the
 * combo box to them and rebuilds the content. Choosing another id, or setting Palette, rebuilds it
 * too. Each rebuild starts again from _htmlTemplate, so palette colours never pile up across
 * rebuilds. Both events fire only after HtmlContent already holds the new HTML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace UsEmailDesigner
{
    /// <summary>
    /// E-mail layout designer. HtmlTemplate holds one or more layouts, each an element whose id
    /// starts with Prefix (for example id="design_newsletter"); comboBoxTemplateName lists them and
    /// the chosen one, coloured by the Palette, is HtmlContent. The Palette is a list of
    /// "id=colour" pairs separated by ';' that set the background colour (bgcolor) of the
    /// elements with those ids (C_HtmlStyles rewrites their attributes).
    /// </summary>
    public class C_EmailDesigner : UserControl
    {
        public FlowLayoutPanel flowLayoutPanelTop;
        public ComboBox comboBoxTemplateName;
        private TextBox textBoxHtml;

        private readonly C_HtmlStyles _htmlStyles = new C_HtmlStyles();
        private string _htmlTemplate = string.Empty;
        private string _palette = string.Empty;
        private string _prefix = string.Empty;

        public event EventHandler OnPaletteChanged;
        public event EventHandler OnTemplateChanged;

        public C_EmailDesigner()
        {
            flowLayoutPanelTop = new FlowLayoutPanel();
            comboBoxTemplateName = new ComboBox();
            textBoxHtml = new TextBox();
            SuspendLayout();
            // DropDownList lets the user pick only one of the scanned ids and never type one.
            comboBoxTemplateName.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxTemplateName.Width = 240;
            comboBoxTemplateName.SelectedIndexChanged += comboBoxTemplateName_SelectedIndexChanged;
            flowLayoutPanelTop.Dock = DockStyle.Top;
            flowLayoutPanelTop.Height = 32;
            flowLayoutPanelTop.Controls.Add(comboBoxTemplateName);
            textBoxHtml.Multiline = true;
            textBoxHtml.ReadOnly = true;
            textBoxHtml.ScrollBars = ScrollBars.Both;
            textBoxHtml.Dock = DockStyle.Fill;
            // The text box is added before the panel. WinForms docks the last added control first,
            // so the top strip goes to the panel and the text box fills the rest.
            Controls.Add(textBoxHtml);
            Controls.Add(flowLayoutPanelTop);
            Size = new Size(600, 400);
            ResumeLayout(false);
        }

        /// <summary>
        /// Id prefix of the layouts in the template.
        /// </summary>
        public string Prefix
        {
            get { return _prefix; }
            set
            {
                // Null becomes empty. With an empty prefix the id list stays empty and the whole
                // template is shown.
                _prefix = value ?? string.Empty;
                FillTemplateNames();
            }
        }

        /// <summary>
        /// The HTML holding the layouts.
        /// </summary>
        public string HtmlTemplate
        {
            get { return _htmlTemplate; }
            set
            {
                _htmlTemplate = value ?? string.Empty;
                // Prefix and template can be set in either order. Each setter rescans, so the list
                // matches whichever pair was set last.
                FillTemplateNames();
            }
        }

        /// <summary>
        /// The chosen layout with the palette applied.
        /// </summary>
        public string HtmlContent
        {
            get { return textBoxHtml.Text; }
            // Setting HtmlContent writes only the text box. The next rebuild, caused by a new
            // selection, template, prefix or palette, overwrites it.
            set { textBoxHtml.Text = value; }
        }

        public string Palette
        {
            get { return _palette; }
            set
            {
                _palette = value ?? string.Empty;
                // The rebuild comes before the event, so handlers already see the recoloured HTML.
                BuildContent();
                if (OnPaletteChanged != null)
                    OnPaletteChanged(this, EventArgs.Empty);
            }
        }

        private void FillTemplateNames()
        {
            List<string> ids = new List<string>();
            if (!string.IsNullOrEmpty(_prefix))
            {
                string quote;
                string rest = _htmlTemplate;
                // IdMaskPos reports where the next prefixed id starts and which quote, if any,
                // surrounds its value. Scanning goes on in what is left of the string after each
                // id.
                int pos = C_HtmlStyles.IdMaskPos(rest, _prefix, out quote);
                while (pos >= 0)
                {
                    // Skips three characters (the length of id=) and the opening quote. With
                    // id="design_a" the start lands on the d, so the listed id keeps its prefix.
                    int start = pos + 3 + quote.Length;
                    // An unquoted value ends at the next space or '>', a quoted one at the
                    // matching closing quote. When no end is found the scan stops and that partial
                    // id is dropped.
                    int end = string.IsNullOrEmpty(quote) ? rest.IndexOfAny(new char[] { ' ', '>' }, start) : rest.IndexOf(quote, start);
                    if (end < 0)
                        break;
                    string id = rest.Substring(start, end - start);
                    // An id that appears twice is listed once.
                    if (!ids.Contains(id))
                        ids.Add(id);
                    // Cutting at end keeps the closing quote in rest, and the next search starts
                    // from there. Positions are therefore always relative to rest, not to the
                    // template.
                    rest = rest.Substring(end);
                    pos = C_HtmlStyles.IdMaskPos(rest, _prefix, out quote);
                }
            }
            // Clearing DataSource first detaches the old list before the new one is bound.
            comboBoxTemplateName.DataSource = null;
            comboBoxTemplateName.DataSource = ids;
            // The content is also rebuilt explicitly, so an empty list still refreshes it, to the
            // whole template.
            BuildContent();
        }

        private void BuildContent()
        {
            // With no selection (an empty list) this is null, and the palette is then applied to
            // the whole template.
            string id = comboBoxTemplateName.SelectedValue as string;
            string html = _htmlTemplate;
            if (id != null)
            {
                int start, end;
                string tagName;
                // GetTagPosition reports where the element with that id starts and ends. Unless
                // end lies after start, the whole template is kept.
                _htmlStyles.GetTagPosition(_htmlTemplate, id, out start, out end, out tagName);
                if (start >= 0 && end > start)
                    html = _htmlTemplate.Substring(start, end - start);
            }
            // Example: "header=#FF0000; footer=blue;" gives two pairs. The empty piece after the
            // last ';' is dropped, and names and colours are trimmed.
            foreach (string pair in _palette.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split('=');
                // A pair without '=', or with more than one, such as "a=b=c", is skipped.
                if (parts.Length != 2)
                    continue;
                bool isStyle;
                string tagName;
                // Each pair works on the HTML already changed by the pairs before it, so a later
                // pair for the same id wins.
                Dictionary<string, string> style = _htmlStyles.GetStyle(html, parts[0].Trim(), out isStyle, out tagName);
                // An empty attribute set leaves the HTML unchanged for this pair.
                if (style.Count == 0)
                    continue;
                // Only bgcolor is set. The other attributes GetStyle returned, and its isStyle
                // flag, are handed back to ReplaceStyle unchanged.
                style["bgcolor"] = parts[1].Trim();
                html = _htmlStyles.ReplaceStyle(html, parts[0].Trim(), style, isStyle);
            }
            HtmlContent = html;
        }

        private void comboBoxTemplateName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The content is rebuilt first, then the event fires, so handlers see the new
            // HtmlContent.
            BuildContent();
            if (OnTemplateChanged != null)
                OnTemplateChanged(this, EventArgs.Empty);
        }
    }
}
