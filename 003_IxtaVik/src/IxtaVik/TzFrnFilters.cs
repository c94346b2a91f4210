namespace IxtaVik
{
    /// <summary>
    /// Foreign fields of the AccountArea table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.AccountArea, true)]
    public enum TzAccountAreaFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the CriteriaField table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.CriteriaField, true)]
    public enum TzCriteriaFieldFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the DBInfo table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.DBInfo, true)]
    public enum TzDBInfoFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the DataView table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.DataView, true)]
    public enum TzDataViewFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the DefaultText table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.DefaultText, true)]
    public enum TzDefaultTextFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the Depreciation table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.Depreciation, true)]
    public enum TzDepreciationFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the ESRDetail table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.ESRDetail, true)]
    public enum TzESRDetailFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the FRTree table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.FRTree, true)]
    public enum TzFRTreeFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the Interest table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.Interest, true)]
    public enum TzInterestFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the LocLanguage table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.LocLanguage, true)]
    public enum TzLocLanguageFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the LocTreeItem table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.LocTreeItem, true)]
    public enum TzLocTreeItemFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the LocType table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.LocType, true)]
    public enum TzLocTypeFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the MandaLink table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.MandaLink, true)]
    public enum TzMandaLinkFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the OrderField table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.OrderField, true)]
    public enum TzOrderFieldFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the Partner table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.Partner, true)]
    public enum TzPartnerFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the PaymentOrder table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.PaymentOrder, true)]
    public enum TzPaymentOrderFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the PersonRole table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.PersonRole, true)]
    public enum TzPersonRoleFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the ReminderFee table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.ReminderFee, true)]
    public enum TzReminderFeeFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the RepLanguage table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.RepLanguage, true)]
    public enum TzRepLanguageFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the ReportString table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.ReportString, true)]
    public enum TzReportStringFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the ReportType table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.ReportType, true)]
    public enum TzReportTypeFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the SelectField table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.SelectField, true)]
    public enum TzSelectFieldFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the StandingOrder table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.StandingOrder, true)]
    public enum TzStandingOrderFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the Template table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.Template, true)]
    public enum TzTemplateFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the TemplateSettings table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.TemplateSettings, true)]
    public enum TzTemplateSettingsFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the VATGroupDetail table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.VATGroupDetail, true)]
    public enum TzVATGroupDetailFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the VATPeriod table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.VATPeriod, true)]
    public enum TzVATPeriodFrnFilter
    {
    }

    /// <summary>
    /// Foreign fields of the ZipCode table (none beyond its own filter).
    /// </summary>
    [TzSetupTable(TzTable.ZipCode, true)]
    public enum TzZipCodeFrnFilter
    {
    }
}
