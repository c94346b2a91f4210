using System;
using System.Windows.Forms;
using System.Data;

namespace IxtaVik
{
  /// <summary>
  /// Атрибут, указывающий, что данные в поле класса зависят от других полей данного класса.
  /// </summary>
  public class TzCoincedenceFieldAttribute :Attribute
  {
    /// <summary>
    /// Marker attribute with no logic of its own.
    /// </summary>
    public TzCoincedenceFieldAttribute() : base() { }
  }

  /// <summary>
  /// Атрибут, указывающий, что данные в поле класса зависят от полей в других классах.
  /// </summary>
  public class TzCoincedenceClassAttribute :Attribute
  {
    /// <summary>
    /// Base for per-table checks. Subclasses adjust the coincidence filter, or the query order
    /// through ProcessingDBManager, before the shared check runs.
    /// </summary>
    public TzCoincedenceClassAttribute() : base() { }

    /// <summary>
    /// Проверяет соответствие данных в связанных таблицах. При наличии расхождений в таблицу подставляются значения в строку со значением "correct", а изменения вносятся в основную таблицу.
    /// </summary>
    /// <param name="dbm">TzDBManager, используемый классом, для работы с данными.</param>
    /// <param name="row">TzDataRow, по которому происходит проверка данных.</param>
    /// <param name="dt">Таблица, соответствия данных в которой, проверяются.</param>
    /// <returns>Возвращает TzCommandError.OK, если проверка успешна.</returns>
    public virtual TzCommandError CheckCoincedence(TzDBManager dbm, TzDataRow row, ref DataTable dt)
    {
      // The starting filter comes from the row's table info. Overrides then change it for this one
      // row.
      TzFilter coincedenceFilter = new TzFilter(row.TableInfo.FilterCoincedence);
      return OnCheckCoincedence(dbm, row, ref dt, coincedenceFilter);
    }

    /// <summary>
    /// Проверяет соответствие данных в связанных таблицах. При наличии расхождений в таблицу подставляются значения в строку со значением "correct", а изменения вносятся в основную таблицу.
    /// </summary>
    /// <param name="dbm">TzDBManager, используемый классом, для работы с данными.</param>
    /// <param name="row">TzDataRow, по которому происходит проверка данных.</param>
    /// <param name="dt">Таблица, соответствия данных в которой, проверяются.</param>
    protected virtual TzCommandError OnCheckCoincedence(TzDBManager dbm, TzDataRow row, ref DataTable dt, TzFilter coincedenceFilter)
    {
      TzCommandError err = TzCommandError.OK;
      // DataRow and SelFlt are set before ProcessingDBManager, so anything an override adds, such
      // as a sort order, is part of the query dbCheckCoincidence runs.
      dbm.DataRow = row;
      dbm.SelFlt = dbm.SelFlt.All;
      ProcessingDBManager(dbm);
      err = dbm.dbCheckCoincidence(ref dt, coincedenceFilter);
      if (err != TzCommandError.OK)
        return err;

      return err;
    }

    /// <summary>
    /// Выполняет необходимую операцию модификации TzDBManager-а после успешного запроса данных.
    /// </summary>
    /// <param name="dbm">TzDBManager, для которого необходимо выполнить обработку.</param>
    protected virtual void ProcessingDBManager(TzDBManager dbm)
    {
    }
  }


  #region TzChildCoincedenceClasses

  /// <summary>
  /// Атрибут, указывающий, что данные в поле класса зависят от полей в TzCOA_Table.
  /// При проверке соответствия данных в поле Name, а только в поле ID.
  /// </summary>
  public class TzCOACoincedenceClassAttribute : TzCoincedenceClassAttribute
  {
    protected override TzCommandError OnCheckCoincedence(TzDBManager dbm, TzDataRow row, ref DataTable dt, TzFilter coincedenceFilter)
    {
      // Only master accounts change the filter by name. Other rows keep the table's filter.
      if (row[TzCOAFilter.isMaster].BooleanValue)
        coincedenceFilter ^= TzCOAFilter.name;

      return base.OnCheckCoincedence(dbm, row, ref dt, coincedenceFilter);
    }
  }

  /// <summary>
  /// Атрибут, указывающий, что данные в поле класса зависят от полей в COATreeView.
  /// При проверке соответсвтия данных в поле name, а только в поле accID.
  /// </summary>
  public class TzCoaTreeViewCoincedenceClassAttribute : TzCoincedenceClassAttribute
  {
    protected override TzCommandError OnCheckCoincedence(TzDBManager dbm, TzDataRow row, ref DataTable dt, TzFilter coincedenceFilter)
    {
      // Result and Comment items keep the name field as it is. Every other type changes it.
      // Account items also change accAreaFID.
      TzTreeItemType curType = (TzTreeItemType)row[TzCOATreeViewFilter.type].IntValue;
      if (curType != TzTreeItemType.Result && curType != TzTreeItemType.Comment)
        coincedenceFilter ^= TzCOATreeViewFilter.name; 
      if (curType == TzTreeItemType.Account)
        coincedenceFilter ^= TzCOATreeViewFilter.accAreaFID;

      return base.OnCheckCoincedence(dbm, row, ref dt, coincedenceFilter);
    }
  }

