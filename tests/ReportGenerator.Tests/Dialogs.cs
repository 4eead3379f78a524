using System;
using System.Collections.Generic;
using System.Linq;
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
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !f.Disposing).ToList())
				{
					titles.Add(dialog.Text);
					if (answer != null)
					{
						answer(dialog);
					}
					else
					{
						dialog.Close();
					}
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
