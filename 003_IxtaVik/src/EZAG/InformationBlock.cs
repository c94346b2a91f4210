using System;

namespace EZAG
{
	/// <summary>
	/// Der freie, eigentlichr Informationenblock enthaelt die Zahlungsanweisung des Absenders an
	/// den Zahlungsempfaenger.
	/// </summary>
	public class InformationBlock
	{
		private string m_block1;
		/// <summary>
		/// Erster Block des Informationenblocks
		/// </summary>
		public string Block1
		{
			get
			{
				// Each information line is space-padded or truncated to 35 characters, so the
				// whole block is always 4 × 35 = 140.
				return EZAGPaymentRecord.GetStrFixLen(m_block1.Trim(), 35, Constants.SPACE, false);
			}
			set
			{
				m_block1 = value;
			}
		}
		private string m_block2;
		/// <summary>
		/// Zweiter Block des Informationenblocks
		/// </summary>
		public string Block2
		{
			get
			{
				return EZAGPaymentRecord.GetStrFixLen(m_block2.Trim(), 35, Constants.SPACE, false);
			}
			set
			{
				m_block2 = value;
			}
		}
		private string m_block3;
		/// <summary>
		/// Dritter Block des Informationenblocks
		/// </summary>
		public string Block3
		{
			get
			{
				return EZAGPaymentRecord.GetStrFixLen(m_block3.Trim(), 35, Constants.SPACE, false);
			}
			set
			{
				m_block3 = value;
			}
		}
		private string m_block4;
		/// <summary>
		/// Vierter Block des Informationenblocks
		/// </summary>
		public string Block4
		{
			get
			{
				return EZAGPaymentRecord.GetStrFixLen(m_block4.Trim(), 35, Constants.SPACE, false);
			}
			set
			{
				m_block4 = value;
			}
		}

		#region ToString
		public override string ToString()
		{
			return this.Block1 + this.Block2 + this.Block3 + this.Block4;
		}
		#endregion
		/// <summary>
		/// Constructor
		/// </summary>
		public InformationBlock()
		{
			m_block1 = string.Empty;
			m_block2 = string.Empty;
			m_block3 = string.Empty;
			m_block4 = string.Empty;
		}
	}
}
