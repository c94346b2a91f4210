/*
 * Row class tied to TzTable.Person by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.Person)]
	public class TzPersonDataRow: TzDataRow
	{
        public TzPersonDataRow() { }
	}
}
