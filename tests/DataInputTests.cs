/*
 * Exercises the Data Input window: editing components and events, saving, recovering from a failed
 * save, the unsaved-changes prompt, the event-type key filter, printing, and export and import.
 * Each test opens the window over a main window's dataset on a fresh database. The outcome is
 * checked by loading that database again in a new main window. Handlers are called through
 * reflection, and dialogs are answered by a timer while the handler blocks.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RALVAVO.Tests
{
	public class DataInputTests
	{
		/// <summary>
		/// Shares the main window's dataset and shows the window owned by it, then pumps messages
		/// once so its Load work runs before the test acts.
		/// </summary>
		private static DataInput Open(string connStr, out RalvavoMain main, out RalvavoDataSet ds)
		{
			main = new RalvavoMain(connStr);
			main.Show();
			ds = (RalvavoDataSet)TestDatabase.Member(main, "ralvavoDS");
			DataInput dataInput = new DataInput(connStr, ds);
			dataInput.Show(main);
			Application.DoEvents();
			return dataInput;
		}

		/// <summary>
		/// A new main window reads the database again, so only what was saved shows up.
		/// </summary>
		private static RalvavoDataSet Reload(string connStr)
		{
			return (RalvavoDataSet)TestDatabase.Member(new RalvavoMain(connStr), "ralvavoDS");
		}

		/// <summary>
		/// Fills the component dialog's boxes with name and description and presses OK.
		/// </summary>
		private static void Enter(ComponentDataInput dialog, string name, string description)
		{
			dialog.Controls["tbxComponentName"].Text = name;
			dialog.Controls["tbxDescription"].Text = description;
			TestDatabase.Click(dialog, "btnOK_Click");
		}

		[Fact]
		public void ComponentsAreAddedEditedAndDeletedThenSaved()
		{
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Pump", 10.0, "F");
			RalvavoMain main;
			RalvavoDataSet ds;
			DataInput dataInput = Open(connStr, out main, out ds);
			DataViewManager dvm = (DataViewManager)TestDatabase.Member(dataInput, "dvmRalvavoDS");

			// Bearing is added to a list holding Pump; position 0 is where it is expected, ahead
			// of Pump.
			ComponentDataInput add = new ComponentDataInput(dvm, 1);
			Enter(add, "Bearing", "new");
			Assert.Equal(DialogResult.OK, add.DialogResult);
			Assert.Equal(0, add.getNewPosition());
			ComponentDataInput duplicate = new ComponentDataInput(dvm, 2);
			// A second Pump must be refused with one message box, leaving the dialog open
			// (DialogResult None) and the table at two rows.
			Assert.Single(TestDatabase.WithMessageBoxes(delegate { Enter(duplicate, "Pump", "again"); }));
			Assert.Equal(DialogResult.None, duplicate.DialogResult);
			Assert.Equal(2, ds.Components.Rows.Count);

			ComponentDataInput edit = new ComponentDataInput(dvm, 1);
			Assert.Equal("Pump", edit.Controls["tbxComponentName"].Text);
			Enter(edit, "Pump", "edited");
			// Position 0 is Bearing, so the confirmed delete removes it and the save leaves only
			// Pump with its edited description.
			dataInput.SetCurrentCompnt(0);
			TestDatabase.WithMessageBoxes(delegate { TestDatabase.Click(dataInput, "btnDeleteComponent_Click"); }, DialogResult.Yes);
			TestDatabase.Click(dataInput, "btnUpdateDB_Click");
			dataInput.Close();
			main.Dispose();

			RalvavoDataSet saved = Reload(connStr);
			Assert.Equal(1, saved.Components.Rows.Count);
			Assert.Equal("edited", saved.Components.FindByComponentName("Pump")["Description"]);
		}

		[Fact]
		public void AfterTheCurrentComponentIsDeletedANewEventGoesToTheComponentNowShown()
		{
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Gearbox", 120.0, "F", 250.0, "S", 310.5, "F");
			TestDatabase.Store(connStr, "Bearing", 45.0, "S", 80.0, "F");
			TestDatabase.Store(connStr, "Valve");
			RalvavoMain main;
			RalvavoDataSet ds;
			DataInput dataInput = Open(connStr, out main, out ds);
			// Gearbox, Bearing and Valve are stored; after position 2 is deleted and the event tab
			// opened, the grid must list three events, which only Gearbox has.
			dataInput.SetCurrentCompnt(2);
			TestDatabase.WithMessageBoxes(delegate { TestDatabase.Click(dataInput, "btnDeleteComponent_Click"); }, DialogResult.Yes);
			((TabControl)TestDatabase.Member(dataInput, "tcComponent")).SelectedIndex = 1;
			Application.DoEvents();
			DataGrid grid = (DataGrid)TestDatabase.Member(dataInput, "dgEventData");
			Assert.Equal(3, grid.BindingContext[grid.DataSource, grid.DataMember].Count);
			// Row 3 is the grid's new row, with the age in column 1 and the type in column 3;
			// EndCurrentEdit commits it so the save sees it.
			grid.CurrentCell = new DataGridCell(3, 1);
			grid[3, 1] = 400.0;
			grid[3, 3] = "F";
			grid.BindingContext[grid.DataSource, grid.DataMember].EndCurrentEdit();
			TestDatabase.Click(dataInput, "btnUpdateDB_Click");
			dataInput.Close();
			main.Dispose();

			DataRow[] events = Reload(connStr).Components.FindByComponentName("Gearbox").GetEventDataRows();
			// The new event must be numbered 4, next after the three stored, with age 400.
			Assert.Equal(4, events.Length);
			Assert.Equal(new object[] { 4, 400.0 }, new object[] { events[3]["RecordNumber"], events[3]["Age"] });
		}

		private static string DatabaseFile(string connStr)
		{
			// Takes the text after "Data Source=" in a string from TestDatabase.Create, which is
			// the database file's path.
			return connStr.Substring(connStr.IndexOf("Data Source=") + "Data Source=".Length);
		}

		[Fact]
		public void AFailedSaveKeepsTheChangesToSaveThemLater()
		{
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Pump", 10.0, "F");
			RalvavoMain main;
			RalvavoDataSet ds;
			DataInput dataInput = Open(connStr, out main, out ds);
			ds.OperatingCost.Rows.Add(new object[] { "Pump", 1, 100.0, 7.5 });
			TestDatabase.Click(dataInput, "DataInput_CurrentChanged");
			// Moving the file away makes the save fail with one error. Once the file is back, the
			// changes and the enabled button must remain, so a second save stores the cost row.
			File.Move(DatabaseFile(connStr), DatabaseFile(connStr) + ".away");
			Assert.Equal(new string[] { "Database Update Error" },
				TestDatabase.WithMessageBoxes(delegate { TestDatabase.Click(dataInput, "btnUpdateDB_Click"); }));
			File.Move(DatabaseFile(connStr) + ".away", DatabaseFile(connStr));
			Assert.True(ds.HasChanges());
			Assert.True(((Button)TestDatabase.Member(dataInput, "btnUpdateDB")).Enabled);
			TestDatabase.Click(dataInput, "btnUpdateDB_Click");
			dataInput.Close();
			main.Dispose();
			Assert.Equal(1, Reload(connStr).OperatingCost.Rows.Count);
		}

		[Fact]
		public void DeletingAComponentWhoseEventsTheDatabaseAlreadyRemovedSavesTheOtherChanges()
		{
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Bearing", 5.0, "F");
			TestDatabase.Store(connStr, "Pump", 10.0, "F", 20.0, "S");
			RalvavoMain main;
			RalvavoDataSet ds;
			DataInput dataInput = Open(connStr, out main, out ds);
			// Pump's events are deleted straight through SQLite, behind a dataset that still holds
			// them, before Pump is deleted in the window.
			using (Mono.Data.Sqlite.SqliteConnection connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + DatabaseFile(connStr)))
			{
				connection.Open();
				new Mono.Data.Sqlite.SqliteCommand("DELETE FROM EventData WHERE ComponentName = 'Pump'", connection).ExecuteNonQuery();
			}
			ds.OperatingCost.Rows.Add(new object[] { "Bearing", 1, 100.0, 7.5 });
			dataInput.SetCurrentCompnt(1);
			TestDatabase.WithMessageBoxes(delegate { TestDatabase.Click(dataInput, "btnDeleteComponent_Click"); }, DialogResult.Yes);
			// The save must show no message box although Pump's events are already gone, and
			// Bearing's cost row must still be stored.
			Assert.Empty(TestDatabase.WithMessageBoxes(delegate { TestDatabase.Click(dataInput, "btnUpdateDB_Click"); }));
			dataInput.Close();
			main.Dispose();

			RalvavoDataSet saved = Reload(connStr);
			Assert.Null(saved.Components.FindByComponentName("Pump"));
			Assert.Equal(1, saved.OperatingCost.Rows.Count);
		}

		[Fact]
		public void EventTypesOtherThanFOrSAreRefused()
		{
			// No database is needed: the key handler is called directly on an empty connection
			// string and dataset.
			using (DataInput dataInput = new DataInput("", new RalvavoDataSet()))
			{
				foreach (char key in "fFsSx1")
				{
					KeyPressEventArgs e = new KeyPressEventArgs(key);
					TestDatabase.Call(dataInput, "dgtbEventType_KeyPress", null, e);
					// f, F, s and S must pass unhandled; x and 1 must be marked handled, which
					// swallows the key.
					Assert.Equal("xX1".IndexOf(key) >= 0, e.Handled);
				}
			}
		}

		[Fact]
		public void ClosingWithUnsavedChangesAsksWhetherToSaveThem()
		{
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Pump", 10.0, "F");
			// No runs first on the same database; had Yes run first, its saved row would make the
			// No round count 1.
			foreach (DialogResult answer in new DialogResult[] { DialogResult.No, DialogResult.Yes })
			{
				RalvavoMain main;
				RalvavoDataSet ds;
				DataInput dataInput = Open(connStr, out main, out ds);
				ds.OperatingCost.Rows.Add(new object[] { "Pump", 1, 100.0, 7.5 });
				TestDatabase.Click(dataInput, "DataInput_CurrentChanged");
				Assert.Equal(new string[] { "Database Update Dialog" },
					TestDatabase.WithMessageBoxes(delegate { dataInput.Close(); }, answer));
				main.Dispose();
				Assert.Equal(answer == DialogResult.Yes ? 1 : 0, Reload(connStr).OperatingCost.Rows.Count);
			}
		}

		[Fact]
		public void PrintDataReportsTheCurrentComponentOnly()
		{
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Pump", 10.0, "F", 20.0, "S");
			TestDatabase.Store(connStr, "Bearing", 5.0, "F");
			RalvavoMain main;
			RalvavoDataSet ds;
			DataInput dataInput = Open(connStr, out main, out ds);
			// Position 1 is Pump, so the report must hold Pump's second event as record, age, 1
			// and type, and nothing for Bearing.
			dataInput.SetCurrentCompnt(1);
			string[] lines = null;
			TestDatabase.WithDialogs(delegate { TestDatabase.Click(dataInput, "btnPrintData_Click"); }, delegate(Form report)
			{
				lines = (string[])typeof(ReportForm).GetField("reportLines", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(report);
				report.Close();
			});
			Assert.Contains("Component Name\t\tPump", lines);
			Assert.Contains("2\t20\t1\tS", lines);
			Assert.DoesNotContain("Component Name\t\tBearing", lines);
			dataInput.Close();
			main.Dispose();
		}

		/// <summary>
		/// Exports the three tables through Data Input's Export Data, all into one file or one
		/// file a table, then imports them with Import Data into an empty database.
		/// </summary>
		private static RalvavoDataSet ExportAndImport(params string[] tableFiles)
		{
			// The first pass exports from a database holding Pump with two events; the second
			// imports into an empty one and returns its dataset with the window still open.
			string connStr = TestDatabase.Create();
			TestDatabase.Store(connStr, "Pump", 10.0, "F", 20.0, "S");
			string emptyConnStr = TestDatabase.Create();
			foreach (bool isImport in new bool[] { false, true })
			{
				RalvavoMain main;
				RalvavoDataSet ds;
				DataInput dataInput = Open(isImport ? emptyConnStr : connStr, out main, out ds);
				for (int table = 0; table < tableFiles.Length; table++)
				{
					// The file name is set before the button is pressed, so pressing Save or Open
					// in the file dialog accepts it.
					FileDialog dialog = (FileDialog)TestDatabase.Member(dataInput, isImport ? "openFileDialog" : "saveFileDialog");
					dialog.FileName = tableFiles[table];
					TestDatabase.WithDialogs(delegate { TestDatabase.Click(dataInput, isImport ? "btnImport_Click" : "btnExport_Click"); }, delegate(Form form)
					{
						if (form is DataImport)
						{
							// With one file, all three tables are ticked; with several, file i
							// carries only table i, in the order Components, EventData,
							// OperatingCost.
							for (int i = 0; i < 3; i++)
								((CheckBox)TestDatabase.Member(form, new string[] { "chkComponents", "chkEventData", "chkOperatingCost" }[i])).Checked = tableFiles.Length == 1 || i == table;
							TestDatabase.Click(form, "btnOK_Click");
						}
						else
							((Button)TestDatabase.Find(form, isImport ? "Open" : "Save")).PerformClick();
					});
				}
				if (isImport)
					return ds;
				dataInput.Close();
				main.Dispose();
			}
			return null;
		}

		[Fact]
		public void TablesExportedToCsvFilesImportIntoAnEmptyDatabase()
		{
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
			RalvavoDataSet ds = ExportAndImport(Path.Combine(folder, "components.csv"), Path.Combine(folder, "events.csv"), Path.Combine(folder, "costs.csv"));
			Assert.Equal(100.0, ds.Components.FindByComponentName("Pump")["PrevReplCost"]);
			Assert.Equal(2, ds.Components.FindByComponentName("Pump").GetEventDataRows().Length);
		}

		[Fact]
		public void TablesExportedToAnXlsFileImportIntoAnEmptyDatabase()
		{
			// One .xls file carries all three tables; the second event's type S must survive the
			// round trip.
			RalvavoDataSet ds = ExportAndImport(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls"));
			Assert.Equal(100.0, ds.Components.FindByComponentName("Pump")["PrevReplCost"]);
			Assert.Equal("S", ds.Components.FindByComponentName("Pump").GetEventDataRows()[1]["EventType"]);
		}
	}
}