  /// <summary>
  /// Атрибут, указывающий, что данные в поле класса зависят от полей в TzAccountArea_Table.
  /// При проверке данных идет проверка соответствия имени статьи или ID контейнера, в зависимости от типа статьи.
  /// </summary>
  public class TzAccountAreaCoincedenceClassAttribute : TzCoincedenceClassAttribute
  {
    protected override TzCommandError OnCheckCoincedence(TzDBManager dbm, TzDataRow row, ref DataTable dt, TzFilter coincedenceFilter)
    {
      // A null or empty name changes the filter by name. Otherwise balanceOrNominal is changed
      // instead.
      if (String.IsNullOrEmpty(row[TzAccountAreaFilter.name].StringValue))
        coincedenceFilter ^= TzAccountAreaFilter.name;
      else
        coincedenceFilter ^= TzAccountAreaFilter.balanceOrNominal;

      return base.OnCheckCoincedence(dbm, row, ref dt, coincedenceFilter);
    }
  }

  /// <summary>
  /// Атрибут, указывающий, что данные в поле класса зависят от полей в TzParty_Table.
  /// При проверке данных идет проверка соответствия номера контрагента или произвольного номера контрагента.
  /// Производится подстановка в произвольный номер по модели "номер организации..."
  /// </summary>
  public class TzPartyCoincedenceClassAttribute : TzCoincedenceClassAttribute
  {
    protected override TzCommandError OnCheckCoincedence(TzDBManager dbm, TzDataRow row, ref DataTable dt, TzFilter coincedenceFilter)
    {
      // A positive party number takes precedence over the free number. If the number is not
      // positive and the free number is blank after trimming, the filter is left unchanged.
      if (row[TzPartyFilter.partyNum].IntValue > 0)
        coincedenceFilter ^= TzPartyFilter.freePartyNum;
      else if (row[TzPartyFilter.freePartyNum].StringTrimValue.Length > 0)
        coincedenceFilter ^= TzPartyFilter.partyNum;

      return base.OnCheckCoincedence(dbm, row, ref dt, coincedenceFilter);
    }
  }

  /// <summary>
  /// When several rows match, the most recently modified debtor comes first.
  /// </summary>
  public class TzDebtorCoincedenceClassAttribute : TzCoincedenceClassAttribute
  {
    protected override void ProcessingDBManager(TzDBManager dbm)
    {
      base.ProcessingDBManager(dbm);
      dbm.Order.Add(TzDebtorFilter.modifyDate, SortOrder.Descending);
    }
  }

  /// <summary>
  /// When several rows match, the most recently modified creditor comes first.
  /// </summary>
  public class TzCreditorCoincedenceClassAttribute : TzCoincedenceClassAttribute
  {
    protected override void ProcessingDBManager(TzDBManager dbm)
    {
      base.ProcessingDBManager(dbm);
      dbm.Order.Add(TzCreditorFilter.modifyDate, SortOrder.Descending);
    }
  }

  /// <summary>
  /// When several rows match, the highest personID comes first.
  /// </summary>
  public class TzPersonCoincedenceClassAttribute : TzCoincedenceClassAttribute
  {
    protected override void ProcessingDBManager(TzDBManager dbm)
    {
      base.ProcessingDBManager(dbm);
      dbm.Order.Add(TzPersonFilter.personID, SortOrder.Descending);
    }
  }

  /// <summary>
  /// Атрибут, указывающий, что данные в поле класса зависят от полей в TzPayMethod_Table.
  /// При проверке данных идет проверка соответствия кода счета или кода НБ. В зависимости метода оплаты, присутствуют или отсутствуют поля, критические для проверки.
  /// В случае расхождений, недостающие данные подставляются по основным значениям, например: код счета по коду НБ или код НБ по коду BIC-a...
  /// </summary>
  public class TzPayMethodCoincedenceClassAttribute : TzCoincedenceClassAttribute
  {
    protected override TzCommandError OnCheckCoincedence(TzDBManager dbm, TzDataRow row, ref DataTable dt, TzFilter coincedenceFilter)
    {
      // A bankFID of -1 also changes bankAccountFID. If bankAccountFID is -1 as well, it is
      // changed a second time by the next check.
      if (row[TzPayMethodFilter.bankFID].IntValue == -1)
        coincedenceFilter = coincedenceFilter ^ TzPayMethodFilter.bankFID ^ TzPayMethodFilter.bankAccountFID;

      if (row[TzPayMethodFilter.bankAccountFID].IntValue == -1)
        coincedenceFilter ^= TzPayMethodFilter.bankAccountFID;

      // A non-blank payslip code replaces everything built above with exactly partyFID, personRole
      // and payslipCode, so the bank adjustments are discarded.
      if (!String.IsNullOrEmpty(row[TzPayMethodFilter.payslipCode].StringTrimValue))
        coincedenceFilter = TzFilter.EmptyFilter | TzPayMethodFilter.partyFID | TzPayMethodFilter.personRole | TzPayMethodFilter.payslipCode;

      return base.OnCheckCoincedence(dbm, row, ref dt, coincedenceFilter);
    }
  }

  public class TzInvoiceCoincedenceClassAttribute : TzCoincedenceClassAttribute
  {
    protected override TzCommandError OnCheckCoincedence(TzDBManager dbm, TzDataRow row, ref DataTable dt, TzFilter coincedenceFilter)
    {
      // A positive invoice number takes precedence over the free number. If neither is set, the
      // filter is left unchanged.
      if (row[TzInvoiceFilter.invoiceNum].IntValue > 0)
        coincedenceFilter ^= TzInvoiceFilter.freeInvoiceNum;
      else if (row[TzInvoiceFilter.freeInvoiceNum].StringTrimValue.Length > 0)
        coincedenceFilter ^= TzInvoiceFilter.invoiceNum;

      return base.OnCheckCoincedence(dbm, row, ref dt, coincedenceFilter);
    }
  }

  #endregion
}
