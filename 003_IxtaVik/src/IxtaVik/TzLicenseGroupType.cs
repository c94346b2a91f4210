/*
 * Lists license module groups; each member's TzLicenseGroup names that same member. Eight members
 * pass true and four pass a string. Values are implicit, with NONE at 0 and Consolidation at 11.
 */
namespace IxtaVik
{
	/// <summary>
	/// Перечисление групп модулей лицензии
	/// </summary>
	public enum TzLicenseGroupType
	{
        [TzLicenseGroup(true,TzLicenseGroupType.NONE)]
        NONE,
        [TzLicenseGroup(true,TzLicenseGroupType.Misc)]
        Misc,
		[TzLicenseGroup(true,TzLicenseGroupType.MasterData)]	
		MasterData,
		[TzLicenseGroup(true,TzLicenseGroupType.COA)]
		COA,
		[TzLicenseGroup(true,TzLicenseGroupType.Client)]	
		Client,
		[TzLicenseGroup(true,TzLicenseGroupType.PartyAddress)]
		PartyAddress,
		[TzLicenseGroup(true,TzLicenseGroupType.GenerealLedger)]
		GenerealLedger,
		/// <summary>
		/// Receivables, Payables, Budgeting and ReportingSystem are the only members whose
		/// attribute takes a string instead of true.
		/// </summary>
		[TzLicenseGroup("3000",TzLicenseGroupType.Receivables)]
		Receivables,
        [TzLicenseGroup("2000", TzLicenseGroupType.Payables)]
		Payables,
		[TzLicenseGroup("1010", TzLicenseGroupType.Budgeting)]
		Budgeting,
		[TzLicenseGroup("1060", TzLicenseGroupType.ReportingSystem)]
		ReportingSystem,
		[TzLicenseGroup(true,TzLicenseGroupType.Consolidation)]
		Consolidation, 
	}
}
