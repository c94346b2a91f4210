/*
 * Holds a payment term keyed by payTermID with code, description, due days and a default flag, and
 * displays and sorts by the trimmed description.
 */
using IxtaVik;

namespace IxtaVik
{
	/// <summary>
	/// Summary description for TzPayTermInfo.
	/// </summary>
	public class TzPayTermInfo :TzInfo
	{
		public TzPayTermInfo()
		{}
			
		protected override void InitFields()
		{
			base.InitFields();
			AddField("payTermID", typeof(int), -1);
			AddField("code", typeof(string), string.Empty);
			AddField("description", typeof(string), string.Empty);
			AddField("dueDays", typeof(int), -1);
			AddField("isDefault", typeof(bool), false);
			SetID("payTermID");
		}

		public override string ToString()
		{
			return this["description"].StringTrimValue;
		}
	}
}
