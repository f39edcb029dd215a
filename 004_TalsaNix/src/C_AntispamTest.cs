/*
 * Runs an external spam checker on a saved mail file and turns its text report into a result
 * object. RunTest picks a resource argument template by test mode, fills in the mail, output and
 * debug file paths, starts the checker and hands its standard output to C_AntispamTestResult. The
 * result class first trims the report with Parse, then takes the X-Spam-Status header block from
 * ParseStatus and reads the spam flag, score, required score and test list from it. It also splits
 * the content-analysis details into a DataTable of score, test and detail rows, followed by a
 * summary text.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;

namespace TalsaNix
{
    public class C_AntispamTest
    {
        /// <summary>
        /// Path of the checker executable. RunTest returns null while no file exists there, and the
        /// executable's directory serves both as the working directory and in the empty-output
        /// error message.
        /// </summary>
        private string _exePath;

        public C_AntispamTest(string exePath)
        {
            _exePath = exePath;
        }

        /// <summary>
        /// Returns null without starting anything when the mode is NONE or the executable is
        /// missing. Otherwise it returns the result parsed from the checker's standard output.
        /// Exceptions from path handling, from starting the process or from an empty output reach
        /// the caller.
        /// </summary>
        public C_AntispamTestResult RunTest(string emlFilePath, AntispamTestModeEnum antispamTestMode = AntispamTestModeEnum.LOCAL,
            TestResultTypeEnum testResultType = TestResultTypeEnum.TestResultOnly)
        {
            C_AntispamTestResult testResult = null;
            if (antispamTestMode == AntispamTestModeEnum.NONE)
            {
                return testResult;
            }

            if (!File.Exists(_exePath))
            {
                return testResult;
            }

            string result = string.Empty;
            try
            {
                // The full path, as the system names it: under Mono a path built with backslashes
                // is found by the program (MONO_IOMAP) but not by the checker it starts.
                string mailFile = Path.GetFullPath(emlFilePath);
                // The output and debug files sit next to the mail file and share its base name,
                // e.g. C:\mail\a.eml gives C:\mail\a_output.tmp and C:\mail\a_debug.tmp.
                string outputFile = Path.Combine(Path.GetDirectoryName(emlFilePath),
                    Path.GetFileNameWithoutExtension(emlFilePath) + "_output.tmp");
                string debugFile = Path.Combine(Path.GetDirectoryName(emlFilePath),
                     Path.GetFileNameWithoutExtension(emlFilePath) + "_debug.tmp");


                string innerArguments = "";
                // Any mode other than ONLINE uses the local parameter set, including values
                // outside the enum.
                switch (antispamTestMode)
                {
                    case AntispamTestModeEnum.LOCAL:
                        innerArguments = TalsaNix.Properties.Resources.AntispamLocalTestParams;
                        break;
                    case AntispamTestModeEnum.ONLINE:
                        innerArguments = TalsaNix.Properties.Resources.AntispamOnlineTestParams;
                        break;
                    default:
                        innerArguments = TalsaNix.Properties.Resources.AntispamLocalTestParams;
                        break;
                }

                // The template's placeholders are filled in this order: {0} is the full mail path,
                // {1} the output file and {2} the debug file.
                string arguments = string.Format(innerArguments, mailFile, outputFile, debugFile);

                // Leftover files with these names are removed first, so no file handled after the
                // run can belong to an earlier test of the same mail.
                if (File.Exists(outputFile))
                {
                    File.Delete(outputFile);
                }
                if (File.Exists(debugFile))
                {
                    File.Delete(debugFile);
                }

                //Execute external SpamAssassin exe
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(_exePath, arguments);
                psi.WorkingDirectory = Path.GetDirectoryName(_exePath);
                psi.ErrorDialog = true;
                psi.CreateNoWindow = true; // hide windows
                // Shell execution must be off for standard output to be redirected, and the
                // checker's report is taken from that stream.
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi))
                {
                p.EnableRaisingEvents = true; //To raise process existed event
                System.IO.StreamReader streamReader = p.StandardOutput;
                try
                {
                    // The whole output is read before WaitForExit. Waiting first could block for
                    // good once the checker fills the pipe buffer and waits for a reader.
                    result = streamReader.ReadToEnd();
                    // An empty report counts as a failed run. It is raised as an exception whose
                    // resource message is formatted with the checker's directory.
                    if (string.IsNullOrEmpty(result))
                    {
                        throw new Exception(string.Format(TalsaNix.Properties.Resources.AntispamError, Path.GetDirectoryName(_exePath)));
                    }
                    testResult = new C_AntispamTestResult(result, testResultType);
                }
                finally
                {
                    streamReader.Dispose();
                }

                p.WaitForExit();
                }

                // The temporary files are removed after the run. A failure to delete either one is
                // swallowed, so cleanup cannot turn a finished test into an exception.
                if (File.Exists(outputFile))
                {
                    result = File.ReadAllText(outputFile);
                    try
                    {
                        File.Delete(outputFile); 
                    }
                    catch
                    {
                    }
                }

                if (File.Exists(debugFile))
                {
                    try
                    {
                        File.Delete(debugFile);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return testResult;
        }

        /// <summary>
        /// NONE makes RunTest return null at once. LOCAL and ONLINE choose which resource argument
        /// template is passed to the checker.
        /// </summary>
        public enum AntispamTestModeEnum
        { 
            NONE,
            LOCAL,
            ONLINE,
        }

        /// <summary>
        /// Only Full keeps the checker's report untouched. Parse treats HeadOnly and TestResultOnly
        /// alike and shortens the report.
        /// </summary>
        public enum TestResultTypeEnum
        { 
            Full,
            HeadOnly,
            TestResultOnly,
        }
        #region class C_AntispamTestResult

        /// <summary>
        /// class C_AntispamTestResult
        /// </summary>
        public class C_AntispamTestResult
        {
            /// <summary>
            /// Comes from the X-Spam-Status value: true unless that value reads no, ignoring case.
            /// </summary>
            private bool _isSpam;
            /// <summary>
            /// The score and the required threshold stay 0 when their text does not parse as a
            /// decimal in the current culture.
            /// </summary>
            private decimal _score;
            private decimal _required;
            /// <summary>
            /// Test names from the status header, one per line.
            /// </summary>
            private string _tests = string.Empty;
            private string _details = string.Empty;
            private string _content = string.Empty;
            /// <summary>
            /// Stays null unless the details text was found; it then holds one row per scored test.
            /// </summary>
            private DataTable _tableDetails;
            /// <summary>
            /// Text after the blank line that closes the details table, with its lines joined by
            /// single spaces.
            /// </summary>
            private string _summary = string.Empty;

            /// <summary>
            /// Any exception while parsing is swallowed. A malformed report therefore yields an
            /// object whose fields keep whatever values were set before the failure.
            /// </summary>
            public C_AntispamTestResult(string content, TestResultTypeEnum testResultType)
            {
                try
                {
                    _content = Parse(testResultType, content);
                    if (_content !=null )
                    {
                        string statusString = ParseStatus(_content);

                        _isSpam = Global_FunLib.GetValueFromString(statusString, "X-Spam-Status: ", ",", "yes").ToLower() != "no";
                        // Both dot and comma are turned into the current culture's decimal
                        // separator before parsing. For example, score=1.1 becomes 1,1 under a
                        // German culture and parses as 1.1.
                        string sep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        decimal.TryParse(Global_FunLib.GetValueFromString(statusString, "score=", " ", "-1").Replace(".", sep).Replace(",", sep), out _score);
                        decimal.TryParse(Global_FunLib.GetValueFromString(statusString, "required=", " ", "-1").Replace(".", sep).Replace(",", sep), out _required);
                        // Folded header lines are joined by removing CRLF first. Each
                        // comma-separated test name then goes on its own line, e.g. AWL,BAYES_20
                        // becomes AWL and BAYES_20 on two lines.
                        _tests = Global_FunLib.GetValueFromString(statusString, "tests=", " ", "").Replace("\r\n", "").Replace(",", "\r\n");

                        _details = Global_FunLib.GetValueFromString(_content, "Content analysis details:  ", "\t", "");
                        if (_details != null)
                        {
                            // A blank line toggles isParse. The first one starts reading score
                            // rows; the next one stores the pending row, ends the table and turns
                            // the following lines into summary text.
                            string[] lines = _details.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                            _tableDetails = new DataTable("Table_Details");
                            _tableDetails.Columns.Add("Score");
                            _tableDetails.Columns.Add("Test");
                            _tableDetails.Columns.Add("Detail");
                            bool isParse = false;
                            bool isSummary = false;
                            string tmpLine = string.Empty;
                            decimal scoreX = 0;
                            decimal currentScore = 0;
                            string code = string.Empty;
                            string description = string.Empty;
                            foreach (string line in lines)
                            {
                                string s = line;
                                if (isSummary)
                                {
                                    _summary = _summary + s + " ";
                                }
                                if (isParse)
                                {
                                    // Lines too short for the fixed columns throw from Substring
                                    // and are skipped by the empty catch.
                                    try
                                    {
                                        // A line whose first four characters parse as a number
                                        // starts a new test, e.g. " 0.5 BAYES_20" gives 0.5. Any
                                        // other line is a continuation, and its text from column
                                        // 27 on is appended to the current description.
                                        bool isScoreLine = decimal.TryParse(s.Substring(0, 4).Trim().Replace(".", sep).Replace(",", sep), out scoreX);
                                        if (isScoreLine)
                                        {
                                            // A row is written only when the next score line or
                                            // the closing blank line arrives, so continuation
                                            // lines can still be added to its description.
                                            if (!string.IsNullOrEmpty(tmpLine))
                                            {
                                                AddRow(currentScore, code, description);
                                            }
                                            currentScore = scoreX;
                                            tmpLine = s;
                                            ParseDetailLine(ref code, ref description, tmpLine);
                                        }
                                        else
                                        {
                                            description += s.Substring(27);
                                        }
                                    }
                                    catch
                                    { 
                                    }
                                }
                                if (s == "")
                                {
                                    if (isParse)
                                    {
                                        AddRow(currentScore, code, description);
                                        isSummary = true;
                                    }
                                    isParse = !isParse;
                                }
                            }
                        }
                    }
                }
                catch
                { 
                }
            }

            /// <summary>
            /// Appends one row to _tableDetails, which the constructor creates before any call.
            /// </summary>
            private void AddRow(decimal score, string code, string description)
            {
                DataRow row = _tableDetails.NewRow();
                row["Score"] = score;
                row["Test"] = code;
                row["Detail"] = description;
                _tableDetails.Rows.Add(row);
            }

            /// <summary>
            /// Splits a score line at fixed columns: the 23 characters from index 5 are the test
            /// name, and everything from index 28 on is the description, both trimmed.
            /// </summary>
            private static void ParseDetailLine(ref string code, ref string description, string s)
            {
                code = s.Substring(5, 23).Trim();
                description = s.Substring(28).Trim();
            }

            /// <summary>
            /// TableDetails
            /// </summary>
            public DataTable TableDetails
            {
                // Null when no details text was found or when parsing failed before the table was
                // created.
                get
                {
                    return _tableDetails;
                }
            }

            /// <summary>
            /// Summary
            /// </summary>
            public string Summary
            {
                get
                {
                    return _summary;
                }
            }

            /// <summary>
            /// Score
            /// </summary>
            public decimal Score
            {
                get
                {
                    return _score;
                }
            }

            /// <summary>
            /// Required
            /// </summary>
            public decimal Required
            {
                get
                {
                    return _required;
                }
            }

            /// <summary>
            /// Tests
            /// </summary>
            public string Tests
            {
                get
                {
                    return _tests;
                }
            }
            
            /// <summary>
            /// Content
            /// </summary>
            public string Content
            {
                get
                {
                    return _content;
                }
            }

            /// <summary>
            /// Details
            /// </summary>
            public string Details
            {
                get
                {
                    return _details;
                }
            }

            /// <summary>
            /// ToString
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Builds a multi-line text from resource formats. The spam verdict, score and
                // required score always appear; the test list and the details follow, each after a
                // blank line, only when they are not empty.
                string stringAll = string.Empty;

                if (_isSpam)
                {
                    stringAll += string.Format(TalsaNix.Properties.Resources.AntispamIsSpam, TalsaNix.Properties.Resources.AntispamIsSpamYes) + "\r\n";
                }
                else
                {
                    stringAll += string.Format(TalsaNix.Properties.Resources.AntispamIsSpam, TalsaNix.Properties.Resources.AntispamIsSpamNo) + "\r\n";
                }

                stringAll += string.Format(TalsaNix.Properties.Resources.AntispamScore, _score) + "\r\n";
                stringAll += string.Format(TalsaNix.Properties.Resources.AntispamRequired, _required) + "\r\n";

                if (!string.IsNullOrEmpty(_tests))
                {
                    stringAll += "\r\n";
                    stringAll += string.Format(TalsaNix.Properties.Resources.AntispamTests, _tests) + "\r\n";
                }

                if (!string.IsNullOrEmpty(_details))
                {
                    stringAll += "\r\n";
                    stringAll += string.Format(TalsaNix.Properties.Resources.AntispamDetails, _details) + "\r\n";
                }

                return stringAll;
            }

            /// <summary>
            /// Full returns the report as it is. Otherwise, when the marker x-spam-type=original
            /// occurs in any case, everything from the marker on is cut, and then the text after
            /// the last CRLF is dropped twice, e.g. A\r\nB\r\nC becomes A. Without the marker, only
            /// the X-Spam-Status block from ParseStatus remains.
            /// </summary>
            public static string Parse(TestResultTypeEnum testResultType, string result)
            {
                if (testResultType != TestResultTypeEnum.Full)
                {
                    int pos = result.IndexOf("x-spam-type=original", StringComparison.CurrentCultureIgnoreCase);
                    if (pos >= 0)
                    {
                        result = result.Substring(0, pos);
                        for (int i = 0; i < 2; i++)
                        {
                            int oldLength = result.LastIndexOf("\r\n");
                            if (oldLength >= 0)
                            {
                                result = result.Substring(0, oldLength);
                            }
                        }
                    }
                    else
                    {
                        string strParse = ParseStatus(result);
                        result = strParse;
                    }
                }
                return result;
            }

            /// <summary>
            /// Collects the X-Spam-Status header and its tab-indented continuation lines, dropping
            /// the leading tab from each, and stops at the first following line that does not start
            /// with a tab. Lines are split on CRLF only, and an empty string comes back when no
            /// line contains the header name in any case.
            /// </summary>
            public static string ParseStatus(string result)
            {
                string[] lines = result.Split(new string[] { "\r\n"}, StringSplitOptions.None);
                string strParse = string.Empty;
                bool process = false;
                foreach (string s in lines)
                {
                    //X-Spam-Status: Yes, score=1.1 required=5.0 tests=AWL,BAYES_20,
                    //    HTML_MESSAGE,MIME_QP_LONG_LINE,PDF_IMG2_RATIO_06 autolearn=no version=3.2.5
                    int pos = s.IndexOf("X-Spam-Status:", StringComparison.CurrentCultureIgnoreCase);
                    if (pos >= 0)
                    {
                        process = true;
                    }
                    else if (!s.StartsWith("\t"))
                    { 
                        if (process)
                        {
                            process = false;
                            break;
                        }
                    }

                    if (process)
                    {
                        if (!s.StartsWith("\t"))
                        {
                            strParse += s + "\r\n";
                        }
                        else
                        {
                            strParse += s.Substring(1) + "\r\n";
                        }
                    }
                }
                return strParse;
            }

        }
        #endregion
    }
}
