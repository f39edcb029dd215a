/*
 * Shows a message whose first brace-enclosed part becomes a clickable link: setting MessageText
 * removes the braces and sets the label text and link area, and a click raises OnClickLink for the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalsaNix
{
	public partial class FormMessageLink : Form
	{
		public string _messageText;

		public FormMessageLink()
		{
			InitializeComponent();
		}

		public event EventHandler OnClickLink;
		/// <summary>
		/// Exceptions from OnClickLink handlers are shown instead of propagating.
		/// </summary>
		private void linkLabelMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				if (OnClickLink != null)
					OnClickLink(this, e);
			}
			catch (Exception ex)
			{
				C_Exception.ShowException(ex);
			}
		}

		public string MessageText
		{
			get
			{
				return _messageText;
			}
			set
			{
				_messageText = value;
				SetMessage(_messageText);
			}
		}

		/// <summary>
		/// For example, "Open {settings} now" loses the brace at 5, then the closing brace found at
		/// 13, giving "Open settings now" with LinkArea(5, 8). With no closing brace, or for "{}",
		/// the label text stays unchanged.
		/// </summary>
		private void SetMessage(string text)
		{
			int openingBracket = text.IndexOf("{");
			if (openingBracket >= 0)
			{
				text = text.Remove(openingBracket, 1);
				int closingBracket = text.IndexOf("}", openingBracket);
				if (closingBracket >= 0)
				{
					text = text.Remove(closingBracket, 1);
					if (openingBracket >= 0 && closingBracket > openingBracket)
					{
						linkLabelMessage.Text = text;
						linkLabelMessage.LinkArea = new LinkArea(openingBracket, closingBracket - openingBracket);
					}
				}
			}
			else
			{
				linkLabelMessage.Text = text;
				linkLabelMessage.LinkArea = new LinkArea(0, 0);
			}
		}

		private void linkLabelMessage_TextChanged(object sender, EventArgs e)
		{
		}
	}
}
