/*
 * Runs SQL text against a SQLite database file under the application's startup folder and returns
 * results as string lists, tables, counts or success flags. Every public method takes the static
 * lock, calls ConnOpen with up to ten retries, runs its work, then calls ConnClose, so the
 * connection is opened and closed around each call rather than kept open. Because the lock object
 * is static, calls from every instance and thread run one at a time. Errors raised while executing
 * statements or filling tables are caught and turned into null, empty, zero or false results
 * instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using BRARITIA.MyForm;

namespace BRARITIA.bll
{
	public class Sqlite_helper
	{
		/// <summary>
		/// Waits in 100 ms steps while the state equals the combined Connecting, Executing and
		/// Fetching value, with no limit on the wait, unlike ConnOpen. It then clears every pooled
		/// SQLite connection in the process before closing this one, so pooled connections to the
		/// file do not stay open between calls.
		/// </summary>
		private void ConnClose()
		{
			if (this.conn != null)
			{
				bool flag2 = this.conn.State == (ConnectionState.Connecting | ConnectionState.Executing | ConnectionState.Fetching);
				while (flag2)
				{
					System.Threading.Thread.Sleep(100);
					flag2 = (this.conn.State == (ConnectionState.Connecting | ConnectionState.Executing | ConnectionState.Fetching));
				}
				
				SQLiteConnection.ClearAllPools();
				
				this.conn.Close();
			}
		}
		
		/// <summary>
		/// Creates the connection on first use from DataPath with pooling on and reuses that object
		/// afterwards. Returns true if it is already open or Open succeeds, and false if Open
		/// throws; retrying is left to the caller.
		/// </summary>
		private bool ConnOpen()
		{
			// Caps the busy-state wait at 30 checks of 100 ms, about 3 seconds.
			int num = 30;
			if (this.conn == null)
			{
				SQLiteConnectionStringBuilder sqliteConnectionStringBuilder = new SQLiteConnectionStringBuilder();
				sqliteConnectionStringBuilder.DataSource = this.DataPath;
				sqliteConnectionStringBuilder.Pooling = true;
				this.conn = new SQLiteConnection();
				this.conn.ConnectionString = sqliteConnectionStringBuilder.ToString();
			}
			bool flag2 = this.conn.State == (ConnectionState.Connecting | ConnectionState.Executing | ConnectionState.Fetching) && num > 0;
			while (flag2)
			{
				System.Threading.Thread.Sleep(100);
				num--;
				flag2 = (this.conn.State == (ConnectionState.Connecting | ConnectionState.Executing | ConnectionState.Fetching) && num > 0);
			}
			bool flag3 = this.conn.State == ConnectionState.Open;
			bool result;
			if (flag3)
			{
				result = true;
			}
			else
			{
				try
				{
					this.conn.Open();
					result = true;
				}
				catch (Exception ex)
				{
					result = false;
				}
			}
			return result;
		}

        /// <summary>
        /// Returns the first column of every row as strings, in row order. A query with no rows
        /// gives an empty list, while an error during the fill gives null, so callers must check
        /// for null as well as empty.
        /// </summary>
        public List<string> Sql_Column(string Sqlstr)
		{
			List<string> list = new List<string>();
			List<string> result;
			// The lock is static, so this serialises calls across all instances, not just this
			// one.
			lock (Sqlite_helper.lockvalue)
			{
				int num = 10;
				// Up to 10 attempts 100 ms apart, about 1 second; the loop ends either way and the
				// query is attempted regardless.
				while (!this.ConnOpen() && num > 0)
				{
					System.Threading.Thread.Sleep(100);
					num--;
				}
				DataTable dataTable = new DataTable();
				SQLiteCommand sqliteCommand = new SQLiteCommand(Sqlstr, this.conn);
				SQLiteDataAdapter sqliteDataAdapter = new SQLiteDataAdapter(sqliteCommand);
				try
				{
					sqliteDataAdapter.Fill(dataTable);
					for (int i = 0; i < dataTable.Rows.Count; i++)
					{
						list.Add(dataTable.Rows[i][0].ToString());
					}
				}
				catch (Exception ex)
				{
					list = null;
				}
				finally
				{
					sqliteDataAdapter.Dispose();
					sqliteCommand.Dispose();
					// Closing in finally keeps every open paired with a close even when the fill
					// throws.
					this.ConnClose();
				}
				result = list;
			}
			return result;
		}

		/// <summary>
		/// Fills and returns the whole result table. Errors are swallowed, so a failed query
		/// returns an empty or partly filled table that looks like a normal result.
		/// </summary>
		public DataTable Sql_DataTable(string Sqlstr)
		{
			DataTable dataTable = new DataTable();
			DataTable result;
			lock (Sqlite_helper.lockvalue)
			{
				int num = 10;
				while (!this.ConnOpen() && num > 0)
				{
					System.Threading.Thread.Sleep(100);
					num--;
				}
				SQLiteCommand sqliteCommand = new SQLiteCommand(Sqlstr, this.conn);
				SQLiteDataAdapter sqliteDataAdapter = new SQLiteDataAdapter(sqliteCommand);
				try
				{
					sqliteDataAdapter.Fill(dataTable);
				}
				catch (Exception ex)
				{
				}
				finally
				{
					sqliteDataAdapter.Dispose();
					sqliteCommand.Dispose();
					this.ConnClose();
				}
				result = dataTable;
			}
			return result;
		}

		/// <summary>
		/// Runs one non-query statement and returns ExecuteNonQuery's affected-row count. 0 comes
		/// back both for a statement that touched no rows and for one that threw.
		/// </summary>
		public int Sql_Execute(string Sqlstr)
		{
			int num = 0;
			int result;
			lock (Sqlite_helper.lockvalue)
			{
				int num2 = 10;
				while (!this.ConnOpen() && num2 > 0)
				{
					System.Threading.Thread.Sleep(100);
					num2--;
				}
				SQLiteCommand sqliteCommand = new SQLiteCommand(Sqlstr, this.conn);
				try
				{
					num = sqliteCommand.ExecuteNonQuery();
				}
				catch
				{
				}
				finally
				{
					sqliteCommand.Dispose();
					this.ConnClose();
				}
				result = num;
			}
			return result;
		}

		/// <summary>
		/// Runs each string of Cmd in list order on one reused command and connection. A failing
		/// statement is skipped and later ones still run, and the method returns 0 in every case,
		/// so it gives no success signal.
		/// </summary>
		public int Sql_insert(List<string> Cmd)
		{
			lock (Sqlite_helper.lockvalue)
			{
				int num = 10;
				while (!this.ConnOpen() && num > 0)
				{
					System.Threading.Thread.Sleep(100);
					num--;
				}
				SQLiteCommand sqliteCommand = new SQLiteCommand(J_BackIntegralSettingForm.StringDecrypter(""), this.conn);
				// Iterates over a copy of the list, so the caller's list is only read.
				foreach (string text in Cmd.ToArray())
				{
					sqliteCommand.CommandText = text;
					try
					{
						sqliteCommand.ExecuteNonQuery();
					}
					catch
					{
					}
				}
				sqliteCommand.Dispose();
				this.ConnClose();
			}
			return 0;
		}

		/// <summary>
		/// Returns every column of the first row as strings. With no rows, Rows[0] throws, the
		/// catch swallows it and an empty list comes back.
		/// </summary>
		public List<string> Sql_Row(string Sqlstr)
		{
			List<string> list = new List<string>();
			List<string> result;
			lock (Sqlite_helper.lockvalue)
			{
				int num = 10;
				while (!this.ConnOpen() && num > 0)
				{
					System.Threading.Thread.Sleep(100);
					num--;
				}
				DataTable dataTable = new DataTable();
				SQLiteCommand sqliteCommand = new SQLiteCommand(Sqlstr, this.conn);
				SQLiteDataAdapter sqliteDataAdapter = new SQLiteDataAdapter(sqliteCommand);
				try
				{
					sqliteDataAdapter.Fill(dataTable);
					for (int i = 0; i < dataTable.Columns.Count; i++)
					{
						// SQL NULL arrives as DBNull rather than null, so it takes the else
						// branch, where DBNull's ToString gives an empty string.
						if (dataTable.Rows[0][i] == null)
						{
							list.Add(string.Empty);
						}
						else
						{
							list.Add(dataTable.Rows[0][i].ToString());
						}
					}
				}
				catch (Exception ex)
				{
				}
				finally
				{
					sqliteDataAdapter.Dispose();
					sqliteCommand.Dispose();
					this.ConnClose();
				}
				result = list;
			}
			return result;
		}

		/// <summary>
		/// Builds one statement per source row from fixed text pieces and the row's values, places
		/// a fixed statement before them and another after them, then runs the whole list in order
		/// under the lock. Returns false for a null table or if any statement throws; the
		/// statements after a failure still run.
		/// </summary>
		public bool UpdateTable(DataTable srcTable, string tableName)
		{
			bool result;
			if (srcTable == null)
			{
				result = false;
			}
			else
			{
				List<string> list = new List<string>();
				List<string> list2 = new List<string>();
				// Names start at index 1, so column 0 of srcTable is never written.
				for (int i = 1; i < srcTable.Columns.Count; i++)
				{
					list2.Add(srcTable.Columns[i].ColumnName);
				}
				list.Add(J_BackIntegralSettingForm.StringDecrypter("QkVHSU47"));
				for (int j = 0; j < srcTable.Rows.Count; j++)
				{
					// Each row reads columns 1 to 10 and 14 to 18, so srcTable needs at least 19
					// columns, or the indexer throws here, before the lock is taken or anything
					// runs. Columns 9, 10 and 14 to 18 use a fixed piece when the value is DBNull.
					// Otherwise columns 14 to 18 have their value wrapped in fixed pieces.
					list.Add(string.Concat(new string[]
					{
						J_BackIntegralSettingForm.StringDecrypter(""),
						tableName,
						J_BackIntegralSettingForm.StringDecrypter("KA=="),
						string.Join(J_BackIntegralSettingForm.StringDecrypter("LA=="), list2.ToArray()),
						J_BackIntegralSettingForm.StringDecrypter("KSB2YWx1ZXMo"),
						srcTable.Rows[j][1].ToString(),
						J_BackIntegralSettingForm.StringDecrypter("LCc="),
						srcTable.Rows[j][2].ToString().Replace(J_BackIntegralSettingForm.StringDecrypter("Jw=="), J_BackIntegralSettingForm.StringDecrypter("Jw==")),
						J_BackIntegralSettingForm.StringDecrypter("Jywn"),
						srcTable.Rows[j][3].ToString().Replace(J_BackIntegralSettingForm.StringDecrypter("Jw=="), J_BackIntegralSettingForm.StringDecrypter("Jw==")),
						J_BackIntegralSettingForm.StringDecrypter("Jyw="),
						srcTable.Rows[j][4].ToString(),
						J_BackIntegralSettingForm.StringDecrypter("LA=="),
						srcTable.Rows[j][5].ToString(),
						J_BackIntegralSettingForm.StringDecrypter("LA=="),
						srcTable.Rows[j][6].ToString(),
						J_BackIntegralSettingForm.StringDecrypter("LA=="),
						srcTable.Rows[j][7].ToString(),
						J_BackIntegralSettingForm.StringDecrypter("LA=="),
						srcTable.Rows[j][8].ToString(),
						J_BackIntegralSettingForm.StringDecrypter("LA=="),
						(srcTable.Rows[j][9] == DBNull.Value) ? J_BackIntegralSettingForm.StringDecrypter("") : srcTable.Rows[j][9].ToString(),
						J_BackIntegralSettingForm.StringDecrypter("LA=="),
						(srcTable.Rows[j][10] == DBNull.Value) ? J_BackIntegralSettingForm.StringDecrypter("") : srcTable.Rows[j][10].ToString(),
						J_BackIntegralSettingForm.StringDecrypter(""),
						(srcTable.Rows[j][14] == DBNull.Value) ? J_BackIntegralSettingForm.StringDecrypter("") : J_BackIntegralSettingForm.StringDecrypter("Jw==") + srcTable.Rows[j][14].ToString() + J_BackIntegralSettingForm.StringDecrypter("Jw=="),
						J_BackIntegralSettingForm.StringDecrypter("LA=="),
						(srcTable.Rows[j][15] == DBNull.Value) ? J_BackIntegralSettingForm.StringDecrypter("") : J_BackIntegralSettingForm.StringDecrypter("Jw==") + srcTable.Rows[j][15].ToString() + J_BackIntegralSettingForm.StringDecrypter("Jw=="),
						J_BackIntegralSettingForm.StringDecrypter("LA=="),
						(srcTable.Rows[j][16] == DBNull.Value) ? J_BackIntegralSettingForm.StringDecrypter("") : J_BackIntegralSettingForm.StringDecrypter("Jw==") + srcTable.Rows[j][16].ToString() + J_BackIntegralSettingForm.StringDecrypter("Jw=="),
						J_BackIntegralSettingForm.StringDecrypter("LA=="),
						(srcTable.Rows[j][17] == DBNull.Value) ? J_BackIntegralSettingForm.StringDecrypter("") : J_BackIntegralSettingForm.StringDecrypter("Jw==") + srcTable.Rows[j][17].ToString() + J_BackIntegralSettingForm.StringDecrypter("Jw=="),
						J_BackIntegralSettingForm.StringDecrypter("LA=="),
						(srcTable.Rows[j][18] == DBNull.Value) ? J_BackIntegralSettingForm.StringDecrypter("") : J_BackIntegralSettingForm.StringDecrypter("Jw==") + srcTable.Rows[j][18].ToString() + J_BackIntegralSettingForm.StringDecrypter("Jw=="),
						J_BackIntegralSettingForm.StringDecrypter("KTs=")
					}));
				}
				list.Add(J_BackIntegralSettingForm.StringDecrypter("Q09NTUlUOw=="));
				// The statement list is built before the lock is taken, so the lock is held only
				// while the statements run.
				lock (Sqlite_helper.lockvalue)
				{
					int num = 10;
					while (!this.ConnOpen() && num > 0)
					{
						System.Threading.Thread.Sleep(100);
						num--;
					}
					// Starts true and becomes false at the first statement that throws; it never
					// turns back to true.
					bool flag2 = true;
					SQLiteCommand sqliteCommand = new SQLiteCommand(J_BackIntegralSettingForm.StringDecrypter(""), this.conn);
					foreach (string text in list.ToArray())
					{
						sqliteCommand.CommandText = text;
						try
						{
							sqliteCommand.ExecuteNonQuery();
						}
						catch
						{
							flag2 = false;
						}
					}
					sqliteCommand.Dispose();
					this.ConnClose();
					result = flag2;
				}
			}
			return result;
		}

		/// <summary>
		/// Writes the pending changes of srcTable to tableName through a command builder inside one
		/// transaction. Only rows whose RowState is Added, Modified or Deleted produce statements,
		/// and unchanged rows are left alone. Returns true only when both Update and Commit finish.
		/// </summary>
		public bool UpdateTable2(DataTable srcTable, string tableName)
		{
			bool result;
			if (srcTable == null)
			{
				result = false;
			}
			else
			{
				bool flag2 = false;
				// Works on a copy, so the row-state reset that Update performs after saving
				// affects the copy and leaves the caller's table unchanged.
				DataTable dataTable = srcTable.Copy();
				lock (Sqlite_helper.lockvalue)
				{
					int num = 10;
					while (!this.ConnOpen() && num > 0)
					{
						System.Threading.Thread.Sleep(100);
						num--;
					}
					SQLiteCommand sqliteCommand = this.conn.CreateCommand();
					// The command builder derives its insert, delete and update statements from
					// this full-table select. Generating update and delete statements needs key
					// information for the table.
					sqliteCommand.CommandText = J_BackIntegralSettingForm.StringDecrypter("U0VMRUNUICogRlJPTSA=") + tableName;
					SQLiteDataAdapter sqliteDataAdapter = new SQLiteDataAdapter(sqliteCommand);
					SQLiteCommandBuilder sqliteCommandBuilder = new SQLiteCommandBuilder(sqliteDataAdapter);
					SQLiteTransaction sqliteTransaction = this.conn.BeginTransaction();
					try
					{
						try
						{
							try
							{
								sqliteDataAdapter.InsertCommand = sqliteCommandBuilder.GetInsertCommand();
								sqliteDataAdapter.DeleteCommand = sqliteCommandBuilder.GetDeleteCommand();
								sqliteDataAdapter.UpdateCommand = sqliteCommandBuilder.GetUpdateCommand();
								sqliteDataAdapter.Update(dataTable);
								// If anything above throws, Commit is skipped and flag2 stays
								// false. Disposing the uncommitted transaction in the outer
								// finally rolls it back.
								sqliteTransaction.Commit();
								flag2 = true;
							}
							catch
							{
							}
							result = flag2;
						}
						finally
						{
							sqliteCommandBuilder.Dispose();
							sqliteDataAdapter.Dispose();
							sqliteCommand.Dispose();
						}
					}
					finally
					{
						if (sqliteTransaction != null)
						{
							sqliteTransaction.Dispose();
						}
						this.ConnClose();
					}
				}
			}
			return result;
		}

		/// <summary>
		/// One connection per instance, created by ConnOpen on first use and reopened for every
		/// call.
		/// </summary>
		private SQLiteConnection conn = null;

		/// <summary>
		/// Database file path: the startup folder followed by a fixed suffix.
		/// </summary>
		private string DataPath = Application.StartupPath + J_BackIntegralSettingForm.StringDecrypter("");

		/// <summary>
		/// Static, so every instance shares one lock and only one database call through this helper
		/// runs at a time in the process.
		/// </summary>
		private static object lockvalue = 0;
	}
}
