/*
 * Compiles user-written C# snippets and runs them to fill placeholders such as [[cs:Name]] in
 * message text. EmbeddedScriptsPrepare looks up each named snippet's source in a table, wraps it
 * in a generated class implementing EmbededScriptTypeDB and compiles it in memory into a static
 * name-to-assembly dictionary. Before each message the caller sets the static RunCampaign,
 * DataRowCampaign and DataRowSubscriber. InsertScriptResults then finds the placeholders, runs
 * each compiled snippet against those rows and replaces the tags with the output. All state is
 * static and shared, so preparing again discards every earlier compilation.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Reflection;
using System.Data;
using MelreNoPublic;

namespace TalsaNix
{
    /// <summary>
    /// Output of one snippet or of a whole text substitution: the text, whether every step
    /// succeeded, and the errors collected along the way.
    /// </summary>
    public class EScriptResult
    {
        public void Clear()
        {
            this.stringResult = "";
            this.withoutErrors = true;
            this.exceptionListOfSripts = new List<Exception>();
        }
        public string stringResult = "";
        public bool withoutErrors = true;
        public List<Exception> exceptionListOfSripts = new List<Exception>();
    }

    public class I_EmbeddedScripts
    {
        /// <summary>
        /// Every script name carries this prefix; GetListOfEmbeddedScriptsInString returns names
        /// with it, and the compiled dictionary is keyed with it.
        /// </summary>
        public const string csSriptNamePrefix = "cs:";
        /// <summary>
        /// Matches "[[cs:" followed by one or more word characters or hyphens and then "]]", e.g.
        /// [[cs:Greeting-1]]; a space inside the name breaks the match.
        /// </summary>
        const string csScriptRegExPatern = @"\[\[cs:(\w|\-)+\]\]";

        /// <summary>
        /// Filled only by EmbeddedScriptsPrepare, which clears it first; it holds only snippets
        /// that compiled without errors.
        /// </summary>
        private static SortedDictionary<string, Assembly> listOfCompiledScripts = new SortedDictionary<string, Assembly>();
        private static C_RunCampaign runCampaign = null;
        public static string csScriptDefaultCode = Properties.Resources.EmbeddedScriptNewCode;
        /// <summary>
        /// These rows, together with RunCampaign, are handed to every snippet run; the caller must
        /// set them for each recipient before InsertScriptResults.
        /// </summary>
        private static DataRow _dataRowCampaign = null;
        public static C_RunCampaign RunCampaign
        {
            get { return runCampaign; }
            set { runCampaign = value; }
        }
        public static DataRow DataRowCampaign
        {
            get { return _dataRowCampaign; }
            set { _dataRowCampaign = value; }
        }

        private static DataRow _dataRowSubscriber = null;
        public static DataRow DataRowSubscriber
        {
            get { return _dataRowSubscriber; }
            set { _dataRowSubscriber = value; }
        }

        // General Functions:
        //***************************************************************

        public static EScriptResult EScript_GetResult(string scriptName)
        {
            // There are three outcomes. The snippet runs and its text is returned; or it throws,
            // and its message goes into the error list; or the name was never prepared, which also
            // yields an error. A null dictionary entry marks failure without adding an error.
            EScriptResult scriptResult = new EScriptResult();
            Exception newException;

            string runScriptErrorString = "";

            if (listOfCompiledScripts.ContainsKey(scriptName))
            {
                if (listOfCompiledScripts[scriptName] != null)
                {
                    try
                    {
                        scriptResult.stringResult = RunEmbeddedScript(listOfCompiledScripts[scriptName]);
                        scriptResult.withoutErrors = true;
                    }
                    catch (Exception ex)
                    {
                        scriptResult.stringResult = "";
                        scriptResult.withoutErrors = false;
                        // Exceptions from the snippet's RunScript arrive here directly, because it
                        // is called through the interface rather than by reflection. Table names
                        // in the message are shown as Address and Campaign, the names users write.
                        runScriptErrorString = ex.Message;
                        runScriptErrorString = runScriptErrorString.Replace("Table_Subscriber", "Address");
                        runScriptErrorString = runScriptErrorString.Replace("Table_Campaign", "Campaign");
                        newException = new Exception(string.Format(Properties.Resources.EmbScriptRunError, scriptName) + Environment.NewLine + runScriptErrorString);
                        scriptResult.exceptionListOfSripts.Add(newException);
                        return scriptResult;
                    }
                }
                else
                {
                    scriptResult.stringResult = "";
                    scriptResult.withoutErrors = false;
                }
            }
            else
            {
                scriptResult.stringResult = "";
                scriptResult.withoutErrors = false;
                newException = new Exception(string.Format(Properties.Resources.EmbScriptIsNotDefined, scriptName));
                scriptResult.exceptionListOfSripts.Add(newException);
            }
            return scriptResult;
        }

        /// <summary>
        /// Builds, through its public parameterless constructor, each exported class that
        /// implements EmbededScriptTypeDB, and calls RunScript with the current static rows and
        /// campaign. If several classes qualify, the last one's output is kept; if none do, the
        /// result is an empty string.
        /// </summary>
        private static string RunEmbeddedScript(Assembly script)
        {
            string result = "";
            string strOutput = "";

            {
                Type[] classTypes = script.GetExportedTypes();
                foreach (Type classType in classTypes)
                {
                    Type[] interfaceTypes = classType.GetInterfaces();

                    foreach (Type intType in interfaceTypes)
                    {
                        if (intType == typeof(EmbeddedScriptInterface.EmbededScriptTypeDB))
                        {
                            ConstructorInfo ctor = classType.GetConstructor(Type.EmptyTypes);
                            if (ctor != null && ctor.IsPublic)
                            {
                                EmbeddedScriptInterface.EmbededScriptTypeDB cs = ctor.Invoke(null) as EmbeddedScriptInterface.EmbededScriptTypeDB;
                                if (cs != null)
                                {
                                    cs.RunScript(DataRowCampaign, DataRowSubscriber, RunCampaign, out strOutput);
                                    result = strOutput;
                                }
                            }
                        }
                    }
                }    
            }
            return result;
        }

        /// <summary>
        /// Compiles to an in-memory library. The executing assembly is referenced so that the
        /// generated class can implement EmbededScriptTypeDB, which is declared there.
        /// </summary>
        private static CompilerResults CompileCode(string code)
        {
            CSharpCodeProvider csProvider = new CSharpCodeProvider();
            CompilerParameters parameters = new CompilerParameters();
            parameters.GenerateExecutable = false;
            parameters.GenerateInMemory = true;

            parameters.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);
            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add("System.Data.dll");
            parameters.ReferencedAssemblies.Add("System.Xml.dll");

            CompilerResults results = csProvider.CompileAssemblyFromSource(parameters, new[] { code });

            int rowNoAfterNamespaceString = 0;
            int currentRow = 0;
            string[] codeRows = code.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            foreach (string currentString in codeRows)
            {
                if (currentString.Contains("[[BeginOfUserCode]]")) 
                {
                    rowNoAfterNamespaceString = currentRow + 1;
                    break;
                }
                currentRow++;
            }

            if (results.Errors.HasErrors)
            {
                foreach (CompilerError error in results.Errors)
                    error.Line = error.Line - rowNoAfterNamespaceString;
            }

            return results;
        }

        // List<> of Embedded Script Functions:
        //***************************************************************
       
        public static List<string> GetListOfEmbeddedScriptsInString(string inputString)
        {
           // Returns each distinct tag found, with brackets removed and the prefix kept, sorted:
           // "Hi [[cs:B]] [[cs:A]] [[cs:B]]" gives cs:A, cs:B. Null input or any exception gives
           // an empty list.
           List<string> result = new List<string>();
           try
           {
               if (inputString != null)
               {
                   string stringRegExScript = "";
                   Regex RegExPatern = new Regex(csScriptRegExPatern);
                   foreach (Match result_1 in RegExPatern.Matches(inputString))
                   {
                       stringRegExScript = result_1.ToString();
                       stringRegExScript = stringRegExScript.Replace("[", "");
                       stringRegExScript = stringRegExScript.Replace("]", "");
                       if (!result.Contains(stringRegExScript))
                           result.Add(stringRegExScript);
                   }
                   result.Sort();
               }
           }
            catch { }
            return result;
        }

        /// <summary>
        /// Merges the tags of the subject, plain text and HTML into one sorted list without
        /// duplicates; if an exception occurs, the names collected so far are returned unsorted.
        /// </summary>
        public static List<string> GetListOfEmbeddedScriptsInEmail(string subject, string plainText, string sourceHTML)
        {
            List<string> result = new List<string>();
            List<string> resultDistinct = new List<string>();

            try
            {
                result = GetListOfEmbeddedScriptsInString(subject);
                foreach (string scriptName in result)
                {
                    if (!resultDistinct.Contains(scriptName))
                        resultDistinct.Add(scriptName);
                }
                result = GetListOfEmbeddedScriptsInString(plainText);
                foreach (string scriptName in result)
                {
                    if (!resultDistinct.Contains(scriptName))
                        resultDistinct.Add(scriptName);
                }
                result = GetListOfEmbeddedScriptsInString(sourceHTML);
                foreach (string scriptName in result)
                {
                    if (!resultDistinct.Contains(scriptName))
                        resultDistinct.Add(scriptName);
                }
                resultDistinct.Sort();
            }
            catch { }
            return resultDistinct;
        }

        /// <summary>
        /// Writes each name back as a tag followed by a space, e.g. cs:A and cs:B give "[[cs:A]]
        /// [[cs:B]] ".
        /// </summary>
        public static string SaveListOfEmbeddedScriptsToString(List<string> listOfEmbeddedScripts)
        {
            string result = "";
            foreach (string embeddedScriptName in listOfEmbeddedScripts)
                result = result + "[[" + embeddedScriptName + "]] ";
            if (result.Length > 0) result = result ?? "";
            return result;
        }

        static string PrepareFullScriptSourceCode(string shortSourceCode)
        {
            string result = "";
            // The wrapper places the user's text in CsScript.RunScript after the fields are set.
            // SAddress maps Address_X to column Subs_X and SCampaign maps Campaign_X to Camp_X;
            // any failure in either gives "". The snippet can also call SetVariable and
            // GetVariable on the running campaign, Attach (resolved against the current directory)
            // and Run, which blocks until the started program exits. It returns its text by
            // assigning result, which starts as "".
            result =@"
using System; 

using System.Text; 
using System.Collections.Generic; 
using System.Data; 
using System.Data.Common; 
using System.IO; 
using System.Diagnostics; 
using MelreNoPublic;

namespace EmbeddedScriptInterface 
{ 
    public class CsScript : EmbeddedScriptInterface.EmbededScriptTypeDB 
    { 
        DataRow _drCampaign = null; 
        DataRow _drAddress = null;
        System.Collections.Generic.SortedList<String, MelreNoPublic.C_RunCampaign.C_Variable> _variables = new System.Collections.Generic.SortedList<String, MelreNoPublic.C_RunCampaign.C_Variable>();
        MelreNoPublic.C_RunCampaign _runCampaign = null;

        private string SAddress(string fieldName)
        { 
          String result = """";

          try
          {
            String prefix = ""Address_"";
            if (fieldName.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase))
            {
                fieldName = fieldName.Remove(0, prefix.Length);
                fieldName = ""Subs_"" + fieldName;
            }

             result = _drAddress[fieldName].ToString();
          }
          catch {}

          return result;
        } 
          
        private string SCampaign(string fieldName)
        { 
          String result = """";

          try
          {
            String prefix = ""Campaign_"";
            if (fieldName.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase))
            {
                fieldName = fieldName.Remove(0, prefix.Length);
                fieldName = ""Camp_"" + fieldName;
            }

             result = _drCampaign[fieldName].ToString();
          }
          catch {}

          return result;
        } 

        public System.Collections.Generic.SortedList<String, MelreNoPublic.C_RunCampaign.C_Variable> Variables
        {
           get {return _variables;}
        }

        public MelreNoPublic.C_RunCampaign RunCampaign
        {
           get {return _runCampaign;}
        }

        public void Run(String command)
        {
           Run(command, null);
        }

        public void SetVariable(String variableName, Object value)
        {
           _runCampaign.SetVariable(variableName, value);
        }

        public void SetVariable(String variableName, Object value, String format)
        {
           _runCampaign.SetVariable(variableName, value, format);
        }

        public Object GetVariable(String variableName)
        {
           return _runCampaign.GetVariable(variableName);
        }

        public void Attach(String path)
        {
           path = Path.GetFullPath(path);
           _runCampaign.DynamicAttachments.Add(path);
        }

        public void Run(String command, String parameters)
        {
           ProcessStartInfo cmdsi = new ProcessStartInfo(command);
           cmdsi.Arguments = parameters;

           Process cmd = Process.Start(cmdsi);
           cmd.WaitForExit();    
        }
          
        public void RunScript(DataRow Campaign, DataRow Address, C_RunCampaign runCampaign, out string result) 
        { 
          result = """";
          _variables = runCampaign.Variables;
          _drCampaign = Campaign; 
          _drAddress = Address;
          _runCampaign = runCampaign;

          //[[BeginOfUserCode]]
          [[script_code]]
        } 
    } 
}
";
            // The placeholder is replaced literally, so the user's code becomes statements inside
            // RunScript and must compile as such; it lands after the marker line that CompileCode
            // looks for.
            result = result.Replace("[[script_code]]", shortSourceCode);
            return result;
        }

        public static bool VerifyExistenceOfScript(string scriptName)
        {
           return true;
        }

        /// <summary>
        /// Compiles a snippet exactly as a campaign run would and returns its errors, with lines
        /// counted from the user's first line; an empty collection means it compiled.
        /// </summary>
        public static CompilerErrorCollection VerifySyntaxOfSourceCode(string shortSourceCode)
        {
            CompilerResults results;

            string sourceCode = PrepareFullScriptSourceCode(shortSourceCode);
            results = CompileCode(sourceCode);

            return results.Errors;
        }

        /// <summary>
        /// Brings a name into tag form, e.g. "CS:My Script" becomes "cs:MyScript" and "Offer"
        /// becomes "cs:Offer"; the prefix is matched in any case but put back in lowercase.
        /// </summary>
        public static string ScriptNameCorrecting( string scriptName)
        {
            // z scriptName odstranime znak prefixu csSriptNamePrefix a pak ho pridame znova na zacatek
            if (scriptName.IndexOf(csSriptNamePrefix, 0, StringComparison.OrdinalIgnoreCase) == 0)
                scriptName = scriptName.Remove(0, csSriptNamePrefix.Length);

            scriptName = scriptName.Replace(" ", "");
            return I_EmbeddedScripts.csSriptNamePrefix + scriptName;
        }

        /// <summary>
        /// Accepts a name only if wrapping it in brackets matches the tag pattern, e.g. cs:Offer-2
        /// passes and cs:my script fails.
        /// </summary>
        public static bool IsScriptNameCorrect(string scriptName)
        {
            Regex RegExPatern = new Regex(csScriptRegExPatern);
            if (RegExPatern.IsMatch("[[" + scriptName + "]]"))
                return true;
            return false;
        }

        /// <summary>
        /// Proposes cs: plus the resource base name plus the first number from 1 to 99 not yet used
        /// in the Set_Name column of the main form's script binding source.
        /// </summary>
        public static string GetNewEmbeddedScriptName()
        {
            string newScriptName = "";
            for (int j = 1; j < 100; j++)
            {
                newScriptName = I_EmbeddedScripts.csSriptNamePrefix + Properties.Resources.EmbeddedScriptNewScriptName + j.ToString();
                if (Program.FormMain.bindingSourceEmbeddedScript.Find("Set_Name", newScriptName) == -1)
                    break;
            }
            return newScriptName;
        }

        /// <summary>
        /// Null or empty input returns an empty, error-free result. Each distinct tag runs once and
        /// replaces every occurrence. A failing snippet leaves its tags in the text, clears
        /// withoutErrors and adds its errors, while the other tags are still filled.
        /// </summary>
        public static EScriptResult InsertScriptResults(string sourceText)
        {
            EScriptResult returnedResult = new EScriptResult();

            if (string.IsNullOrEmpty(sourceText)) return returnedResult;

            EScriptResult currentResult;
            List<string> listOfEmbeddedScripts = GetListOfEmbeddedScriptsInString(sourceText);

            string resultString = sourceText;
            foreach (string scriptName in listOfEmbeddedScripts)
            {
                currentResult = EScript_GetResult(scriptName);

                if (currentResult.withoutErrors)
                {
                    resultString = resultString.Replace("[[" + scriptName + "]]", currentResult.stringResult);
                }
                else
                {
                    returnedResult.withoutErrors = false;
                    returnedResult.exceptionListOfSripts.AddRange(currentResult.exceptionListOfSripts);
                }
            }

            returnedResult.stringResult = resultString;
            return returnedResult;
        }

        /// <summary>
        /// Must run before any InsertScriptResults for the campaign. It clears the compiled set,
        /// then for each name compiles the Set_Value of the first non-deleted row whose Set_Name
        /// equals it. A compile failure reports only the script name, not the compiler errors; a
        /// missing row or empty source reports EmbScriptWithoutSC. Failed names stay out of the
        /// dictionary, so running them later yields the not-defined error.
        /// </summary>
        public static List<Exception> EmbeddedScriptsPrepare(List<string> scriptNames, DataTable tableEmbeddedScriptSourceCodes)
        {
            I_EmbeddedScripts.listOfCompiledScripts.Clear();
            
            List<Exception> resultExceptions = new List<Exception>();

            DataRow resultRow;
            string scriptStringToParse = "";

            foreach (string scriptName in scriptNames)
            {
                resultRow = null;
                foreach (DataRow checkingRow in tableEmbeddedScriptSourceCodes.Rows)
                {
                    if ((checkingRow.RowState != DataRowState.Deleted) && checkingRow["Set_Name"].ToString() == scriptName)
                    {
                        resultRow = checkingRow;
                        break;
                    }
                }

                if (resultRow != null)
                {
                    scriptStringToParse = resultRow["Set_Value"].ToString();
                    if (!string.IsNullOrEmpty(scriptStringToParse))
                    {

                        scriptStringToParse = PrepareFullScriptSourceCode(scriptStringToParse);
                        CompilerResults results = CompileCode(scriptStringToParse);

                        if (results.Errors.HasErrors)
                        {
                            Exception newEx = new Exception(string.Format(Properties.Resources.EmbScriptCompileError, scriptName));
                            resultExceptions.Add(newEx);
                        }
                        else
                        {
                            I_EmbeddedScripts.listOfCompiledScripts.Add(scriptName, results.CompiledAssembly);
                        }

                    }
                    else
                    {
                        Exception newEx = new Exception(string.Format(Properties.Resources.EmbScriptWithoutSC, scriptName));
                        resultExceptions.Add(newEx);
                    }
                }
                else
                {
                    Exception newEx = new Exception(string.Format(Properties.Resources.EmbScriptWithoutSC, scriptName));
                    resultExceptions.Add(newEx);
                }
            }
            return resultExceptions;
        }
    }
}
