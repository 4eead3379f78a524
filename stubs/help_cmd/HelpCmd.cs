// Stand-in for the calling product's help viewer: help_cmd.exe --help_file="<file>" --keyword="<topic>"
// shows the help file's text in a window titled with the keyword, until it is closed.
using System;
using System.IO;
using System.Windows.Forms;

namespace HelpCmd
{
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			string helpFile = "", keyword = "";
			foreach (string arg in args)
			{
				if (arg.StartsWith("--help_file="))
				{
					helpFile = arg.Substring(12).Trim('"');
				}
				else if (arg.StartsWith("--keyword="))
				{
					keyword = arg.Substring(10).Trim('"');
				}
			}
			TextBox text = new TextBox();
			text.Multiline = true;
			text.ReadOnly = true;
			text.ScrollBars = ScrollBars.Vertical;
			text.Dock = DockStyle.Fill;
			text.Text = File.Exists(helpFile) ? File.ReadAllText(helpFile) : "Help file not found: " + helpFile;
			Form form = new Form();
			form.Text = keyword;
			form.ClientSize = new System.Drawing.Size(500, 400);
			form.Controls.Add(text);
			Application.Run(form);
		}
	}
}
