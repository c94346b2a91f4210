/*
 * Row class tied to TzTable.ZipCode by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.ZipCode)]
	public class TzZipCodeDataRow: TzDataRow
	{
		public TzZipCodeDataRow(){}
	}
}
