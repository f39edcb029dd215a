/*
 * Runs an automatic import that reads enabled import sets, fetches a tab-separated record list for
 * each one, and subscribes or unsubscribes the addresses those records name. ReadAsync starts Read
 * on a BackgroundWorker with a C_AutoImportData carrier and can pump the message loop until the
 * completed handler clears the busy flag. Read walks each import set and then each record,
 * matching keywords against the word table. It records handled records in Table_Imported so they
 * are skipped on later runs. C_AutoReaderCounter collects the run statistics and judges
 * web-service usage against a paid or free record limit.
 */
using System;
using System.Globalization;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using FirebirdSql.Data.FirebirdClient;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Text;
using TalsaNix.Properties;

namespace TalsaNix
{
	/// <summary>
	/// Instance state is shared between the calling thread and the worker thread, so a single
	/// reader should run one import at a time; ReadAsync enforces this through the worker's IsBusy
	/// check.
	/// </summary>
	public class C_AutoReader
	{
		/// <summary>
		/// Raised for whole-run conditions: an empty word table, or too many web-service accounts
		/// used within a day.
		/// </summary>
		public class C_AutorunException : Exception
		{
			public C_AutorunException(string message) : base(message)
			{
			}
		}

		/// <summary>
		/// Source of the connection cloned in the constructor and passed to C_Log and
		/// C_DataModulAutoImport.
		/// </summary>
		private C_DataModul _dataModul;

		private C_DataModulAutoImport _dataModulAutoImport;

		/// <summary>
		/// Keyword table whose WORD_SUBJECTFORMAT values are matched against each record's Word
		/// field; Read makes its matching case-insensitive.
		/// </summary>
		private DataTable _tableWord;

		private DataTable _tableImportSet;

		private DataTable _tableSource;

		private C_DataModulSubscriber _dataModulSubscriber;

		private DbConnection _dbConnection;

		private C_Log _log;

		private bool _schedulingMode;

		/// <summary>
		/// Runs Read off the calling thread; its three handlers are attached once in the
		/// constructor.
		/// </summary>
		private BackgroundWorker _backgroundWorker = new BackgroundWorker();

		/// <summary>
		/// Set by ReadAsync and cleared only in the completed handler, so a waiting ReadAsync loops
		/// until the run has finished.
		/// </summary>
		private bool _isBusy;

		/// <summary>
		/// Replaced by the counter returned from the worker when a run completes, so readers of
		/// AutoReaderCounter see the latest run.
		/// </summary>
		private C_AutoReaderCounter _autoReaderCounter = new C_AutoReaderCounter();

		public event RunWorkerCompletedEventHandler OnAutoReaderCompleted;

		/// <summary>
		/// Carrier from the last completed run; ReadAsync copies its result, exceptions and flags
		/// back to the caller.
		/// </summary>
		private C_AutoImportData _autoImportDataResult;

		/// <summary>
		/// Created lazily on the first web import set and reused for later ones; Read closes its
		/// connection when it finishes.
		/// </summary>
		private C_Settings _settings;

		/// <summary>
		/// Fourteen-digit time stamp format used for the per-account call times kept in settings.
		/// </summary>
		private string _dateTimeFormat = "yyyyMMddHHmmss";

		/// <summary>
		/// If any step fails, the exception is shown and the object is still returned, with later
		/// fields left null.
		/// </summary>
		public C_AutoReader(C_DataModul dataModul, DataTable tableWord, bool schedulingMode)
		{
			try
			{
				_dataModul = dataModul;
				_tableWord = tableWord;
				_schedulingMode = schedulingMode;
				_log = new C_Log(dataModul);
				// Read uses this private copy of the connection for every query and closes and
				// disposes it when the run ends.
				_dbConnection = C_DataModul.CloneDbConnection(dataModul.DbConnection, -1);
				_dataModulAutoImport = new C_DataModulAutoImport(dataModul);
				_dataModulSubscriber = new C_DataModulSubscriber(_dbConnection);
				_backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
				_backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
				_backgroundWorker.DoWork += _backgroundWorker_DoWork;
			}
			catch (Exception e)
			{
				C_Exception.ShowException(e);
			}
		}

		/// <summary>
		/// Closes the cloned connection during finalization if it is still open; any failure is
		/// ignored.
		/// </summary>
		~C_AutoReader()
		{
			try
			{
				_dbConnection.Close();
			}
			catch
			{
			}
		}

		private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}

