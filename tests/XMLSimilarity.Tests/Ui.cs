using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XMLSimilarity.Tests
{
	/// <summary>Runs a test body on one thread with a Windows Forms message pump.</summary>
	static class Ui
	{
		public static void Run(Action body)
		{
			Exception failure = null;
			Thread thread = new Thread(() =>
			{
				try { body(); }
				catch (Exception e) { failure = e; }
				finally { foreach (Form f in new System.Collections.ArrayList(Application.OpenForms)) f.Dispose(); }
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure != null) throw new Exception(failure.Message, failure);
		}

		/// <summary>Pumps messages until the condition holds or the time runs out.</summary>
		public static bool Pump(Func<bool> done, int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return done();
		}

		/// <summary>The control of that designer name on the form.</summary>
		public static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>Clicks the menu item reached by the menu texts, as a user would.</summary>
		public static void Menu(Form form, params string[] texts)
		{
			Menu items = form.Menu;
			foreach (string text in texts)
				items = items.MenuItems.Cast<MenuItem>().First(m => m.Text == text);
			((MenuItem)items).PerformClick();
			Application.DoEvents();
		}

		/// <summary>The open form of that type, shown last.</summary>
		public static T Open<T>() where T : Form
		{
			return Application.OpenForms.OfType<T>().Last();
		}
	}
}
