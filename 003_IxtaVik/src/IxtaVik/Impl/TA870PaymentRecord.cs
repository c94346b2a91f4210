/*
 * Payment record whose type is always TA_870 and which carries up to three free-text message lines
 * for the payment text.
 */
using System;

namespace IxtaVik.Impl
{
	public class TA870PaymentRecord : PaymentRecord
	{
		public override TRANSACTION_TYPE TransactionType
		{
			get
			{
				return TRANSACTION_TYPE.TA_870;
			}
		}

		private string messageLine1;
		public string MessageLine1
		{
			get
			{
				return this.messageLine1;
			}
			set
			{
				this.messageLine1 = value;
			}
		}

		private string messageLine2;
		public string MessageLine2
		{
			get
			{
				return this.messageLine2;
			}
			set
			{
				this.messageLine2 = value;
			}
		}

		private string messageLine3;
		public string MessageLine3
		{
			get
			{
				return this.messageLine3;
			}
			set
			{
				this.messageLine3 = value;
			}
		}

		public virtual bool IsMessageEmpty()
		{
			// Concatenation turns null lines into empty text, so lines that are all null, empty or
			// whitespace count as empty.
			return (this.messageLine1 + this.messageLine2+ MessageLine3).Trim().Length == 0;
		}
	}
}
