// Stand-in for Jet's Text and Excel 8.0 drivers, part of the Jet stand-in (see OleDb.cs): it runs
// the two SQL forms with which Data Input imports and exports a table through an external file,
//   INSERT INTO [T] (columns) SELECT names FROM [Text; DATABASE=folder;HDR=Yes].[file.csv]
//   INSERT INTO [T] (columns) SELECT names FROM [Excel 8.0; DATABASE=file.xls;HDR=No;IMEX=1].[T$]
//   SELECT names INTO [Text; DATABASE=folder].[file.csv] FROM T
//   SELECT names INTO [Excel 8.0; DATABASE=file.xls].[T] FROM T
// CSV files are comma separated with the column names in the first row; without that row (HDR=No)
// the columns are F1, F2, ... .xls files are read and written with NPOI, a sheet a table.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
	internal static class JetExternalFiles
	{
		private const string External = @"\[(?<driver>Text|Excel 8\.0);\s*(?<options>[^\]]*)\]\.\[(?<file>[^\]]+)\]";
		private static readonly Regex importForm = new Regex(@"^\s*INSERT INTO \[?(?<table>\w+)\]? \((?<columns>[^)]*)\) SELECT (?<names>.+?) FROM " + External + @"\s*$", RegexOptions.IgnoreCase);
		private static readonly Regex exportForm = new Regex(@"^\s*SELECT (?<names>.+?) INTO " + External + @" FROM \[?(?<table>\w+)\]?\s*$", RegexOptions.IgnoreCase);

		public static bool IsExternal(string commandText)
		{
			return commandText != null && (importForm.IsMatch(commandText) || exportForm.IsMatch(commandText));
		}

		public static int Execute(string commandText, SqliteCommand command)
		{
			Match m = importForm.Match(commandText);
			if (m.Success)
				return Import(m, command);
			return Export(exportForm.Match(commandText), command);
		}

		private static Dictionary<string, string> Options(Match m)
		{
			Dictionary<string, string> options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (string option in m.Groups["options"].Value.Split(';'))
			{
				int pos = option.IndexOf('=');
				if (pos > 0)
					options[option.Substring(0, pos).Trim()] = option.Substring(pos + 1).Trim();
			}
			return options;
		}

		private static bool IsExcel(Match m)
		{
			return m.Groups["driver"].Value.StartsWith("Excel", StringComparison.OrdinalIgnoreCase);
		}

		private static string[] Names(string list)
		{
			string[] names = list.Split(',');
			for (int i = 0; i < names.Length; i++)
				names[i] = names[i].Trim().Trim('[', ']');
			return names;
		}

		private static int Import(Match m, SqliteCommand command)
		{
			Dictionary<string, string> options = Options(m);
			string header;
			// IMEX is parsed into options but not used. In Jet's Excel driver, IMEX=1 reads
			// mixed-type columns as text. Here every value is passed on as a string, so SQLite's
			// column affinity decides the stored type.
			bool hasHeader = !options.TryGetValue("HDR", out header) || header.Equals("Yes", StringComparison.OrdinalIgnoreCase);
			string file = m.Groups["file"].Value;
			List<string[]> rows = IsExcel(m)
				? ReadSheet(options["DATABASE"], file.TrimEnd('$'))
				: ReadCsv(Path.Combine(options["DATABASE"], file));

			string[] fileColumns = hasHeader && rows.Count > 0 ? rows[0] : new string[0];
			if (hasHeader && rows.Count > 0)
				rows.RemoveAt(0);
			string[] names = Names(m.Groups["names"].Value);
			int[] sources = new int[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				sources[i] = hasHeader
					? Array.FindIndex(fileColumns, c => c.Trim().Equals(names[i], StringComparison.OrdinalIgnoreCase))
					: (names[i].StartsWith("F", StringComparison.OrdinalIgnoreCase) ? int.Parse(names[i].Substring(1)) - 1 : -1);
				if (sources[i] < 0)
					throw new InvalidOperationException("The column '" + names[i] + "' is not in " + file + ".");
			}

			string[] columns = Names(m.Groups["columns"].Value);
			string[] placeholders = new string[columns.Length];
			for (int i = 0; i < columns.Length; i++)
				placeholders[i] = "@p" + i;
			command.CommandText = "INSERT INTO [" + m.Groups["table"].Value + "] (" + string.Join(",", columns) + ") VALUES (" + string.Join(",", placeholders) + ")";
			// All rows or none, as one INSERT ... SELECT is.
			using (SqliteTransaction transaction = command.Connection.BeginTransaction())
			{
				command.Transaction = transaction;
				foreach (string[] row in rows)
				{
					command.Parameters.Clear();
					for (int i = 0; i < columns.Length; i++)
					{
						string value = sources[i] < row.Length ? row[sources[i]] : null;
						command.Parameters.AddWithValue(placeholders[i], string.IsNullOrEmpty(value) ? (object)DBNull.Value : value);
					}
					command.ExecuteNonQuery();
				}
				transaction.Commit();
			}
			return rows.Count;
		}

		private static int Export(Match m, SqliteCommand command)
		{
			Dictionary<string, string> options = Options(m);
			string file = m.Groups["file"].Value;
			DataTable table = new DataTable();
			command.CommandText = "SELECT " + m.Groups["names"].Value + " FROM [" + m.Groups["table"].Value + "]";
			using (SqliteDataReader reader = command.ExecuteReader())
				table.Load(reader);

			if (IsExcel(m))
				WriteSheet(options["DATABASE"], file, table);
			else
				WriteCsv(Path.Combine(options["DATABASE"], file), table);
			return table.Rows.Count;
		}

		/// <summary>
		/// Only commas separate fields here. Jet's Text driver also reads a schema.ini in the
		/// folder for delimiters and column types, which this stub never looks at.
		/// </summary>
		private static List<string[]> ReadCsv(string path)
		{
			List<string[]> rows = new List<string[]>();
			List<string> row = new List<string>();
			StringBuilder field = new StringBuilder();
			string text = File.ReadAllText(path);
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (quoted)
				{
					if (c != '"')
						field.Append(c);
					else if (i + 1 < text.Length && text[i + 1] == '"')
						field.Append(text[++i]);
					else
						quoted = false;
				}
				else if (c == '"')
					quoted = true;
				else if (c == ',')
				{
					row.Add(field.ToString());
					field.Length = 0;
				}
				else if (c == '\n' || c == '\r')
				{
					if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
						i++;
					row.Add(field.ToString());
					field.Length = 0;
					rows.Add(row.ToArray());
					row.Clear();
				}
				else
					field.Append(c);
			}
			if (field.Length > 0 || row.Count > 0)
			{
				row.Add(field.ToString());
				rows.Add(row.ToArray());
			}
			return rows;
		}

		private static void WriteCsv(string path, DataTable table)
		{
			if (File.Exists(path))
				throw new InvalidOperationException("Table '" + Path.GetFileName(path) + "' already exists.");
			StringBuilder text = new StringBuilder();
			string[] cells = new string[table.Columns.Count];
			for (int i = 0; i < cells.Length; i++)
				cells[i] = "\"" + table.Columns[i].ColumnName + "\"";
			text.Append(string.Join(",", cells)).Append("\r\n");
			foreach (DataRow row in table.Rows)
			{
				for (int i = 0; i < cells.Length; i++)
				{
					object value = row[i];
					cells[i] = value is string ? "\"" + ((string)value).Replace("\"", "\"\"") + "\"" : Convert.ToString(value, CultureInfo.InvariantCulture);
				}
				text.Append(string.Join(",", cells)).Append("\r\n");
			}
			File.WriteAllText(path, text.ToString());
		}

		/// <summary>
		/// Jet's Excel driver guesses each column's type from its leading rows and gives null for
		/// values that do not fit. This stub turns every numeric, text or boolean cell into a
		/// string and leaves other cells null.
		/// </summary>
		private static List<string[]> ReadSheet(string path, string sheetName)
		{
			IWorkbook workbook;
			using (FileStream stream = File.OpenRead(path))
				workbook = new HSSFWorkbook(stream);
			ISheet sheet = workbook.GetSheet(sheetName);
			if (sheet == null)
				throw new InvalidOperationException("Could not find the object '" + sheetName + "$'.");
			List<string[]> rows = new List<string[]>();
			for (int r = 0; r <= sheet.LastRowNum; r++)
			{
				IRow row = sheet.GetRow(r);
				string[] cells = new string[row == null ? 0 : Math.Max((int)row.LastCellNum, 0)];
				for (int c = 0; c < cells.Length; c++)
				{
					ICell cell = row.GetCell(c);
					CellType type = cell == null ? CellType.Blank : cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
					if (type == CellType.Numeric)
						cells[c] = cell.NumericCellValue.ToString("R", CultureInfo.InvariantCulture);
					else if (type == CellType.String)
						cells[c] = cell.StringCellValue;
					else if (type == CellType.Boolean)
						cells[c] = cell.BooleanCellValue.ToString();
				}
				rows.Add(cells);
			}
			return rows;
		}

		private static void WriteSheet(string path, string sheetName, DataTable table)
		{
			HSSFWorkbook workbook;
			if (File.Exists(path))
				using (FileStream stream = File.OpenRead(path))
					workbook = new HSSFWorkbook(stream);
			else
				workbook = new HSSFWorkbook();
			if (workbook.GetSheet(sheetName) != null)
				throw new InvalidOperationException("Table '" + sheetName + "' already exists.");
			ISheet sheet = workbook.CreateSheet(sheetName);
			IRow header = sheet.CreateRow(0);
			for (int c = 0; c < table.Columns.Count; c++)
				header.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
			for (int r = 0; r < table.Rows.Count; r++)
			{
				IRow row = sheet.CreateRow(r + 1);
				for (int c = 0; c < table.Columns.Count; c++)
				{
					object value = table.Rows[r][c];
					if (value is string)
						row.CreateCell(c).SetCellValue((string)value);
					else if (value is bool)
						row.CreateCell(c).SetCellValue((bool)value);
					else if (value != DBNull.Value)
						row.CreateCell(c).SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
				}
			}
			using (FileStream stream = File.Create(path))
				workbook.Write(stream);
		}
	}
}
