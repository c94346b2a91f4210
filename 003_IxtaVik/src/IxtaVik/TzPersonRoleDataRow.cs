/*
 * Row class tied to TzTable.PersonRole by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
	[TzTableName(TzTable.PersonRole)]
	public class TzPersonRoleDataRow: TzDataRow
	{
		public TzPersonRoleDataRow(){}
	}
}
