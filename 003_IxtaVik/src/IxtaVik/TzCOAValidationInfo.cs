/*
 * These two validation-info subclasses finish the rows that TzValidationInfo.CreateReferenceRow
 * builds. The account variant derives an account type from the account code when no type is set.
 * It then marks the row as balance or nominal by that type and rejects any other type. It also
 * turns on commit, so the account ID is written back into the linked tree-view row. The
 * account-area variant copies the balance/nominal flag into the new row and then defers to the
 * base hook.
 */
using System;
namespace IxtaVik
{
	#region Информация о валидации Счета
	class TzCOAAccountValidationInfo: TzValidationInfo
	{
		/// <summary>
		/// Вызывается методом <see cref="TzValidationInfo.CreateReferenceRow"/>.
		/// Добавление остальных аттрибутов в строку счета.
		/// </summary>
		protected override bool OnCreateDataRow(TzDataRow dr)
		{
			string accountCode = this[TzAccountFrnFilter.code].ToString().Trim();
			// A type is derived only when none was given and a code exists, so an explicit type is
			// never overwritten.
			if(IsDefault(TzAccountFilter.accTypeFID) && !IsDefault(TzAccountFrnFilter.code))
			{
				// Codes are compared as strings, not numbers: "1500" gives type 1, while "250"
				// sorts after "2000" and before "3000", so it gives type 2.
				if(accountCode.CompareTo("2000")<0)
					this[TzAccountFilter.accTypeFID] = 1;
				else if(accountCode.CompareTo("3000")<0)
					this[TzAccountFilter.accTypeFID] = 2;
				else if(accountCode.CompareTo("4000")<0)
					this[TzAccountFilter.accTypeFID] = 3;
				else
					this[TzAccountFilter.accTypeFID] = 4;
			}
			switch((TzAccountTypeEnum)((int)this[TzAccountFilter.accTypeFID]))
			{
				case TzAccountTypeEnum.Assets:
				case TzAccountTypeEnum.Liabilities:
					dr[TzCOATreeViewFrnFilter.balanceOrNominal].Value = true;
					break;
				case TzAccountTypeEnum.Revenue:
				case TzAccountTypeEnum.Cost:
					dr[TzCOATreeViewFrnFilter.balanceOrNominal].Value = false;
					break;
				// Any other type returns false, which makes CreateReferenceRow return null and no
				// row is created.
				default:
					return false;
			}
			// Because base.OnCreateDataRow is not called here, no TzValidatorCreateItem is
			// recorded for account rows.
			dr[TzCOATreeViewFrnFilter.isMaster].Value = true;
			dr[TzCOATreeViewFilter.type].Value = 1;
			// An empty name falls back to the code, so the tree node always shows some text.
			if(dr[TzCOATreeViewFilter.name].StringTrimValue == string.Empty)
				dr[TzCOATreeViewFilter.name].Value = dr[TzCOATreeViewFilter.code].Value;
			return true;
		}
		/// <summary>
		/// Returning true lets CommitValidation reach OnCommitValidation below.
		/// </summary>
		protected override bool Commitable			{get {return true;}}
		/// <summary>
		/// Вызывается методом <see cref="TzValidationInfo.CommitValidation"/>.
		/// </summary>
		protected override void OnCommitValidation(TzDataRow linkedRow) 
		{		
			linkedRow[TzCOATreeViewFilter.accountFID].Value        = this[TzAccountFilter.accountID];
			base.OnCommitValidation(linkedRow);
		}
	}
	#endregion Информация о валидации Счета

	#region Информация о валидации Привязки Счета к области
	class TzCOAAccAreaValidationInfo: TzValidationInfo
	{
		/// <summary>
		/// Вызывается методом <see cref="TzValidationInfo.CreateReferenceRow"/>.
		/// Добавление остальных аттрибутов в строку счета.
		/// </summary>
		protected override bool OnCreateDataRow(TzDataRow dr)
		{
			// The base hook records a create item in the owning table and returns true, so this
			// row is always accepted.
			dr[TzAccountAreaFilter.balanceOrNominal].Value = this[TzCOATreeViewFrnFilter.balanceOrNominal];
			return base.OnCreateDataRow(dr);
		}
	}
	#endregion Информация о валидации Привязки Счета к области

}
