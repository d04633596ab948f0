extern alias ralvavo;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;
using OleDbCommand = ralvavo::System.Data.OleDb.OleDbCommand;
using OleDbCommandBuilder = ralvavo::System.Data.OleDb.OleDbCommandBuilder;
using OleDbConnection = ralvavo::System.Data.OleDb.OleDbConnection;
using OleDbDataAdapter = ralvavo::System.Data.OleDb.OleDbDataAdapter;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RALVAVO.Tests
{
	/// <summary>
	/// A database made from DB/ORESTdata.sql in a folder of its own, and the program's ways in.
	/// </summary>
	public static class TestDatabase
	{
		public static string Create()
		{
			string folder = Path.Combine(Path.GetTempPath(), "ralvavo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, "ORESTdata.mdb");
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
			{
				connection.Open();
				using (SqliteCommand command = connection.CreateCommand())
				{
					command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ORESTdata.sql"));
					command.ExecuteNonQuery();
				}
			}
			return "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + file;
		}

		/// <summary>
		/// Stores a component with the fixed educational costs and its events (age, type) through
		/// the Jet stand-in, as Data Input's Update Database does.
		/// </summary>
		public static void Store(string connStr, string name, params object[] events)
		{
			RalvavoDataSet ds = new RalvavoDataSet();
			ds.Components.Rows.Add(new object[] { name, "test", "Days", "USD", RalvavoVersion.fixedPrevReplCost,
				RalvavoVersion.fixedFailReplCost, 1000.0, 10, false });
			for (int i = 0; i < events.Length; i += 2)
				ds.EventData.Rows.Add(new object[] { name, i / 2 + 1, events[i], 1, events[i + 1] });
			foreach (string table in new string[] { "Components", "EventData" })
			{
				OleDbDataAdapter adapter = new OleDbDataAdapter();
				adapter.SelectCommand = new OleDbCommand("SELECT * FROM " + table, new OleDbConnection(connStr));
				new OleDbCommandBuilder(adapter);
				adapter.Update(ds, table);
			}
		}

		public static object Member(object target, string name)
		{
			return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		public static object Call(object target, string name, params object[] args)
		{
			return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(target, args);
		}

		/// <summary>
		/// Runs action, handing each modal dialog it shows to answer; returns their captions.
		/// </summary>
		public static List<string> WithDialogs(Action action, Action<Form> answer)
		{
			List<string> captions = new List<string>();
			List<Form> answered = new List<Form>();
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
					if (form.Modal && form.Visible && !answered.Contains(form))
					{
						answered.Add(form);
						captions.Add(form.Text);
						answer(form);
					}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
			}
			return captions;
		}

		/// <summary>
		/// Runs action, answering each message box it shows with result.
		/// </summary>
		public static List<string> WithMessageBoxes(Action action, DialogResult result = DialogResult.OK)
		{
			return WithDialogs(action, delegate(Form form) { form.DialogResult = result; });
		}

		/// <summary>
		/// The control of form, at any depth, whose text is text.
		/// </summary>
		public static Control Find(Control parent, string text)
		{
			foreach (Control control in parent.Controls)
			{
				if (control.Text == text)
					return control;
				Control found = Find(control, text);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Paints form through its Paint handler on a bitmap's Graphics, which stays usable after.
		/// </summary>
		public static void Paint(Form form, string handler)
		{
			using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(form.Width, form.Height))
			using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(page))
			{
				Call(form, handler, form, new PaintEventArgs(graphics, form.ClientRectangle));
				graphics.Clear(System.Drawing.Color.White);
			}
		}

		public static void Click(object form, string handler)
		{
			Call(form, handler, null, EventArgs.Empty);
			Application.DoEvents();
		}
	}
}