		/// <summary>
		/// Worker-thread body that runs Read with the caller's culture and writes every outcome
		/// into the carrier passed as the argument.
		/// </summary>
		private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			C_AutoImportData importData = e.Argument as C_AutoImportData;
			// The result is set before any work, so the completed handler receives the carrier
			// even when Read throws.
			e.Result = importData;
			var breakOnError = true;
			var isEmpty = true;
			try
			{
				if (importData != null)
				{
					// Date strings in records are parsed with Convert.ToDateTime, so the caller's
					// culture must apply on this thread.
					Thread.CurrentThread.CurrentCulture = importData.Culture;
					Thread.CurrentThread.CurrentUICulture = importData.CultureUI;
					// Read appends to the carrier's own exception list, which ReadAsync later
					// copies to the caller.
					importData.Result = Read(importData.Exceptions, out breakOnError, out isEmpty);
					importData.AutoReaderCounter = AutoReaderCounter;
				}
			}
			catch (Exception ex)
			{
				try
				{
					importData.Exceptions.Add(ex);
				}
				catch
				{
				}
			}
			finally
			{
				// Written in finally so the flags reach the caller even after an exception; on a
				// throw they keep the defaults of true.
				try
				{
					importData.BreakOnError = breakOnError;
					importData.IsEmpty = isEmpty;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Runs after the worker finishes. It adopts the run's counter, raises
		/// OnAutoReaderCompleted and finally clears _isBusy. This releases a waiting ReadAsync,
		/// even if a handler throws.
		/// </summary>
		private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				_autoImportDataResult = e.Result as C_AutoImportData;
				if (_autoImportDataResult != null)
				{
					_autoReaderCounter = _autoImportDataResult.AutoReaderCounter;
				}
				if (OnAutoReaderCompleted != null)
				{
					OnAutoReaderCompleted(sender, e);
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				try
				{
					_isBusy = false;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Returns, for each account email with a positive record count, that count when no import
		/// set for that login is found. Any error ends the scan, and the entries gathered so far
		/// are returned.
		/// </summary>
		public Dictionary<string, int> TestCount(DataTable tablePop)
		{
			var result = new Dictionary<string, int>();
			try
			{
				String accountNames = "";
				foreach (DataRow r in tablePop.Rows)
				{
					accountNames += C_Functions.GetFieldValueString(r, "Pop_LoginName") + ",";
				}
				// Rows "a" and "b" build "a,b," and trimming the commas gives "a,b"; with no rows
				// the string stays empty and nothing is queried.
				accountNames = accountNames.Trim(',');
				if (String.IsNullOrEmpty(accountNames) == false)
				{
					DataTable tLimits = _dataModulAutoImport.GetCountTable(accountNames);
					DataTable pops = LoadTableImportSet();

					foreach (DataRow row in tLimits.Rows)
					{
						int recCount = C_Functions.GetFieldValueInteger(row, "count");

						if (recCount > 0)
						{
							String email = C_Functions.GetFieldValueString(row, "email");
							if (String.IsNullOrEmpty(email) == false)
							{
								email = email.ToLower();
								// Single quotes are doubled so the login stays a literal in the
								// DataTable filter, e.g. o'neil becomes o''neil.
								var dPops = pops.Select(String.Format("IMP_Login = '{0}'", email.Replace("'", "''")));
								if (dPops.Length == 0)
								{
									// Dictionary.Add throws on a repeated email, and the outer
									// catch then returns the partial result.
									result.Add(email, recCount);
								}
								else
								{
									bool enabled = C_Functions.GetFieldValueBoolean(dPops[0], "IMP_Enabled", false);
									if (!enabled)
									{
										result.Add(email, recCount);
									}

								}
							}

						}
					}
				}
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Starts Read on the background worker and, by default, waits for it while still
		/// processing window messages. It returns Read's result, and appends the run's exceptions
		/// to the caller's list.
		/// </summary>
		public bool ReadAsync(List<Exception> exceptions, out bool breakOnError, out bool isEmpty, bool waitForCompleted = true)
		{
			var result = true;
			breakOnError = true;
			isEmpty = true;
			try
			{
				// A second call while a run is active adds an error to the list and returns false
				// without starting anything.
				if (_backgroundWorker != null && _backgroundWorker.IsBusy)
				{
					result = false;
					exceptions.Add(new Exception("Automatic import is already running."));
					return result;
				}
				_isBusy = true;
				// The carrier captures the current thread's culture when it is constructed here,
				// on the calling thread.
				var argument = new C_AutoImportData();
				_backgroundWorker.RunWorkerAsync(argument);
				if (waitForCompleted)
				{
					// DoEvents lets the completed handler run on this thread, which is what sets
					// _isBusy to false and ends the loop.
					while (_isBusy)
					{
						Application.DoEvents();
					}
				}
			}
			catch (Exception ex)
			{
				exceptions.Add(ex);
			}
			finally
			{
				// Without waiting, this holds whatever the last completed run stored, or null, in
				// which case the defaults set above are returned.
				if (_autoImportDataResult != null)
				{
					result = _autoImportDataResult.Result;
					exceptions.AddRange(_autoImportDataResult.Exceptions);
					breakOnError = _autoImportDataResult.BreakOnError;
					isEmpty = _autoImportDataResult.IsEmpty;
				}
			}
			return result;
		}

		/// <summary>
		/// Processes every enabled import set and returns false if any set or record reports a
		/// problem; problems are appended to exceptions rather than thrown. isEmpty stays true only
		/// when no enabled set exists. breakOnError is true when any set has IMP_ERRORBREAK set,
		/// and also on the early exit for an empty word table.
		/// </summary>
		public bool Read(List<Exception> exceptions, out bool breakOnError, out bool isEmpty)
		{
			bool result = true;
			breakOnError = true;
			isEmpty = true;
			int maximalCall = 0;
			bool errors = false;
			// Counters accumulate onto the existing counter object; nothing here resets them
			// first.
			AutoReaderCounter.StartTime = DateTime.Now;
			try
			{
				// One series id per run, stored with every Table_Imported row written by this run.
				Guid serieGuid = Guid.NewGuid();

				_tableWord.CaseSensitive = false;

				_tableImportSet = LoadTableImportSet();
				if (_tableImportSet != null && _tableImportSet.Rows.Count > 0)
				{
					isEmpty = false;
					Exception wordsEmptyException;
					// Without keywords no record can be matched, so the whole run stops here with
					// false.
					if (_tableWord == null || _tableWord.Rows.Count <= 0)
					{
						wordsEmptyException = new C_AutorunException(Resources.WordsEmpty);
						exceptions.Add(wordsEmptyException);
						return false;
					}
					foreach (DataRow rowImportSet in _tableImportSet.Rows)
					{
						try
						{
							isEmpty = false;
							AutoReaderCounter.InputSourcesProcessed += 1;
							// Remembered across sets: a single set with IMP_ERRORBREAK makes the
							// final breakOnError true.
							if (C_Functions.GetFieldValueBoolean(rowImportSet, "IMP_ERRORBREAK", false))
							{
								errors = true;
							}
							string type = Global_FunLib.GetFieldValueString(rowImportSet, "IMP_TYPE");
							if (type != null)
							{
								type = type.ToLower();
							}
							// Statistics gets the type here and ",<rows>;" once a table is loaded,
							// e.g. "web,12;txt,3;" for two sources.
							AutoReaderCounter.Statistics += type;
							string login = Global_FunLib.GetFieldValueString(rowImportSet, "IMP_LOGIN");
							string password = Global_FunLib.GetFieldValueString(rowImportSet, "IMP_PASSWORD");
							string uri = Global_FunLib.GetFieldValueString(rowImportSet, "IMP_URI");
							int cp = C_Functions.GetFieldValueInteger(rowImportSet, "IMP_CODEPAGE");
							// An unknown code page throws here and the per-set catch skips this
							// set.
							Encoding enc = Encoding.GetEncoding(cp);
							_tableSource = null;
							switch (type)
							{
								case "web":
									try
									{
										if (_settings == null)
										{
											_settings = new C_Settings();
											_settings.DbConnection = _dbConnection;
											_settings.Open();
										}
										// Each settings row maps an account name to the encrypted
										// time of its last web-service call.
										DataTable tService = _settings.GetValues("AutoImportWebService", null);
										foreach (DataRow dr in tService.Rows)
										{
											try
											{
												string account = C_Functions.GetFieldValueString(dr, "Set_Name");
												string val = null;
												try
												{
													val = C_Encrypt256.DecryptRJ256(C_Functions.GetFieldValueString(dr, "Set_Value"));
												}
												catch
												{
												}
												// A value that cannot be decrypted stays null,
												// ParseExact then throws, and the inner catch skips
												// that row.
												DateTime dt = DateTime.ParseExact(val, _dateTimeFormat, null);
												// Only other accounts count; a stamp in the future
												// is treated as now, and one within the last 24
												// hours adds one.
												if (account.ToLower() != login.ToLower())
												{
													if (dt > DateTime.Now)
													{
														dt = DateTime.Now;
													}
													if (dt > DateTime.Now.AddDays(-1))
													{
														maximalCall++;
													}
												}


											}
											catch
											{
											}
										}
									}
									catch (Exception exc)
									{
										_log.Add(exc);
									}
									// With one other account used in the last day this still runs;
									// with two it fails with ErrorTooManyAccounts.
									if (maximalCall <= 1)
									{
										try
										{
											// Records this login's call time before the list is
											// fetched, so later sets and runs count it.
											_settings.SetValue("AutoImportWebService", login, C_Encrypt256.EncryptRJ256(DateTime.Now.ToString(_dateTimeFormat)), 0);
										}
										catch (Exception exc)
										{
											_log.Add(exc);
										}

										string res = _dataModulAutoImport.GetList(login, password);
										// A response starting with "!" becomes an exception and
										// the source is then treated as empty.
										Exception resException = CatchException(res);
										if (resException != null)
										{
											exceptions.Add(resException);
											res = null;
										}
										if (!String.IsNullOrEmpty(res))
										{
											DataSet info = new DataSet();
											_tableSource = _dataModulAutoImport.DataTableFromTxt(res, enc, info, "\t");
											try
											{
												foreach (DataTable dt in info.Tables)
												{
													// Info tables are renamed per login so GetMessage
													// can link each to its account's record count.
													dt.TableName = "Service_Info_" + login;
													AutoReaderCounter.DsInfo.Tables.Add(dt.Copy());
												}
											}
											catch
											{
											}

										}
										C_DataModulAutoImport.TableCorrection(_tableSource);
									}
									else
									{
										result = false;
										exceptions.Add(new C_AutorunException(Resources.ErrorTooManyAccounts));
									}

									break;
								case "txt":
									string text = _dataModulAutoImport.GetList(uri, enc);
									_tableSource = _dataModulAutoImport.DataTableFromTxt(text, enc, null, "\t");
									break;
								default:
									break;
							}

							// A null source means an unknown type, an error response or an empty
							// download, and is reported as a wrong data source.
							if (_tableSource != null)
							{
								try
								{
									AutoReaderCounter.ProcessedRecords += _tableSource.Rows.Count;
									AutoReaderCounter.Statistics += "," + _tableSource.Rows.Count + ";";
									switch (type)
									{
										case "web":
											try
											{
												// Keyed by lowercased login; a repeated login throws
												// on Add and is ignored, keeping the first count.
												AutoReaderCounter.WebServiceRecCount.Add(login.ToLower(), _tableSource.Rows.Count);
											}
											catch
											{
											}

											break;
									}
								}
								catch
								{
								}
								var source = _tableSource;
								// AddressId is required; a table without it is reported as an
								// unknown data format and the set is skipped.
								if (source.Columns.Contains("AddressId"))
								{
									if (_dbConnection.State != ConnectionState.Open)
									{
										_dbConnection.Open();
									}
									var sb = new StringBuilder();
									// Finds the subscriber's email by its guid, or an email from
									// sent messages linked to that guid; ExecuteScalar takes the
									// first column of the first row.
									sb.Append("\r\nSelect Subs_Email from Table_Subscriber Where Subs_Guid = @Subs_Guid\r\nor Subs_Email\r\nIN " +
										"(select SENTM_Email FROM table_sentmessage Where SENTM_SubscriberGuid = @Subs_Guid)\r\n");

									DbCommand cmd =
										C_DataModul.CreateDbCommand(sb.ToString(),
																	_dbConnection);
									// Both commands are built once per source and only their
									// parameter values change per record.
									cmd.Parameters.Add(C_DataModul.CreateDbParameter(_dbConnection, "@SUBS_GUID", null));

									DbCommand cmdImported =
										C_DataModul.CreateDbCommand(
											"Select SIM_GUID From Table_Imported Where SIM_Guid = @SIM_Guid",
											_dbConnection);
									cmdImported.Parameters.Add(C_DataModul.CreateDbParameter(_dbConnection, "@SIM_Guid", null));
									foreach (DataRow row in _tableSource.Rows)
									{
										try
										{
											string addressId = C_Functions.GetFieldValueString(row, "AddressId");
											string recordId = C_Functions.GetFieldValueString(row, "RecordId");

											bool imported = false;
											// A record whose RecordId is already in Table_Imported
											// is skipped without touching any counter.
											if (!String.IsNullOrEmpty(recordId))
											{
												cmdImported.Parameters["@SIM_GUID"].Value = recordId;
												C_DataModul.FillNullParameters(cmdImported);
												object oSIM_GUID = cmdImported.ExecuteScalar();
												if (oSIM_GUID != null)
												{
													imported = true;
												}
											}

											if (imported == false)
											{
												bool processed = true;

												string word = C_Functions.GetFieldValueString(row, "Word");

												var words = new List<DataRow>();
												if (!String.IsNullOrEmpty(word))
												{
													String separatingChars = ",;";
													// Word lists may use commas or semicolons and empty
													// parts are dropped, so "A;B,,C" gives A, B and C.
													var subjectFormatItems = word.Split(separatingChars.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

													foreach (var item in subjectFormatItems)
													{
														try
														{
															var r = _tableWord.Select(string.Format("WORD_SUBJECTFORMAT = '{0}'", item.Replace("'", "''")));
															if (r.Length > 0)
															{
																words.AddRange(r);
															}
															else
															{
																// One unknown keyword makes the whole record
																// ignored, even when its other keywords matched.
																processed = false;

																result = WordNotFound(exceptions, result, item);
															}
														}
														catch
														{
														}
													}
												}

												// An empty Word field leaves words empty while
												// processed stays true, so it falls to the
												// WordNotFound branch below.
												if (processed)
												{
													if (words != null && words.Count > 0)
													{
														AutoReaderCounter.SequencesDetected += 1;

														string mailingData = C_Functions.GetFieldValueString(row, "Data");
														string dateString = C_Functions.GetFieldValueString(row, "Date");
														// Records without a Date use the current time; an
														// unparsable date is reported and the current time
														// is kept.
														DateTime date = DateTime.Now;
														if (!String.IsNullOrEmpty(dateString))
														{
															try
															{
																date = Convert.ToDateTime(dateString);
															}
															catch (Exception e)
															{
																exceptions.Add(e);
															}
														}
														// A keyword without its own list guid reuses the
														// last one parsed for this record, or Guid.Empty if
														// none.
														Guid guidSubscriberList = Guid.Empty;
														foreach (DataRow w in words)
														{
															try
															{
																string subject = C_Functions.GetFieldValueString(w, "Word_Word");
																string command = C_Functions.GetFieldValueString(w, "Word_Command");
																// A missing command defaults to "U"; only "S"
																// subscribes, and every other value unsubscribes.
																if (String.IsNullOrEmpty(command))
																	command = "U";
																else
																{
																	command = command.ToUpper();
																}
																string subscierberListGuid = C_Functions.GetFieldValueString(w, "Word_SubscriberListGuid");
																if (!String.IsNullOrEmpty(subscierberListGuid))
																{
																	try
																	{
																		guidSubscriberList = new Guid(subscierberListGuid);
																	}
																	catch
																	{
																	}
																}
																switch (command)
																{
																	case "S":
																		{
																			try
																			{
																				// Reuses login to hold the address parsed from
																				// AddressId; nothing after this point in the current
																				// set reads it as the account.
																				login = C_Functions.GetEmailAddress(addressId,
																													true);
																			}
																			catch (Exception e)
																			{
																				exceptions.Add(new Exception(e.Message));
																				login = null;
																			}
																			if (!String.IsNullOrEmpty(login) &&
																				!String.IsNullOrEmpty(mailingData))
																			{
																				int code = 0;
																				try
																				{
																					code =
																						_dataModulSubscriber.SubscribeEmail(
																							_dbConnection, guidSubscriberList,
																							login, mailingData, "", "");
																				}
																				catch (Exception exc)
																				{
																					exceptions.Add(new Exception(exc.Message));
																				}
																				// Only a positive code from SubscribeEmail counts as
																				// subscribed and is recorded in Table_Imported.
																				if (code > 0)
																				{
																					RememberImport(serieGuid, addressId,
																								   recordId, word, date,
																								   command);
																					AutoReaderCounter.SubscribedCount += 1;
																				}
																			}
																			break;
																		}
																	default:
																		{
																			object oEmail = null;

																			try
																			{
																				Guid subscriberGuid = Guid.Empty;
																				try
																				{
																					subscriberGuid = new Guid(addressId);
																				}
																				catch
																				{
																				}
																				// An AddressId that parses as a guid is looked up in
																				// the database; otherwise it is read as an email
																				// address.
																				if (subscriberGuid != Guid.Empty)
																				{
																					cmd.Parameters["@SUBS_GUID"].Value = addressId;
																					C_DataModul.FillNullParameters(cmd);
																					oEmail = cmd.ExecuteScalar();
																				}
																				else
																				{
																					try
																					{
																						MailAddress addr = C_Functions.MailAddress(addressId, null, null, true);
																						oEmail = addr.Address;
																					}
																					catch
																					{

																					}
																				}
																			}
																			catch
																			{
																			}
																			// A null result, from a failed guid lookup or a
																			// failed address parse, counts as subscriber not
																			// found.
																			if (oEmail != null)
																			{
																				string email = oEmail.ToString();
																				AutoReaderCounter.SubscribersDetectedCount += 1;
																				_dataModulSubscriber.AddToUnsubscribeTable(_dbConnection,
																														  email,
																														  guidSubscriberList);
																				RememberImport(serieGuid, addressId, recordId, word,
																							   date,
																							   command);
																				AutoReaderCounter.UnsubscribedCount += 1;
																			}
																			else
																			{
																				try
																				{
																					{
																						AutoReaderCounter.SubscribersNotFound += 1;
																						exceptions.Add(new Exception(String.Format(
																							Resources.SubscriberGuidNotFound,
																							addressId)));
																				}
																				}
																				catch
																				{
																				}
																			}
																		}
																		break;
																}
															}
															catch (Exception e)
															{
																exceptions.Add(e);
															}
														}
													}
													else
													{
														// Reached when the Word field was empty;
														// WordNotFound then records the empty text.
														result = WordNotFound(exceptions, result, word);
													}
												}
												else
												{
													// Counts records dropped because a keyword was not
													// found in the word table.
													AutoReaderCounter.Ignored += 1;
												}
											}
										}
										catch (Exception e)
										{
											exceptions.Add(e);
										}
									}
									cmd.Dispose();
									cmdImported.Dispose();
								}
								else
								{
									result = false;
									try
									{
										exceptions.Add(new Exception(string.Format(Resources.UnknownDataFormat, (uri + " " + login).Trim(), "AddressId")));
									}
									catch
									{
									}
								}
							}
							else
							{
								result = false;
								try
								{
									exceptions.Add(new Exception(string.Format(Resources.WrongDataSource, (uri + " " + login).Trim())));
								}
								catch
								{
								}
							}
						}
						catch (Exception exc)
						{
							exceptions.Add(exc);
						}
					}
				}
			}
			catch (Exception exc)
			{
				exceptions.Add(exc);
			}
			finally
			{
				// ErrorCount covers every exception in the passed list, including any already
				// there before this call.
				AutoReaderCounter.ErrorCount = exceptions.Count;
				AutoReaderCounter.EndTime = DateTime.Now;
				try
				{
					if (_settings != null)
					{
						_settings.DbConnection.Close();
					}
				}
				catch
				{
				}
				try
				{
					// The cloned connection does not survive a run: it is closed and disposed
					// here.
					_dbConnection.Close();
					_dbConnection.Dispose();
				}
				catch
				{
				}
			}
			if (errors)
			{
				breakOnError = true;
			}
			else
			{
				breakOnError = false;
			}
			return result;
		}

		/// <summary>
		/// Counts one unknown keyword, adds its message to exceptions and always returns false, so
		/// callers assign it back to result.
		/// </summary>
		private bool WordNotFound(List<Exception> exceptions, bool result, string word)
		{
			AutoReaderCounter.WordNotFound += 1;
			try
			{
				result = false;
				try
				{
					exceptions.Add(new Exception(string.Format(Resources.WordNotFound, word)));
				}
				catch
				{
				}
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Writes the import record; a Firebird error mentioning "Unique key" is treated as already
		/// recorded and dropped. Other Firebird errors are logged and saved, while non-Firebird
		/// errors propagate to the caller.
		/// </summary>
		private void RememberImport(Guid serieGuid, string addressId, string recordId, string word, DateTime date, string command)
		{
			try
			{
				SaveImportValue(serieGuid, addressId, recordId, word, date, command);
			}
			catch (FbException ex)
			{
				try
				{
					if (ex.Message.IndexOf("Unique key", StringComparison.CurrentCultureIgnoreCase) < 0)
					{
						_log.Add(ex);
						C_Exception.ExceptionSave(ex);
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Only import sets with IMP_ENABLED = 1 are returned, so Read and TestCount see enabled
		/// sets only.
		/// </summary>
		public DataTable LoadTableImportSet()
		{
			var result = _dataModulAutoImport.Load("Select * From Table_ImportSet Where IMP_ENABLED = 1");
			return result;
		}

		/// <summary>
		/// Publicly settable, so outside code can also change the flag that ReadAsync waits on.
		/// </summary>
		public bool IsBusy
		{
			get { return _isBusy; }
			set { _isBusy = value; }
		}

		public C_AutoReaderCounter AutoReaderCounter
		{
			get { return _autoReaderCounter; }
		}

		/// <summary>
		/// Inserts one Table_Imported row keyed by recordId; that key is what Read checks before
		/// processing a record again.
		/// </summary>
		private void SaveImportValue(Guid serieGuid, String subscriber, String recordId, String data, DateTime date, String command)
		{
			try
			{
				if (String.IsNullOrEmpty(recordId))
				{
					// Records without a RecordId get a fresh 32-hex-digit guid, so they are never
					// matched as already imported.
					recordId = Guid.NewGuid().ToString("N");
				}
				DbCommand cmd =
					C_DataModul.CreateDbCommand(
						"Insert Into table_Imported (SIM_GUID, SIM_TYPE, SIM_SUBSCRIBER, SIM_DATA, SIM_DATE, SIM_SERIEGUID) \r\n" +
						"VALUES (@SIM_GUID, @SIM_TYPE, @SIM_SUBSCRIBER, @SIM_DATA, @SIM_DATE, @SIM_SERIEGUID)",
						_dbConnection);
				cmd.Parameters.Add(C_DataModul.CreateDbParameter(_dbConnection, "@SIM_Guid", recordId));
				cmd.Parameters.Add(C_DataModul.CreateDbParameter(_dbConnection, "@SIM_Type", command));
				cmd.Parameters.Add(C_DataModul.CreateDbParameter(_dbConnection, "@SIM_Subscriber", subscriber));
				cmd.Parameters.Add(C_DataModul.CreateDbParameter(_dbConnection, "@SIM_Data", data));
				cmd.Parameters.Add(C_DataModul.CreateDbParameter(_dbConnection, "@SIM_Date", date));
				cmd.Parameters.Add(C_DataModul.CreateDbParameter(_dbConnection, "@SIM_SerieGuid", serieGuid.ToString("N")));
				C_DataModul.FillNullParameters(cmd);
				cmd.ExecuteNonQuery();
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Turns a service response starting with "!" into an exception whose message is the text
		/// from the fifth character on; any other response, or null, gives null.
		/// </summary>
		private Exception CatchException(string res)
		{
			Exception result = null;
			if (res != null && res.StartsWith("!"))
			{
				result = new Exception(res.Substring(4));
			}
			return result;
		}

		/// <summary>
		/// Requests an access code for the given address from the unsubscribe service, then asks
		/// for its list since fromDate in csv form. It signs the request with an HMAC-MD5 over the
		/// code's token.
		/// </summary>
		public object ReadTest(String emailAddress, DateTime fromDate)
		{
			object result = null;
			String uri = "www.service-host.example/service/service.svc";

			ServiceReferenceUnsubscribe.ServiceClient wsUnsub = new ServiceReferenceUnsubscribe.ServiceClient(
						"ServiceReferenceUnsubscribe",
						uri);
			MailAddress mlAddress = C_Functions.MailAddress(emailAddress, null, null, true);
			object oUnsubscriberGuid = wsUnsub.GetAccessCode(mlAddress.Address, false);

			Guid unsubscriberGuid = Guid.Empty;
			try
			{
				unsubscriberGuid = new Guid(oUnsubscriberGuid.ToString());

				// The guid is formatted as 32 hex digits without hyphens before it is hashed and
				// sent.
				String token = unsubscriberGuid.ToString("N");
				string key = "HMAC_KEY_PLACEHOLDER";
				var hmacmD5 = new System.Security.Cryptography.HMACMD5();
				hmacmD5.Key = Encoding.ASCII.GetBytes(key);
				hmacmD5.ComputeHash(Encoding.ASCII.GetBytes(token));
				var hash = "";
				// Each hash byte becomes two uppercase hex digits, e.g. 10 becomes "0A".
				foreach (var item in hmacmD5.Hash)
				{
					hash = hash + item.ToString("X02");
				}

				object oResult = wsUnsub.GetList(token, null, hash, fromDate, "csv", -1);
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Format of the paid-from and paid-to dates in the service info rows read by GetMessage.
		/// </summary>
		private static string _dateTimeFormatService = "yyyy-MM-dd HH:mm:ss";

		/// <summary>
		/// Statistics for one run plus the web-service info tables and per-login record counts used
		/// to judge usage limits; ToString renders the summary.
		/// </summary>
		public class C_AutoReaderCounter
		{
			public Dictionary<string, int> WebServiceRecCount
			{
				get { return _webServiceRecCount; }
				set { _webServiceRecCount = value; }
			}

			public DataSet DsInfo
			{
				get { return _dsInfo; }
				set { _dsInfo = value; }
			}

			/// <summary>
			/// Limit of 250 records, used for any account whose info row has no positive
			/// User_PaidLimit.
			/// </summary>
			public int FreeLimit
			{
				get { return _freeLimit; }
			}
			private int _inputSourcesProcessed = 0;
			private DateTime _startTime = DateTime.Now;
			private DateTime _endTime = DateTime.Now;
			private int _processedRecords;
			private int _subscribersDetectedCount;
			private int _subscribersNotFound;
			private int _unsubscribedCount;
			private int _subscribedCount;
			private int _sequencesDetected;
			private int _errorCount;
			private int _ignored;
			private int _wordNotFound;
			private int _freeLimit = 250;
			private bool _freeLimitExceeded;
			private string _statistics = "";
			private DataSet _dsInfo = new DataSet();
			private Dictionary<string, int> _webServiceRecCount = new Dictionary<string, int>();

			public bool FreeLimitExceeded
			{
				get { return _freeLimitExceeded; }
				set { _freeLimitExceeded = value; }
			}

			public String Statistics
			{
				get { return _statistics; }
				set { _statistics = value; }
			}

			public DateTime StartTime
			{
				get { return _startTime; }
				set { _startTime = value; }
			}

			public DateTime EndTime
			{
				get { return _endTime; }
				set { _endTime = value; }
			}

			public TimeSpan TotalTime
			{
				get
				{
					return _endTime.Subtract(_startTime);
				}
			}

			public int WordNotFound
			{
				get { return _wordNotFound; }
				set { _wordNotFound = value; }
			}

			public int Ignored
			{
				get { return _ignored; }
				set { _ignored = value; }
			}

			public int SubscribersDetectedCount
			{
				get { return _subscribersDetectedCount; }
				set { _subscribersDetectedCount = value; }
			}

			public int SubscribersNotFound
			{
				get { return _subscribersNotFound; }
				set { _subscribersNotFound = value; }
			}

			public int InputSourcesProcessed
			{
				get { return _inputSourcesProcessed; }
				set { _inputSourcesProcessed = value; }
			}

			public int SequencesDetected
			{
				get { return _sequencesDetected; }
				set { _sequencesDetected = value; }
			}

			public int ErrorCount
			{
				get { return _errorCount; }
				set { _errorCount = value; }
			}

			public int SubscribedCount
			{
				get { return _subscribedCount; }
				set { _subscribedCount = value; }
			}

			public int UnsubscribedCount
			{
				get { return _unsubscribedCount; }
				set { _unsubscribedCount = value; }
			}

			public int ProcessedRecords
			{
				get { return _processedRecords; }
				set { _processedRecords = value; }
			}

			/// <summary>
			/// Resets the counts, info tables and per-login record counts, but leaves StartTime,
			/// EndTime, Statistics and FreeLimitExceeded as they are.
			/// </summary>
			public void Clear()
			{
				try
				{
					_errorCount = 0;
					_processedRecords = 0;
					_subscribedCount = 0;
					_unsubscribedCount = 0;
					_ignored = 0;
					_inputSourcesProcessed = 0;
					_sequencesDetected = 0;
					_subscribersDetectedCount = 0;
					_subscribersNotFound = 0;
					_wordNotFound = 0;
					_dsInfo.Clear();
					_webServiceRecCount = new Dictionary<string, int>();
				}
				catch
				{
				}
			}

			/// <summary>
			/// Ordered by severity: Ok, then Warning, then Exceed.
			/// </summary>
			public enum TLimits
			{
				Ok,
				Warning,
				Exceed,
			}

			/// <summary>
			/// Returns the most severe limit state found across the Service_Info_ tables in DsInfo.
			/// Each table is judged by its first row. Tables that fail are skipped.
			/// </summary>
			public TLimits GetMessage()
			{
				var result = TLimits.Ok;
				try
				{
					string infoName = "Service_Info_";
					DateTime dtPaidTo = DateTime.MinValue;
					DateTime dtPaidFrom = DateTime.MinValue;
					foreach (DataTable dt in DsInfo.Tables)
					{
						try
						{
							if (dt.TableName.StartsWith(infoName, StringComparison.CurrentCultureIgnoreCase) && dt.Rows.Count > 0)
							{
								DataRow row = dt.Rows[0];
								// The table name suffix is lowercased so it matches the lowercased
								// login keys of WebServiceRecCount.
								string account = dt.TableName.Substring(infoName.Length).ToLower();

								int paidLimit = C_Functions.GetFieldValueInteger(row, "User_PaidLimit");
								if (paidLimit <= 0)
								{
									paidLimit = FreeLimit;
								}
								try
								{
									DateTime.ParseExact(C_Functions.GetFieldValueString(row, "User_PaidTo"), _dateTimeFormatService, null);
								}
								catch
								{
								}
								try
								{
									DateTime.ParseExact(C_Functions.GetFieldValueString(row, "User_PaidFrom"), _dateTimeFormatService, null);
								}
								catch
								{
								}
								int recCount = 0;
								try
								{
									// A login with no recorded count throws here and is treated as
									// zero records.
									recCount = _webServiceRecCount[account];
								}
								catch
								{
								}
								// With a limit of 250, more than 187.5 records warns: 188 records
								// gives Warning and 250 gives Exceed.
								if (result == TLimits.Ok && recCount > paidLimit * 0.75)
								{
									result = TLimits.Warning;
								}
								// Exceed is never lowered by later tables, and Warning can still
								// rise to Exceed.
								switch (result)
								{
									case TLimits.Warning:
									case TLimits.Ok:
										if (recCount >= paidLimit)
										{
											result = TLimits.Exceed;
										}
										break;
								}
							}
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
				return result;
			}

			/// <summary>
			/// Fills the localized summary template with the run times, counters and limit text; if
			/// formatting fails, an empty string is returned.
			/// </summary>
			public override string ToString()
			{
				string result = "";
				try
				{
					string limit = "";
					TLimits tl = GetMessage();
					switch (tl)
					{
						case TLimits.Warning:
							limit = Resources.AutoImportLimitWarning;
							break;
						case TLimits.Exceed:
							limit = Resources.AutoImportLimitExceeed;
							break;
						default:
							limit = "Ok";
							break;
					}
					result = string.Format(Resources.AutoImportResult,
										   _startTime,
										   _endTime,
										   TotalTime,
										   InputSourcesProcessed,
										   ProcessedRecords,
										   SequencesDetected,
										   WordNotFound,
										   SubscribedCount,
										   UnsubscribedCount,
										   SubscribersDetectedCount,
										   SubscribersNotFound,
										   Ignored,
										   ErrorCount,
										   limit);
				}
				catch
				{
				}
				return result;
			}
		}

		/// <summary>
		/// Carries one run's input culture and outputs between ReadAsync, the worker thread and the
		/// completed handler.
		/// </summary>
		public class C_AutoImportData
		{
			private List<Exception> _exceptions = new List<Exception>();

			/// <summary>
			/// Defaults of true stand unless the worker overwrites them, so an unfinished run
			/// reports breakOnError and isEmpty.
			/// </summary>
			private bool _breakOnError = true;

			private bool _isEmpty = true;

			private bool _result = true;

			private C_AutoReaderCounter _autoReaderCounter;

			public C_AutoReaderCounter AutoReaderCounter
			{
				get { return _autoReaderCounter; }
				set { _autoReaderCounter = value; }
			}

			/// <summary>
			/// Captured from whichever thread constructs the carrier; ReadAsync builds it on the
			/// calling thread.
			/// </summary>
			private CultureInfo _culture = Thread.CurrentThread.CurrentCulture;

			private CultureInfo _cultureUI = Thread.CurrentThread.CurrentUICulture;

			public CultureInfo Culture
			{
				get { return _culture; }
				set { _culture = value; }
			}

			public CultureInfo CultureUI
			{
				get { return _cultureUI; }
				set { _cultureUI = value; }
			}

			public bool IsEmpty
			{
				get { return _isEmpty; }
				set { _isEmpty = value; }
			}

			public List<Exception> Exceptions
			{
				get { return _exceptions; }
				set { _exceptions = value; }
			}

			public bool BreakOnError
			{
				get { return _breakOnError; }
				set { _breakOnError = value; }
			}

			public bool Result
			{
				get { return _result; }
				set { _result = value; }
			}
		}
	}
}
