/*
 * Keeps a registry of script macros. Register scans a provider object for public methods marked
 * with ScriptMethodAttribute, wraps each one with its provider in a ScriptMacros, and files it
 * under every alias in lower case. Contains, the indexer and Invoke lower-case the name they are
 * given as well, so alias lookups ignore case. Register also records the provider's assembly path
 * in MacrosAssemblies, for use as a compiler reference, and gathers variables from providers that
 * implement IMacrosObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace IxtaVik
{
    public class MacrosEnvironment
    {
        /// <summary>
        /// Maps each lower-cased alias to its ScriptMacros, so a macro with three aliases holds
        /// three entries.
        /// </summary>
        private Hashtable macrosMethods;
        /// <summary>
        /// Snapshot of the keys in macrosMethods, rebuilt at the end of every successful Register.
        /// </summary>
        private string[] m_macrosName;

        public readonly List<object> Variables;
        /// <summary>
        /// Holds method names as strings, so same-named methods on different providers are stored
        /// once.
        /// </summary>
        public readonly List<object> Methods;
        public readonly List<string> MacrosAssemblies = new List<string>();

        public MacrosEnvironment()
        {
            Variables = new List<object>();
            Methods = new List<object>();
            m_macrosName = new string[0];
            macrosMethods = new Hashtable();
        }

        private ScriptMacros[] GetMethodNames(object provider)
        {
            // GetMethods returns public instance and static methods, inherited ones included.
            // Aliases come only from the first matching attribute, and a method marked with no
            // aliases gets no lookup key.
            MethodInfo[] mis = provider.GetType().GetMethods();
            List<ScriptMacros> res = new List<ScriptMacros>();
            foreach (MethodInfo mi in mis)
            {
                object[] aliases = mi.GetCustomAttributes(typeof(ScriptMethodAttribute), true);
                if (aliases.Length > 0)
                {
                    ScriptMacros sm = new ScriptMacros((aliases[0] as ScriptAliasAttribute).Aliases,provider,mi);                   
                    res.Add(sm);
                }
            }
            return res.ToArray();
        }

        public void Register(object provider)
        {
            ScriptMacros[] methodNames = GetMethodNames(provider);
            foreach (ScriptMacros sm in methodNames)
            {
                if (!Methods.Contains(sm.MethodName))
                {
                    Methods.Add(sm.MethodName);
                }

                // CodeBase is a file URI, and LocalPath turns it into a plain file path that the
                // compiler accepts as a reference.
                Uri u = new Uri(sm.MethodProvider.GetType().Assembly.CodeBase);
                if (!MacrosAssemblies.Contains(u.LocalPath))
                {
                    MacrosAssemblies.Add(u.LocalPath);
                }

                foreach (string name in sm.Aliases)
                {
                    // Hashtable.Add throws ArgumentException when an alias is already registered.
                    // A duplicate therefore stops Register midway, after the earlier names,
                    // assemblies and aliases are recorded and before MacrosNames is refreshed.
                    macrosMethods.Add(name.ToLower(), sm);
                }
            }
            m_macrosName = new string[macrosMethods.Count];
            macrosMethods.Keys.CopyTo(m_macrosName, 0);

            #region Variables

            IMacrosObject vars = provider as IMacrosObject;
            if (vars != null)
            {
                // Only providers implementing IMacrosObject contribute; their variables are
                // appended, with no duplicate check.
                Variables.AddRange(vars.GetMacrosVariables());
            }
            #endregion Variables
        }

        public object Invoke(string macrosName, params object[] arguments)
        {
            // The name must be registered, and the arguments pass straight to MethodInfo.Invoke on
            // the provider instance.
            return (macrosMethods[macrosName.ToLower()] as ScriptMacros).Excecute(arguments);
        }

        #region Properties

        public string[] MacrosNames
        {
            get { return m_macrosName; }
        }

        public ScriptMacros this[string macros]
        {
            get
            {
                // Returns null when no macro has this alias.
                return macrosMethods[macros.ToLower()] as ScriptMacros;
            }
        }

        #endregion Properties

        public bool Contains(string macros)
        {
            return macrosMethods.ContainsKey(macros.ToLower());
        }
    }


    #region Const's
    /// <summary>
    /// Binds one reflected method to the provider instance it is invoked on.
    /// </summary>
    public class ScriptMacros
    {
        public readonly string[] Aliases;
        private object m_methodProvider;
        private MethodInfo m_method;

        public ScriptMacros(string[] aliases,object provider,MethodInfo method)
        {
            Aliases = aliases;
            m_methodProvider = provider;
            m_method = method;
            
        }

        public object Excecute(params object[] argument)
        {
            return m_method.Invoke(m_methodProvider, argument);
        }

        public string ConvertString
        {
            get
            {
                // A method returning int yields "(System.Int32)".
                return "(" + m_method.ReturnType.ToString() + ")";
            }
        }

        public string MethodName
        {
            get
            {
                return m_method.Name;
            }
        }

        public string ClassName
        {
            get
            {
                // Both class names come from the provider's runtime type, and ScriptManager uses
                // them to type and name the parameters of the generated method.
                return m_methodProvider.GetType().Name;
            }
        }

        public string ClassFullName
        {
            get
            {
                return m_methodProvider.GetType().FullName;
            }
        }

        public object MethodProvider
        {
            get { return m_methodProvider; }
        }
    }

    /// <summary>
    /// This is base attribute that introduce aliase for a class or a method.
    /// you can't use it.
    /// </summary>
    public abstract class ScriptAliasAttribute : Attribute
    {
        public readonly string[] Aliases;

        public ScriptAliasAttribute()
        {
            Aliases = new string[0];
        }

        public ScriptAliasAttribute(params string[] aliases)
        {
            Aliases = aliases;
        }
    }

    public class ScriptClassAttribute : ScriptAliasAttribute
    {
        public ScriptClassAttribute()
            : base() { }

        public ScriptClassAttribute(params string[] aliases):base(aliases){}
    }

    public class ScriptMethodAttribute : ScriptAliasAttribute
    {
        public ScriptMethodAttribute(params string[] aliases):base(aliases){}
    }
    #endregion Const's
}
