/*
 * Script expression whose macros environment holds a TzFinantionalRatios over the given balance
 * table, so scripts can call Balance, Average and Difference. A division by zero inside an invoked
 * method yields the int 0 instead of an error.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxtaVik
{
    public class TzFCRExpression : ScriptExpression
    {
        public TzFCRExpression(DataTable dtCOABalance)
        {
            this.MacrosEnvironment.Register(new TzFinantionalRatios(dtCOABalance));
        }

        protected override object OnInvoke(Type t, List<object> args)
        {
            try
            {
                return base.OnInvoke(t, args);
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null && ex.InnerException is DivideByZeroException)
                {
                    return 0;
                }
                throw ex;
            }
        }
    }
}
