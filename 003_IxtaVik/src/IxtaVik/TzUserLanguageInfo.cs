/*
 * Holds a user language keyed by locLanguageID that displays and sorts by its trimmed name.
 */
namespace IxtaVik
{
	/// <summary>
	/// Summary description for TzUserLanguageInfo.
	/// </summary>
	public class TzUserLanguageInfo:TzInfo
	{
		public TzUserLanguageInfo()
		{}
			
		protected override void InitFields()
		{
			base.InitFields();
			AddField("locLanguageID", typeof(int), -1);
			AddField("name", typeof(string), string.Empty);
			SetID("locLanguageID");
		}

		public override string ToString()
		{
			return this["name"].StringTrimValue;
		}
	}
}
