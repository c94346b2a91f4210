/*
 * Holds an account link keyed by accountFID and displays and sorts by the trimmed code; name is
 * stored but not shown.
 */
namespace IxtaVik
{
	/// <summary>
	/// Summary description for TzLinkAccountInfo.
	/// </summary>
	public class TzLinkAccountInfo: TzInfo
	{
		public TzLinkAccountInfo()
		{}

		protected override void InitFields()
		{
			base.InitFields();
			AddField("accountFID", typeof(int), -1);
			AddField("code", typeof(string), string.Empty);
			AddField("name", typeof(string), string.Empty);
			SetID("accountFID");
		}

		public override string ToString()
		{
			return this["code"].StringTrimValue;
		}
	}
}
