/*
 * Keeps a base-currency amount, a foreign-currency amount, an exchange rate and a unit, held in
 * four caller-supplied text boxes, consistent as the user edits any of them. Setup must run first
 * to hand over the boxes, then Bind attaches TextChanged and Leave handlers; each handler picks
 * the value to recompute through TzFormat from the fields' ReadOnly state and the exchange-lock
 * check box. Three TzEventLocker instances mark which fields a handler is writing, so handlers
 * reached during those writes skip their work. Every write through the Amount, FCAmount or
 * ExchangeRate properties raises AmountChanged with all three current values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	public class CurrencyCalculator : Component
	{
		#region designer
		private AmountChangedEventHandler amountChangedHandler;
		public event AmountChangedEventHandler AmountChanged {
			add { amountChangedHandler += value; } remove { amountChangedHandler -= value; }
		}
		#endregion

		#region fields
		/// <summary>
		/// When true, a rate edit goes through ReCalculate even if an amount field is read-only.
		/// </summary>
		private bool toChangeFCAmountAlways;
		public bool ToChangeFCAmountAlways
		{
			get
			{
				return toChangeFCAmountAlways;
			}
			set
			{
				toChangeFCAmountAlways = value;
			}
		}
		
		private TzTextBox m_AmountField;
		private TzTextBox m_FCAmountField;		
		private TzTextBox m_ExchangeRateField;		
		private TzTextBox m_UnitField;		
		private CheckBox m_ExchangeLockField;

		private decimal Amount
		{
			get
			{
				return m_AmountField.DecimalValue;
			}
			set
			{
				m_AmountField.DecimalValue = value;
				Invoke_AmountChanged();
			}
		}
		private decimal FCAmount
		{
			get
			{
				return m_FCAmountField.DecimalValue;
			}
			set
			{
				m_FCAmountField.DecimalValue = value;
				Invoke_AmountChanged();
			}
		} 
		private decimal ExchangeRate
		{
			get
			{
				return m_ExchangeRateField.DecimalValue;
			}
			set
			{
				m_ExchangeRateField.DecimalValue = value;
				Invoke_AmountChanged();
			}
		} 
		private decimal Unit
		{
			get
			{
				return m_UnitField.DecimalValue;
			}
		} 
		private bool ExchangeLock
		{
			get
			{
				return m_ExchangeLockField.Checked;
			}
			set
			{
				m_ExchangeLockField.Checked = value;
			}
		}
		#endregion

		#region construction / initialization
		public CurrencyCalculator(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public CurrencyCalculator()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Held while the rate, or values derived from it, are being written; the rate TextChanged
		/// handler skips while it is locked, and ReCalculate uses it to tell a rate or unit edit
		/// from an amount edit.
		/// </summary>
		private TzEventLocker m_LockExchangeRate = new TzEventLocker();
		
		public void Setup(TzTextBox unit, TzTextBox amount, TzTextBox fcAmount, TzTextBox exchangeRate, CheckBox exchangeRateLock, bool isKCSwissRounded)
		{
			this.isKCSwissRounded = isKCSwissRounded;

			m_UnitField = unit;
			m_AmountField = amount;
			m_FCAmountField = fcAmount;
			m_ExchangeRateField = exchangeRate;
			m_ExchangeLockField = exchangeRateLock;			
		}

		/// <summary>
		/// Locking one amount lock marks the other amount as the one being edited, so ReCalculate
		/// recomputes the locked side and that side's TextChanged handler skips.
		/// </summary>
		private TzEventLocker m_LockAmount = new TzEventLocker();
		private TzEventLocker m_LockAmountFC = new TzEventLocker();

		/// <summary>
		/// True when the base amount was edited last; on a rate or unit change ReCalculate then
		/// derives the foreign amount from it, otherwise the base amount from the foreign one.
		/// </summary>
		private bool m_LastAmount = true;
		public void Set()
		{
			m_LastAmount = false;
		}
		public void Reset()
		{
			m_LastAmount = true;
		}

		private TzEventLocker m_BindLocker = new TzEventLocker();
		/// <summary>
		/// Handlers are attached only if the bind locker reads unlocked before it is locked, and
		/// Unbind detaches them only if it reads unlocked after unlocking; removal with new
		/// delegates works because delegates compare equal on target and method.
		/// </summary>
		public void Bind()
		{
			if (m_BindLocker.Unlocked)
			{
				m_LastAmount = true;
				m_UnitField.TextChanged += new EventHandler(m_UnitField_TextChanged);
				m_UnitField.Leave += new EventHandler(m_UnitField_Leave);
				m_AmountField.TextChanged += new EventHandler(m_AmountField_TextChanged);
				m_AmountField.Leave += new EventHandler(m_AmountField_Leave);
				m_FCAmountField.TextChanged += new EventHandler(m_FCAmountField_TextChanged);
				m_FCAmountField.Leave += new EventHandler(m_FCAmountField_Leave);
				m_ExchangeRateField.TextChanged += new EventHandler(m_ExchangeRateField_TextChanged);
				m_ExchangeRateField.Leave += new EventHandler(m_ExchangeRateField_Leave);
			}
			m_BindLocker.Lock();
		}
		public void Unbind()
		{
			m_BindLocker.Unlock();
			if (m_BindLocker.Unlocked)
			{
				m_UnitField.TextChanged -= new EventHandler(m_UnitField_TextChanged);
				m_UnitField.Leave -= new EventHandler(m_UnitField_Leave);
				m_AmountField.TextChanged -= new EventHandler(m_AmountField_TextChanged);
				m_AmountField.Leave -= new EventHandler(m_AmountField_Leave);
				m_FCAmountField.TextChanged -= new EventHandler(m_FCAmountField_TextChanged);
				m_FCAmountField.Leave -= new EventHandler(m_FCAmountField_Leave);
				m_ExchangeRateField.TextChanged -= new EventHandler(m_ExchangeRateField_TextChanged);
				m_ExchangeRateField.Leave -= new EventHandler(m_ExchangeRateField_Leave);
			}
		}
		#endregion

		private void ReCalculate()
		{
			// Rate or unit edit: the caller already holds the rate lock; with a zero rate nothing
			// is recalculated here.
			if (m_LockExchangeRate.Locked && ExchangeRate != 0m)
			{
				if (m_LastAmount) ReCalculateFCAmount();
				else ReCalculateAmount();
			}
			else if (m_LockExchangeRate.Unlocked)
			{
				// Amount edit or Leave: hold the rate lock so writing a derived rate does not
				// re-enter the rate handler; it is released at the end of this branch.
				m_LockExchangeRate.Locked = true;
				if (ExchangeLock && ExchangeRate != 0m)
				{		
					if (m_LockAmount.Locked && m_LockAmountFC.Unlocked)
					{
						ReCalculateAmount();
					}
					else if (m_LockAmount.Unlocked && m_LockAmountFC.Locked)
					{
						ReCalculateFCAmount();
					}
				}
				else if (!ExchangeLock && ExchangeRate != 0m)
				{
					if (m_LockAmount.Locked && m_LockAmountFC.Unlocked)
					{
						// Foreign amount edited: while both amounts are nonzero and the flag is
						// clear, the rate is derived from them; otherwise the flag is set and the
						// base amount is recomputed from the rate on every further keystroke until
						// an amount field's Leave clears it.
						if (Amount != 0 && !m_FlagAmount)
						{
							if (FCAmount != 0)
								//null-condition by inputting of base currency
								ReCalculateRate();
							else
							{
								m_FlagAmount = true;
								ReCalculateAmount();
							}
						}
						else
						{
							m_FlagAmount = true;
							ReCalculateAmount();
						}
					}
					else if (m_LockAmount.Unlocked && m_LockAmountFC.Locked)
					{
						// Mirror of the branch above for a base-amount edit, using m_FlagAmountFC
						// and recomputing the foreign amount once the flag is set.
						if (Amount != 0 && !m_FlagAmountFC)
						{
							if (FCAmount != 0)
								//null-condition by inputting of base currency
								ReCalculateRate();
							else
							{
								m_FlagAmountFC = true;
								ReCalculateFCAmount();
							}
						}
						else
						{
							m_FlagAmountFC = true;
							ReCalculateFCAmount();
						}
					}
				}
				else if (ExchangeRate == 0)
				{
					//null-condition by inputting of base currency
					if (FCAmount != 0)
						ReCalculateRate();
					else
						ExchangeRate = 1;
				}
				m_LockExchangeRate.Locked = false;
			}		
		}
		
		private bool isKCSwissRounded;

		/// <summary>
		/// Derives the base amount from the foreign amount, rate and unit, with Swiss rounding when
		/// Setup requested it; the setter then raises AmountChanged.
		/// </summary>
		private void ReCalculateAmount()
		{
			decimal roundDiffRate = 0m;
			Amount = IxtaVik.TzFormat.CalcAmount(FCAmount, ExchangeRate, Unit, 
				isKCSwissRounded, ref roundDiffRate);
		}
		
		private void ReCalculateFCAmount()
		{
			decimal roundDiffRate = 0m;
			FCAmount = IxtaVik.TzFormat.CalcFCAmount(Amount, ExchangeRate, Unit, ref roundDiffRate);
		}
		
		private void ReCalculateRate()
		{
			decimal roundDiffRate = 0m;
			ExchangeRate = IxtaVik.TzFormat.CalcRate(Amount, FCAmount, Unit, ref roundDiffRate);
		}

		private void Invoke_AmountChanged()
		{
			if (amountChangedHandler!=null) amountChangedHandler(Amount, FCAmount, ExchangeRate);
		}
		
		private void m_UnitField_TextChanged(object sender, EventArgs e)
		{
			// Holding all three locks sends ReCalculate into its first branch, recomputing the
			// amount not edited last with the new unit, and keeps the amount and rate handlers
			// from reacting to that write.
			m_LockExchangeRate.Locked = true;
			m_LockAmount.Locked = true;
			m_LockAmountFC.Locked = true;
			
			ReCalculate();

			m_LockExchangeRate.Locked = false;
			m_LockAmount.Locked = false;
			m_LockAmountFC.Locked = false;
		}
		
		/// <summary>
		/// With no locks held, ReCalculate reaches neither amount case and only fills in a zero
		/// rate, from the amounts or as 1.
		/// </summary>
		private void m_UnitField_Leave(object sender, EventArgs e)
		{
			ReCalculate();
		}		

		private void m_AmountField_TextChanged(object sender, EventArgs e)
		{
			if (m_LockAmount.Unlocked)
			{
				m_LastAmount = true;
				m_LockAmountFC.Locked = true;
				
				// The value that follows depends on which fields are editable; if neither the
				// foreign amount nor the rate is, the base amount itself is recomputed from them.
				if (!m_FCAmountField.ReadOnly && !m_ExchangeRateField.ReadOnly)
				{
					ReCalculate();
				}
				else if (!m_FCAmountField.ReadOnly)
					ReCalculateFCAmount();
				else if (!m_ExchangeRateField.ReadOnly)
					ReCalculateRate();
				else
					ReCalculateAmount();

				m_LockAmountFC.Locked = false;
			}
		}
		private void m_FCAmountField_TextChanged(object sender, EventArgs e)
		{
			if (m_LockAmountFC.Unlocked)
			{
				m_LastAmount = false;
				m_LockAmount.Locked = true;
				// A zero foreign amount only notifies listeners and recalculates nothing.
				if (FCAmount == 0m)
				{
					Invoke_AmountChanged();
				}
				else if (!m_AmountField.ReadOnly && !m_ExchangeRateField.ReadOnly)
				{
					ReCalculate();
				}
				else if (!m_AmountField.ReadOnly)
					ReCalculateAmount();
				else if (!m_ExchangeRateField.ReadOnly)
					ReCalculateRate();
				else
					ReCalculateFCAmount();
				m_LockAmount.Locked = false;
			}			
		}
		private void m_ExchangeRateField_TextChanged(object sender, EventArgs e)
		{
			if (m_LockExchangeRate.Unlocked && m_ExchangeRateField.DecimalValue != 0)
			{
				m_LockExchangeRate.Locked = true;
				m_LockAmount.Locked = true;
				m_LockAmountFC.Locked = true;
				
				// && binds before ||, so ToChangeFCAmountAlways alone is enough to reach
				// ReCalculate.
				if (!m_AmountField.ReadOnly && !m_FCAmountField.ReadOnly || ToChangeFCAmountAlways)
				{
					ReCalculate();
				}
				else if (!m_AmountField.ReadOnly)
					ReCalculateAmount();
				else if (!m_FCAmountField.ReadOnly)
					ReCalculateFCAmount();
				else
					ReCalculateRate();

				m_LockExchangeRate.Locked = false;
				m_LockAmount.Locked = false;
				m_LockAmountFC.Locked = false;
			}
		}
		private void m_ExchangeRateField_Leave(object sender, EventArgs e)
		{
			// A cleared or zero rate becomes 1 when the field loses focus.
			if (m_ExchangeRateField.DecimalValue == 0) m_ExchangeRateField.DecimalValue = 1;

			m_LockAmount.Locked = true;
			m_LockAmountFC.Locked = true;

			if (!m_AmountField.ReadOnly && !m_FCAmountField.ReadOnly)
				ReCalculate();
			else if (!m_AmountField.ReadOnly)
				ReCalculateAmount();
			else if (!m_FCAmountField.ReadOnly)
				ReCalculateFCAmount();
			else
				ReCalculateRate();

			m_LockAmount.Locked = false;
			m_LockAmountFC.Locked = false;
		}

		/// <summary>
		/// Set once an amount edit switches to recomputing the other amount instead of the rate;
		/// both are cleared when either amount field loses focus.
		/// </summary>
		private bool m_FlagAmount;
		private bool m_FlagAmountFC;

		private void m_AmountField_Leave(object sender, EventArgs e)
		{
			m_FlagAmount = false;
			m_FlagAmountFC = false;
		}

		private void m_FCAmountField_Leave(object sender, EventArgs e)
		{
			m_FlagAmount = false;
			m_FlagAmountFC = false;
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
