/*
 * Holds a budget record as named, typed fields with defaults, keyed by budgetID, and shows its
 * trimmed name when displayed or sorted through TzInfo.CompareTo.
 */
namespace IxtaVik
{
	/// <summary>
	/// Summary description for TzBudgetInfo.
	/// </summary>
	public class TzBudgetInfo:TzInfo
	{
		public TzBudgetInfo()
		{}
		
		protected override void InitFields()
		{
			base.InitFields();
			AddField("budgetID", typeof(int), -1);
			AddField("name", typeof(string), string.Empty);
			AddField("comment", typeof(string), string.Empty);
			AddField("isDefault", typeof(bool), false);
			SetID("budgetID");
		}

		public override string ToString()
		{
			return this["name"].StringTrimValue;
		}
	}
}
