using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.UX
{
	/// <summary>
	/// Interaction logic for Editor.xaml
	/// </summary>
	public partial class Editor : UserControl
	{
		public Editor()
		{
			InitializeComponent();
			html.SelectionChanged += OnDocumentStateChanged;
		}

		protected void UpdateToolbarState()
		{
			// We have to walk through the toolbar items to figure out which
			// ones are toggle buttons and whose targets are our html editor -

			foreach (object o in toolbar.Items)
			{
				// Only toggle buttons aimed at the html box mirror its formatting state; other
				// items are left alone.
				if (o is ToggleButton)
				{
					ToggleButton tb = o as ToggleButton;
					if (tb.Command != null && tb.CommandTarget == html)
					{
						tb.IsChecked = html.IsCommandToggled(tb.Command);
					}
				}	
			}

		}
		
		#region Data Access –

		public string Title
		{
			get { return txtTitle.Text; }
			set { txtTitle.Text = value; }
		}

		public bool IsTitleReadOnly
		{
			get { return txtTitle.IsReadOnly; }
			set { txtTitle.IsReadOnly = value; }
		}

		public TextContent Description
		{
			get
			{
				// The getter always returns HTML, even if plain text was assigned.
				TextContent description = new Novell.Collaboration.Model.Impl.HtmlContent(html.Html);
				return description;
			}

			set
			{
				// We always have to be ready for the description to be null -

				if (value != null)
				{
					// If it's not HTML then we convert it first
					if (value.Format != TextFormat.Html)
					{
						// The ampersand is escaped first; doing it later would double-escape the
						// entities just produced.
						string escaped = value.Text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
						// Each newline becomes a paragraph, so "a\nb" yields "<p>a</p><p>b</p>"; a
						// carriage return before the newline stays in the text.
						string[] lines = escaped.Split(new char[] { '\n' });
						StringBuilder xhtml = new StringBuilder();
						foreach (string line in lines)
						{
							xhtml.Append("<p>");						
							xhtml.Append(line);
							xhtml.Append("</p>");
						}

						html.Html = xhtml.ToString();
					}
					else
					{
						html.Html = value.Text;
					}	
				}
				else
				{
					// An empty paragraph gives the editor a block to type into when there is no
					// description.
					html.Html = "<p></p>";
				}			
			}
		}

		public bool IsDescriptionReadOnly
		{
			get { return !html.Editable; }
			set { html.Editable = !value;	}
		}
		#endregion

		private void OnDocumentStateChanged(mshtml.IHTMLEventObj obj)
		{
			UpdateToolbarState();
		}
	}
}
