/*
 * Holds the client, fiscal year and VAT period identifiers of one validation source with a DataSet
 * for its data; the -1 initializers are always overwritten by the constructor.
 */
using System.Data;
using System.Windows.Forms;

namespace IxtaVik
{
    public class TzValidationSource
    {
        public readonly int clientFID = -1;
        public readonly int fiscalYearFID = -1;
        public readonly int vatPeriodFID = -1;
        public readonly DataSet DS = new DataSet();
        public TzValidationSource(int clientFID, int fiscalYearFID, int vatPeriodFID)
        {
            this.clientFID = clientFID;
            this.fiscalYearFID = fiscalYearFID;
            this.vatPeriodFID = vatPeriodFID;
        }
    }
}
