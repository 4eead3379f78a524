using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ReportGenerator.Tests
{
	/// <summary>
	/// Answers the modal dialogs that an action opens, as a user would, and records their titles.
	/// Without an answer a dialog is closed.
	/// </summary>
	public static class Dialogs
	{
		public static List<string> Answer(Action action, Action<Form> answer = null)
		{
			List<string> titles = new List<string>();
			HashSet<Form> answered = new HashSet<Form>();
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && answered.Add(f)).ToList())
				{
					titles.Add(dialog.Text);
					dialog.BeginInvoke(answer ?? (Action<Form>)(f => f.Close()), dialog);
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			return titles;
		}

		/// <summary>Types the file name into a save dialog and presses Save.</summary>
		public static Action<Form> SaveAs(string fileName)
		{
			return dialog =>
			{
				controls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
				controls(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
			};
		}

		/// <summary>
		/// Chooses a page range in the print dialog, when one is given, and presses OK.
		/// </summary>
		public static Action<Form> PrintPages(string from = null, string to = null)
		{
			return dialog =>
			{
				if (from != null)
				{
					GroupBox range = controls(dialog).OfType<GroupBox>().First(g => g.Text == "Print range");
					range.Controls.OfType<RadioButton>().First(r => r.Text == "Pa&ges").Checked = true;
					TextBox[] pages = range.Controls.OfType<TextBox>().ToArray();
					pages[0].Text = from;
					pages[1].Text = to;
				}
				controls(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
			};
		}

		/// <summary>
		/// Chooses a page range in the print settings of the form's dialog and closes it with OK:
		/// Mono's print dialog itself refuses a range that runs backwards.
		/// </summary>
		public static Action<Form> PrintRangeSettings(MainForm form, int from, int to)
		{
			return dialog =>
			{
				PrintDialog print = (PrintDialog)typeof(MainForm).GetField("printDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				print.PrinterSettings.PrintRange = PrintRange.SomePages;
				print.PrinterSettings.FromPage = from;
				print.PrinterSettings.ToPage = to;
				dialog.DialogResult = DialogResult.OK;
			};
		}

		public static IEnumerable<Control> controls(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandChild in controls(child))
				{
					yield return grandChild;
				}
			}
		}
	}
}
