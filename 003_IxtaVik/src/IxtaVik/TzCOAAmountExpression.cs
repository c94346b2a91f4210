/*
 * Evaluates a loaded script against one data row and returns a decimal amount. The constructor
 * registers a TzCOAAmountReport with the macros environment and loads the script, keeping any load
 * error in ErrorMessage. GetAmount then points that shared report object at the given row before
 * running the script, so each call replaces the row used by the previous call.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxtaVik
{
    public class TzCOAAmountExpression : ScriptExpression
    {
        public readonly string ErrorMessage = string.Empty;

        private TzCOAAmountReport m_innerObj;

        public TzCOAAmountExpression(string script)            
        {
            m_innerObj = new TzCOAAmountReport();
            this.MacrosEnvironment.Register(m_innerObj);
            string errMassage;
            LoadScript(script,out errMassage);
            ErrorMessage = errMassage;
        }

        public decimal GetAmount(DataRow dr,out string error)
        {
            // Must be set before Execute, because the script's Amount calls read from this row.
            m_innerObj.ReportRow = dr;
            object res = Execute(out error);
            if (res != null)
            {
                // A non-null result is unboxed as decimal, so a script result of any other type
                // throws InvalidCastException; a null result gives 0.
                return (decimal)res;
            }
            return 0;
        }

        protected override object OnInvoke(Type t, List<object> args)
        {
            try
            {
                return base.OnInvoke(t, args);
            }
            catch (Exception ex)
            {
                // Only a DivideByZeroException found as the inner exception is turned into 0m;
                // every other failure is rethrown.
                if (ex.InnerException != null && ex.InnerException is DivideByZeroException)
                {
                    return 0m;
                }
                throw ex;
            }           
        }
    }
}
