/*
 * Holds a report definition keyed by reportID, with type, group, client, name, data member and two
 * display flags, and displays and sorts by the trimmed name.
 */
namespace IxtaVik
{
	public class TzReportInfo:TzInfo
	{
		protected override void InitFields()
		{
			base.InitFields();
			AddField("reportID", typeof(int), -1);
			AddField("reportType", typeof(int), -1);
			AddField("reportGroup", typeof(int), -1);
			AddField("clientFID", typeof(int), -1);
			AddField("name", typeof(string), string.Empty);
			AddField("dataMember", typeof(string), string.Empty);
			AddField("isWithoutFrames", typeof(bool), false);
			AddField("isShowProperties", typeof(bool), false);
			SetID("reportID");
		}
		
		public override string ToString()
		{
			return this["name"].StringTrimValue;
		}
	}
}
