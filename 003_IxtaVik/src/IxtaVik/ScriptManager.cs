/*
 * Turns a script that calls registered macros with the syntax Name[arg,arg] into C# calls,
 * compiles it in memory, and runs it. PreCompileScript rewrites each call to go through a
 * parameter named after its provider class and records the macros it used. GetScriptClass then
 * wraps the result in a static method with one parameter per provider class. LoadScript compiles
 * that source, and Execute invokes the method with the provider instances. usedMacros is shared
 * state, so Execute runs whatever LoadScript last prepared; Evaluate runs both in order, and the
 * subclasses decide whether the script is the method body or the returned expression.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.CSharp;

namespace IxtaVik
{
    /// <summary>
    /// compiles dynamic code like eval in javascript.
    /// this class cache the compiled code. please sure use the same script manage object for same code.
    /// </summary>
    public abstract class ScriptManager : IDisposable
    {
        //This constant string is used as a "key word" for a regular expression.
        private const string methodPattern = @"(?<Method>(\w*) *\[([\w"
                                            + methodArgumentAllowedSymbols + @"])*(,[\w" + methodArgumentAllowedSymbols + @"]*)"
                                            + @"* *\])";

        #region Fields
        /// <summary>
        /// The source built in GetScriptClass spells out these same names literally, so the two
        /// must match for Execute to find the type and method.
        /// </summary>
        protected const string ExecClassName = "ScriptExecutor";
        protected const string ExecClassMethodName = "ScriptMethod";
        /// <summary>
        /// Characters accepted inside the brackets besides word characters: plus, minus, ampersand,
        /// apostrophe, space, dot, parentheses and double quote. Square brackets are excluded, so
        /// one macro call cannot contain another.
        /// </summary>
        protected const string methodArgumentAllowedSymbols = @"\+\-\&\' .()\""";

        private List<string> unknownMethods = new List<string>();
        /// <summary>
        /// Macros referenced by the last preprocessed script, in order of first use. GetScriptClass
        /// and Execute both read it, so it must stay unchanged between LoadScript and Execute.
        /// </summary>
        private List<ScriptMacros> usedMacros = new List<ScriptMacros>();

        private CodeDomProvider m_codeProvider;
        private CompilerParameters m_compilerParams;
        private CompilerResults m_results;

        public readonly MacrosEnvironment MacrosEnvironment;

        #endregion Fields

        #region Initilize

        protected ScriptManager()
        {
            unknownMethods = new List<string>();
            usedMacros = new List<ScriptMacros>();
            MacrosEnvironment = new MacrosEnvironment();

            m_codeProvider = new CSharpCodeProvider();
            m_compilerParams = new CompilerParameters();

            m_compilerParams.CompilerOptions = "/target:library";
            m_compilerParams.GenerateExecutable = false;
            m_compilerParams.GenerateInMemory = true;
            m_compilerParams.IncludeDebugInformation = false;
        }

        ~ScriptManager()
        {
            Dispose();
        }

        #endregion Initilize

        #region Properties
        private Assembly CompiledAssembly
        {
            get
            {
                // Reading CompiledAssembly can throw, for example after a failed compilation. Any
                // exception is reported as null, which Execute treats as no script loaded.
                try
                {
                    return m_results == null ? null : m_results.CompiledAssembly;
                }
                catch { return null; }
            }
        }
        #endregion Properties

        #region Internal

        private string GetScriptClass(string script)
        {
            string methodBody = GetMethodBody(script);
            string returnExpression = GetMethodReturnExpression(script);
            if (string.IsNullOrEmpty(returnExpression))
            {
                // With no return expression the method returns null; this semicolon plus the one
                // appended below forms an empty statement, which still compiles.
                returnExpression = "null;";
            }

            string flds = string.Empty;
            List<string> exists = new List<string>();
            // Declares one parameter per distinct provider class, typed by full name and named
            // with an underscore before the short name. For example, MyLib.MathOps becomes
            // "MyLib.MathOps _MathOps", which matches the calls RegexMethodMatchEvaluator emits.
            foreach (ScriptMacros sm in usedMacros)
            {
                if (!exists.Contains(sm.ClassFullName))
                {
                    flds = flds + (flds == string.Empty ? string.Empty : ",")
                        + sm.ClassFullName + " _" + sm.ClassName;
                    exists.Add(sm.ClassFullName);
                }

            }

            // With no macros and the expression "1+2", this gives "public class ScriptExecutor{
            // public static object ScriptMethod() { return 1+2;} }".
            return "public class ScriptExecutor{ public static object ScriptMethod("
                + flds + ") {" + methodBody + " return " + returnExpression + ";} }";
        }

        private void Reset()
        {
            // m_results is cleared only when an output file exists and is deleted; otherwise the
            // old results stay until LoadScript replaces them.
            if (CompiledAssembly != null && File.Exists(m_compilerParams.OutputAssembly))
            {
                File.Delete(m_compilerParams.OutputAssembly);
                m_results = null;
            }
        }


        //this is function convert script to see method become .net code
        private string PreCompileScript(string script)
        {
            // Replace below refills both lists through RegexMethodMatchEvaluator, so they are
            // emptied first.
            unknownMethods.Clear();
            usedMacros.Clear();
            string errorMSG = string.Empty;
            string escape = string.Empty;

            // The pattern has no format placeholders, so string.Format returns it unchanged. It
            // matches a name followed by square brackets holding comma-separated arguments, such
            // as Add[1, 2] or Upper['a b'].
            Regex rgxMethod = new Regex(string.Format(methodPattern, escape), RegexOptions.IgnoreCase | RegexOptions.Compiled);
            string ss = rgxMethod.Replace(script, RegexMethodMatchEvaluator);

            // All unknown names are gathered before throwing, so the message lists every one of
            // them after the header, separated by commas.
            if (unknownMethods.Count > 0)
            {
                foreach (string methodName in unknownMethods)
                {
                    errorMSG = errorMSG + (errorMSG == string.Empty ? TzLocalization.CreateText(510026, "There is unknown operation(s):") + "\n" : ",") + methodName;
                }
                throw new Exception(errorMSG);
            }
            return ss;
        }

        /// <summary>
        /// This is MathEvaluator Function. that is used to convert the method string
        /// to .Net Code
        /// </summary>
        /// <param name="match">
        ///Regular expression pattern for matching. 
        /// </param>
        /// <returns>
        /// returns the .Net Compiler Friendly code for method passed to it
        /// </returns>
         private string RegexMethodMatchEvaluator(Match match)
        {
            
            string val = match.Value;
            if (val == null || val.Trim().Length == 0)
            {
                return string.Empty;
            }
            // "Add[1,2]" splits into "Add", "1,2" and "". Empty pieces are skipped, so arguments
            // becomes "1,2".
            string[] args = val.Split(new char[] { '[', ']', ';' });
            string arguments = string.Empty;
            for (int i = 1; i < args.Length; i++)
            {
                arguments += args[i].Trim() == string.Empty ? string.Empty
                    : (arguments == string.Empty ? string.Empty : ",") + args[i];
            }

            // An unknown name is recorded for PreCompileScript's error, and its call text is
            // removed from the script.
            if (!MacrosEnvironment.Contains(args[0]))
            {
                unknownMethods.Add(args[0]);
                return string.Empty;
            }
            
            ScriptMacros sm = MacrosEnvironment[args[0]];
            if (!usedMacros.Contains(sm))
            {
                usedMacros.Add(sm);
            }
            // Add[1,2] on provider class MathOps becomes "_MathOps.Add(1,2) ", which calls through
            // the parameter that GetScriptClass declares.
            return "_" + sm.ClassName + "." + sm.MethodName + "(" + arguments + ") ";
        }

        protected virtual string GetMethodBody(string script)
        {
            return string.Empty;
        }

        protected virtual string GetMethodReturnExpression(string script)
        {
            return string.Empty;
        }

        /// <summary>
        /// Passes the provider instances as the arguments of the public static generated method;
        /// subclasses can override this to change the call.
        /// </summary>
        protected virtual object OnInvoke(Type t, List<object> args)
        {
            return t.InvokeMember(ExecClassMethodName,
                BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public,
                null, null, args.ToArray());

        }
        #endregion Internal

        #region Public
        /// <summary>
        /// Executes the script.
        /// </summary>
        /// <param name="script">The or expression script.</param>
        /// <param name="errorMessage">if script was wrong, this value contains error massage.</param>
        /// <returns>The execute result. Maybe Null!</returns>
        public object Evaluate(string script, out string errorMessage)
        {
            LoadScript(script, out errorMessage);
            // When loading fails, nothing runs and errorMessage keeps the load error.
            if (errorMessage != string.Empty)
            {
                return null;
            }
            return Execute(out errorMessage);
        }

        /// <summary>
        /// Executes the last loaded script.
        /// </summary>
        /// <param name="errorMessage">if script was wrong, this value contains error massage.</param>
        /// <returns>The excute result!</returns>
        public object Execute(out string errorMessage)
        {
            errorMessage = string.Empty;
            if (CompiledAssembly == null)
            {
                errorMessage = TzLocalization.CreateText(510027, " Script wasn't loaded.");
                return null;
            }
            try
            {
                //Prepare run-time environment ...
                List<object> pars = new List<object>();
                // Arguments follow the order of usedMacros and line up with the parameters
                // GetScriptClass declared when each provider class has a single instance.
                foreach (ScriptMacros sm in usedMacros)
                {
                    if (!pars.Contains(sm.MethodProvider))
                    {
                        pars.Add(sm.MethodProvider);
                    }
                }
                return OnInvoke(CompiledAssembly.GetType(ExecClassName), pars);
            }
            catch (Exception ex)
            {
                errorMessage = TzLocalization.CreateText(510028, "Execution error:"); 
                // InvokeMember wraps exceptions thrown by the script in a
                // TargetInvocationException, so the inner message is the script's own error.
                if (ex.InnerException != null)
                {
                    errorMessage += "\n" + ex.InnerException.Message;
                }
                else
                {
                    errorMessage += "\n" + ex.Message;
                }
                return null;
            }
        }

        public void LoadScript(string script, out string errorMessage)
        {
            errorMessage = string.Empty;
            Reset();
            try
            {
                // PreCompileScript must run first because it fills usedMacros, which
                // GetScriptClass needs for the parameter list. An unknown macro throws here and is
                // handled by the catch below.
                script = GetScriptClass(PreCompileScript(script));
                // The provider assemblies are referenced so that the parameter types in the
                // generated source resolve.
                m_compilerParams.ReferencedAssemblies.AddRange(this.MacrosEnvironment.MacrosAssemblies.ToArray());
                this.m_results = m_codeProvider.CompileAssemblyFromSource(m_compilerParams, script);
                // The Errors collection also contains warnings, and every entry is reported under
                // the error header.
                if (m_results.Errors.Count > 0)
                {
                    errorMessage = TzLocalization.CreateText(510029, "Error in expression:");
                    foreach (CompilerError err in m_results.Errors)
                    {
                        errorMessage = errorMessage + "\n" + err.ErrorText;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = TzLocalization.CreateText(510029, "Error in expression:");
                if (ex.InnerException != null)
                {
                    errorMessage += "\n" + ex.InnerException.Message;
                }
                else
                {
                    errorMessage += "\n" + ex.Message;
                }
            }
        }
        #endregion Public

        #region IDisposable Members

        public void Dispose()
        {
            Reset();
        }

        #endregion
    }


    /// <summary>
    /// Uses the whole script as the returned expression, with an empty method body.
    /// </summary>
    public class ScriptExpression : ScriptManager
    {
        protected override string GetMethodReturnExpression(string script)
        {
            return script;
        }
    }

    /// <summary>
    /// Runs the script as statements and returns null unless those statements return first. It is a
    /// different type from the generated ScriptExecutor class, which lives in the compiled
    /// assembly.
    /// </summary>
    public class ScriptExecutor : ScriptManager
    {
        protected override string GetMethodBody(string script)
        {
            return script;
        }
    }
}
