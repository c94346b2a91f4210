/*
 * Declares enumerations and delegate types only, with no executable logic. Their behaviour comes
 * from the attributes on each member and from whatever code reads those attributes. Most table
 * enums come in pairs: a plain filter lists a table's own columns through TzField, and a "Frn"
 * filter, whose TzSetupTable carries true, lists values reached through joins via TzReference.
 * DataView enums pick filter members with TzItem and add select, criteria and order tags.
 * Attribute arguments refer to members of other enums, so renaming or removing a member used by
 * TzJoin, TzReference or TzItem stops the dependent enums from compiling.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Resources;


namespace IxtaVik
{
	/// <summary>
	/// Values are positional from NONE=0. UserAccount is 1, Country 2, Currency 3, and so on up to
	/// OtherReports at 43. Inserting or reordering a member renumbers every member after it.
	/// Members are grouped by attribute family, and most families pass the member's own value back
	/// into their attribute.
	/// </summary>
	public enum TzLicenseItemType: int {
		[TzNONELicenseItem]NONE=0,
		[TzUserAccountLicenseItem]UserAccount,
		/// <summary>
		/// The TzMDLicenseItem family runs from Country through MDReports, except Currency, which
		/// uses its own attribute class with no arguments.
		/// </summary>
		[TzMDLicenseItem(TzLicenseItemType.Country)]Country,		// country
		[TzCurrencyLicenseItem]Currency,				// currency

		[TzMDLicenseItem(TzLicenseItemType.Language)]Language,		// language
		[TzMDLicenseItem(TzLicenseItemType.Bank)]Bank,		// bank
		[TzMDLicenseItem(TzLicenseItemType.BankAccount)]BankAccount,	// bankAccount

		[TzMDLicenseItem(TzLicenseItemType.Depreciation)]Depreciation,	// depreciation
		[TzMDLicenseItem(TzLicenseItemType.InterestRate)]InterestRate,	// interestRate
		
		[TzMDLicenseItem(TzLicenseItemType.NumberRange)]NumberRange,	// numberRange
		[TzMDLicenseItem(TzLicenseItemType.Partner)]Partner,		// partner
		[TzMDLicenseItem(TzLicenseItemType.PaymentType)]PaymentType,	// paymentType

		[TzMDLicenseItem(TzLicenseItemType.PaymentTerm)]PaymentTerm,	// paymentTerm
		[TzMDLicenseItem(TzLicenseItemType.ReminderLevel)]ReminderLevel,	// reminderLevel
		[TzMDLicenseItem(TzLicenseItemType.VATCode)]VATCode,		// vatCode 
		[TzMDLicenseItem(TzLicenseItemType.ZipCode)]ZipCode,		// zipCode
		[TzMDLicenseItem(TzLicenseItemType.MDReports)]MDReports,		// mdReports
		
		/// <summary>
		/// Client and FiscalYear use argument-less attribute classes, while ClientReports uses
		/// TzClientModeLicenseItem with its own value, so each needs its own attribute type.
		/// </summary>
		[TzClientLicenseItem]Client,					// client
		[TzFiscalYearLicenseItem]FiscalYear,				// fiscalYear
		[TzClientModeLicenseItem(TzLicenseItemType.ClientReports)] ClientReports,      //clientreports
		
		[TzCOALicenseItem(TzLicenseItemType.ChartOfAccounts)]ChartOfAccounts,	// chartOfAccounts
		/// <summary>
		/// CostCenter is one of two members whose attribute takes a string before the item type.
		/// The other is SalesPaymentRun. The string is passed as it stands.
		/// </summary>
		[TzCOALicenseItem("1020",TzLicenseItemType.CostCenter)]CostCenter,		// costCenter
		[TzCOALicenseItem(TzLicenseItemType.COAReports)] COAReports,      // coaReports
		/// <summary>
		/// PartyAddress is tagged with TzPartyLicenseItem, whereas the three members after it use
		/// TzPartyAddressLicenseItem.
		/// </summary>
		[TzPartyLicenseItem]PartyAddress,    // partyAddress
		
		[TzPartyAddressLicenseItem(TzLicenseItemType.Import)]Import,		// import
		[TzPartyAddressLicenseItem(TzLicenseItemType.Export)]Export,		// export
		[TzPartyAddressLicenseItem(TzLicenseItemType.PartyAddressReports)] PartyAddressReports,      // partyAddressReports
		
		[TzTransactionLicenseItem]GeneralTransaction,	// generalTransaction

		/// <summary>
		/// The attribute class name is spelled TzGenerealLedgerLicenseItem. It has to match that
		/// declaration exactly to compile.
		/// </summary>
		[TzGenerealLedgerLicenseItem(TzLicenseItemType.MoneyTransaction)]MoneyTransaction,	// moneyTransaction
		[TzGenerealLedgerLicenseItem(TzLicenseItemType.GLReports)] GLReports, // generalLedgerReports
		
		[TzRecurrentTransactionLicenseItem]RecurrentTransaction,	// recurrentTransaction
		
		[TzReceivablesLicenseItem(TzLicenseItemType.SalesInvoice)]SalesInvoice,		// salesInvoices 
		[TzReceivablesLicenseItem(TzLicenseItemType.SalesManualPayment)]SalesManualPayment,	// salesManualPayment
		/// <summary>
		/// The string argument here is positioned the same way as on CostCenter: first, ahead of
		/// the item type.
		/// </summary>
		[TzReceivablesLicenseItem("3010",TzLicenseItemType.SalesPaymentRun)]SalesPaymentRun,	// salesPaymentRun
		[TzReceivablesLicenseItem(TzLicenseItemType.ESR)]ESR,		// salesESR
		[TzReceivablesLicenseItem(TzLicenseItemType.ReminderRun)]ReminderRun,	// salesReminderRun
		[TzReceivablesLicenseItem(TzLicenseItemType.ReceivablesReports)] ReceivablesReports, // salesReceivablesReports
		
		[TzPayablesLicenseItem(TzLicenseItemType.PurchaseInvoice)]PurchaseInvoice,	// purchaseInvoice
		[TzPayablesLicenseItem(TzLicenseItemType.PurchaseManualPayment)]PurchaseManualPayment, // purchaseManualPayment
		[TzPayablesLicenseItem(TzLicenseItemType.PurchasePaymentRun)]PurchasePaymentRun,	// purchasePaymentRun
		[TzPayablesLicenseItem(TzLicenseItemType.PayablesReports)] PayablesReports, // payablesReports
		
		[TzBudgetingLicenseItem(TzLicenseItemType.Budgeting)]Budgeting,		// budgeting
		[TzBudgetingLicenseItem(TzLicenseItemType.BudgetingReports)]BudgetingReports,		// budgetingReports
		/// <summary>
		/// OtherReports is the last member at value 43. A member appended after it takes 44 without
		/// shifting any existing value.
		/// </summary>
		[TzReportingSystemLicenseItem(TzLicenseItemType.OtherReports)]OtherReports,		// reportingSystem
	}
	
	/// <summary>
	/// OK is 0 and the rest count up to LicenseUULSameInstallKey at 12. Each member maps to one
	/// TzCommandError constant through its attribute.
	/// </summary>
	public enum TzLicenseProtectResult {
		[TzCommandError(TzCommandError.OK)]
		OK=0,
		/// <summary>
		/// NotLicensed is the only member whose TzCommandError attribute takes a second argument,
		/// set to true.
		/// </summary>
		[TzCommandError(TzCommandError.LICENSE_NO_LICENSE, true)]
		NotLicensed,
		[TzCommandError(TzCommandError.LICENSE_WRONG_INSTALLATION_CODE)]
		WrongInstallationCode,
		[TzCommandError(TzCommandError.LICENSE_WRONG_INSTALLATION_NODE)]
		WrongInstallationNode,
		[TzCommandError(TzCommandError.LICENSE_WRONG_PRODUCT_NODE)]
		WrongProductGroupNode,
		[TzCommandError(TzCommandError.LICENSE_EMERGENCY_DATE_EXPIERED)]
		EmergencyDateExpiered,
		[TzCommandError(TzCommandError.LICENSE_GLOBAL_RESTRICTION_COUNT_CHECK)]
		RestrictionAmount,
		/// <summary>
		/// The constant paired with MobilityLicense is LICENSE_CANT_START_NETWORK_SERVER, so the
		/// member name and the error constant differ.
		/// </summary>
		[TzCommandError(TzCommandError.LICENSE_CANT_START_NETWORK_SERVER)]
		MobilityLicense,
		[TzCommandError(TzCommandError.LICENSE_MOBILE_SYNC_DATE_EXPIERED)]
		MobilitySyncDateExpiered,
		[TzCommandError(TzCommandError.LICENSE_MOBILE_USER_RESTRICTION_COUNT)]
		MobilityUserRestrictionCount,
		[TzCommandError(TzCommandError.LICENSE_ALREADY_USED_BY_ANOTHER_UUL)]
		LicenseAlreadyUsedByAnotherUUL,
		[TzCommandError(TzCommandError.LICENSE_UUL_EMPTY)]
		LicenseUULEmpty,
		[TzCommandError(TzCommandError.LICENSE_UUL_SAME_INSTALL_KEY)]
		LicenseUULSameInstallKey,
	}
	
	public enum TzLicenseRole {
		Normal,
		Mobility
	}
		
	/// <summary>
	/// Value 2 is skipped. Casting 2 to this type gives an unnamed value, and Enum.IsDefined
	/// returns false for it.
	/// </summary>
	public enum TzLicenseStatus {
		Demo = 0,
		Normal = 1,
		Emergency = 3
	}

	/// <summary>
	/// Numbering starts at 1, so default(TzLiquidityGroup), which is 0, matches no member. Each
	/// member pairs a localization key with a default English text.
	/// </summary>
	public enum TzLiquidityGroup {
		[TzLocalization(532900, "Liquid Assets")] LiquidAssets = 1,
		[TzLocalization(532901, "Receivables")] Receivables = 2,
		[TzLocalization(532902, "Stock")] Stock = 3,
		[TzLocalization(532903, "Credit Capital")] CreditCapital = 4
	}

	/// <summary>
	/// Plain filter for the liquidity group type table. The name column also carries
	/// TzCoincedenceField.
	/// </summary>
	[TzSetupTable(TzTable.LiquidityGroupType)] 
	public enum TzLiquidityGroupTypeFilter {
		[TzField("liquidityGroupTypeID", TzFieldType.Integer1m)]liquidityGroupTypeID,
		[TzField("name", TzFieldType.String, 1, 32), TzCoincedenceField]name,          			//Liquiditätsgruppe
	};

	/// <summary>
	/// The true flag marks this as the Frn counterpart of the same table. Its single field is tied
	/// to a TzCriteriaFilter entry rather than a join.
	/// </summary>
	[TzSetupTable(TzTable.LiquidityGroupType, true)] 
	public enum TzLiquidityGroupTypeFrnFilter {
		[TzField("locName", TzFieldType.String, TzCriteriaFilter.liquidityGroupTypeName)]locName,	//Liquiditätsgruppe (localized!)
	};

	/// <summary>
	/// The group row points at a tree item and a type through its two joined columns. startNum,
	/// stopNum and currNum are plain integer columns.
	/// </summary>
	[TzSetupTable(TzTable.LocGroup, false)]
	public enum TzLocGroupFilter{
		[TzField("groupID", TzFieldType.Integer1m)]
		groupID,
		/// <summary>
		/// This join is the link that every TzReference in TzLocGroupFrnFilter follows to reach the
		/// tree item's name, parent and previous values.
		/// </summary>
		[TzJoin(TzLocTreeItemFilter.treeItemID)]
		[TzField("treeItemFID", TzFieldType.Integer1m)]
		treeItemFID,
		[TzJoin(TzLocTypeFilter.typeID)]
		[TzField("typeFID", TzFieldType.Integer1m)]
		typeFID,
		[TzField("startNum", TzFieldType.Integer0)]
		startNum,
		[TzField("stopNum", TzFieldType.Integer0)]
		stopNum,
		[TzField("currNum", TzFieldType.Integer0)]
		currNum
	}

	/// <summary>
	/// Each reference names the output field, the local column to go through, and the target
	/// column. For example, name is read from TzLocTreeItemFilter.name via
	/// TzLocGroupFilter.treeItemFID, which joins TzLocTreeItemFilter.treeItemID.
	/// </summary>
	[TzSetupTable(TzTable.LocGroup, true)]
	public enum TzLocGroupFrnFilter {
		[TzReference("name", TzLocGroupFilter.treeItemFID, TzLocTreeItemFilter.name)]
		name,
		[TzReference("parentFID", TzLocGroupFilter.treeItemFID, TzLocTreeItemFilter.parentFID)]
		parentFID,
		[TzReference("prevFID", TzLocGroupFilter.treeItemFID, TzLocTreeItemFilter.prevFID)]
		prevFID,
		/// <summary>
		/// typeSize goes through typeFID instead of treeItemFID, reaching TzLocTypeFilter.size
		/// through the join on TzLocTypeFilter.typeID.
		/// </summary>
		[TzReference("typeSize", TzLocGroupFilter.typeFID, TzLocTypeFilter.size)]
		typeSize
	}

	/// <summary>
	/// Has the same treeItemFID and typeFID joins as TzLocGroupFilter. It adds stringFID, which
	/// TzLocalizationFilter.stringID joins to.
	/// </summary>
	[TzSetupTable(TzTable.LocItem, false)]
	public enum TzLocItemFilter {
		[TzField("itemID", TzFieldType.Integer1m)]
		itemID,
		[TzField("treeItemFID", TzFieldType.Integer1m)]
		[TzJoin(TzLocTreeItemFilter.treeItemID)]
		treeItemFID,
		[TzJoin(TzLocTypeFilter.typeID)]
		[TzField("typeFID", TzFieldType.Integer1m)]
		typeFID,
		[TzField("stringFID", TzFieldType.Integer0)]
		stringFID,
		[TzField("isActive", TzFieldType.True)]
		isActive,
		[TzField("dateCreation", TzFieldType.Date)]
		dateCreation
	}
	
	/// <summary>
	/// Mirrors TzLocGroupFrnFilter for items, with the same three tree references plus typeSize.
	/// </summary>
	[TzSetupTable(TzTable.LocItem, true)]
	public enum TzLocItemFrnFilter {
		[TzReference("name", TzLocItemFilter.treeItemFID, TzLocTreeItemFilter.name)]
		name,
		[TzReference("parentFID", TzLocItemFilter.treeItemFID, TzLocTreeItemFilter.parentFID)]
		parentFID,
		[TzReference("prevFID", TzLocItemFilter.treeItemFID, TzLocTreeItemFilter.prevFID)]
		prevFID,
		/// <summary>
		/// text and tooltip are declared as fields with a false third argument, not as references,
		/// so they are not resolved through a join in this declaration.
		/// </summary>
		[TzField("text", TzFieldType.String, false)]
		text,
		[TzField("tooltip", TzFieldType.String, false)]
		tooltip,
		[TzReference("typeSize", TzLocItemFilter.typeFID, TzLocTypeFilter.size)]
		typeSize
	}
	
	/// <summary>
	/// Rows here are the targets of TzLocalizationFilter.locLanguageFID.
	/// </summary>
	[TzSetupTable(TzTable.LocLanguage)]
	public enum TzLocLanguageFilter{ 
		[TzField("locLanguageID", TzFieldType.Integer1m)]
		locLanguageID,
		[TzField("name", TzFieldType.String, 1, 35)]
		name,
		[TzField("version", TzFieldType.Version, 0, 128)]
		version,
	};
	
	/// <summary>
	/// Each member pairs a numeric key with a default English text for database connection, backup,
	/// restore, install and uninstall messages.
	/// </summary>
	public enum TzLocTextEnum{ 
		[TzLocalization(264000, "Connect To Server")]Connect,
		[TzLocalization(264001, "Connection successfully")]ConnectOK,
		[TzLocalization(264002, "Get Instances")]GetInstances,
		[TzLocalization(264003, "Get Databases")]GetDatabases,
		[TzLocalization(264004, "Select Database To Backup")]SelectDatabaseToBackup,
		[TzLocalization(264005, "Select Database To Restore")]SelectDatabaseToRestore,
		[TzLocalization(264006, "Wrong Database Name")]WrongDBName,
		[TzLocalization(264007, "Create Database")]CreateDB,
		[TzLocalization(264008, "Create Database complite successfully")]CreateDBSuccess,
		[TzLocalization(264009, "Delete Database")]DeleteDB,
		[TzLocalization(264010, "Delete Database complite successfully")]DeleteDBSuccess,
		[TzLocalization(264011, "Backup Database")]BackupDB,
		[TzLocalization(264012, "Backup database complite successfully")]BackupDBSuccess,
		[TzLocalization(264013, "Restore Database")]RestoreDB,
		[TzLocalization(264014, "Restore Database complite successfully")]RestoreDBSuccess,
		[TzLocalization(264015, "Install Database")]InstallDB,
		[TzLocalization(264016, "Uninstall Database")]UninstallDB,
		/// <summary>
		/// DBExist and DBFilesExist are phrased as yes/no questions, unlike the other messages,
		/// which are labels or results.
		/// </summary>
		[TzLocalization(264017, "Database exist! Override ?")]DBExist,
		[TzLocalization(264018, "There are already database files with the same name exists in your SQL folder, they should be removed before installation. Remove them?")]DBFilesExist,
		[TzLocalization(264019, "Database SysFiles wrong")]DBSysFilesWrong,
		[TzLocalization(264020, "Can't locate Database Schema file")]DBSchemaFileNotExist,
		[TzLocalization(264021, "Can't locate Database Data file")]DBDataFileNotExist,
		[TzLocalization(264022, "Can't locate Database Backup file")]DBBackupFileNotExist,
	};
	
	/// <summary>
	/// Target of the treeItemFID joins from the group and item filters. The Frn filters read name,
	/// parentFID and prevFID from here.
	/// </summary>
	[TzSetupTable(TzTable.LocTreeItem, false)]
	public enum TzLocTreeItemFilter{
		[TzField("treeItemID", TzFieldType.Integer1m)]
		treeItemID,
		[TzField("parentFID", TzFieldType.Integer0)]
		parentFID,
		[TzField("prevFID", TzFieldType.Integer0)]
		prevFID,
		[TzField("name", TzFieldType.String, 1, 128)]
		name,
		[TzField("isGroup", TzFieldType.False)]
		isGroup,
		[TzField("isOpen", TzFieldType.False)]
		isOpen
	}
	
	/// <summary>
	/// Target of the typeFID joins. size is the column exposed as typeSize by both Frn filters.
	/// </summary>
	[TzSetupTable(TzTable.LocType, false)]
	public enum TzLocTypeFilter{
		[TzField("typeID", TzFieldType.Integer1m)]
		typeID,
		[TzField("name", TzFieldType.String, 1, 64)]
		name,
		[TzField("size", TzFieldType.Integer0)]
		size
	}

	/// <summary>
	/// Handler type that receives a single ITzLocalization object and has no sender argument.
	/// </summary>
	public delegate void TzLocalizationEventHadler(ITzLocalization obj);

	/// <summary>
	/// Each localization row links a language (locLanguageFID) to a loc item (stringID). text and
	/// tooltip hold the translated values.
	/// </summary>
	[TzSetupTable(TzTable.Localization)]
	public enum TzLocalizationFilter{
		[TzField("localizationID", TzFieldType.Guid)]
		localizationID,
		[TzJoin(TzLocLanguageFilter.locLanguageID)]
		[TzField("locLanguageFID", TzFieldType.Integer1m)]
		locLanguageFID,
		/// <summary>
		/// stringID is joined to TzLocItemFilter.stringFID, not to itemID. That join is the path
		/// used by TzLocalizationFrnFilter.
		/// </summary>
		[TzField("stringID",  TzFieldType.Integer1m)]
		[TzJoin(TzLocItemFilter.stringFID)]
		stringID,
		[TzField("text", TzFieldType.String, 0, 256)]
		text,
		[TzField("tooltip", TzFieldType.String)]
		tooltip,
	}
	
	[TzSetupTable(TzTable.Localization, true)]
	public enum TzLocalizationFrnFilter{
		/// <summary>
		/// Reads TzLocItemFilter.dateCreation by going through stringID and its join to
		/// TzLocItemFilter.stringFID.
		/// </summary>
		[TzReference("dateCreation", TzLocalizationFilter.stringID, TzLocItemFilter.dateCreation)]
		dateCreation
	}

	public delegate void TzLocalizationInfoEventHadler(TzLocalizationInfo localization);

	/// <summary>
	/// Follows the (object sender, args) event pattern, with TzLocalizeEventArgs as the argument
	/// type.
	/// </summary>
	public delegate void TzLocalizeStringEventHandler(object sender, TzLocalizeEventArgs args);

	/// <summary>
	/// Numbering is independent of TzLicenseItemType. Bank is 1 here but 5 there, so integer casts
	/// between the two enums do not map names to names. Some names also differ, such as ZIPCode
	/// here and ZipCode there.
	/// </summary>
	public enum TzMDActions {
		None,
		Bank,
		BankAccount,
		Country,
		Currency,
		Depreciation,
		InterestRate,
		Language,
		NumberRange,
		Partner,
		PaymentType,
		PaymentTerm,
		ReminderFee,
		VATCode,
		ZIPCode,
	}
	
	/// <summary>
	/// clientFID joins TzClientFilter.clientID. The two lock columns use different field types:
	/// Date for the document date and DateTime for the modify date.
	/// </summary>
	[TzSetupTable(TzTable.MandaLink)]
	public enum TzMandaLinkFilter {
		[TzField("mandaLinkID", TzFieldType.Guid)]mandaLinkID,
		[TzField("clientFID", TzFieldType.Integer1m), TzJoin(TzClientFilter.clientID)]clientFID,//   clientID 	uniqueidentifier 	
		[TzField("lockDocDate", TzFieldType.Date)]lockDocDate,//   lockDocDate 	datetime 	
		[TzField("lockModifyDate", TzFieldType.DateTime)]lockModifyDate,//   lockModifyDate 	datetime 	
	};

	/// <summary>
	/// Every member draws its column from TzNumRangeFilter except isDefault, which comes from
	/// TzNumRangeFrnFilter. The numeric second argument of TzSelectField runs 0 to 4 in declaration
	/// order, while numRangeID has none.
	/// </summary>
	public enum TzNumRangeDataView {
		[TzItem(TzNumRangeFilter.numRangeID)][TzSelectField(true)]numRangeID,//    uniqueidentifier	 
		[TzItem(TzNumRangeFilter.fiscalYearFID)]fiscalYearFID,//   fiscalYearFID 	uniqueidentifier 	
		[TzItem(TzNumRangeFilter.code)][TzSelectField(true, 0)][TzTextCriteria(TzFilterDependentType.FiscalYear), TzOrderField]code,//   code 	varchar 	16
		[TzItem(TzNumRangeFilter.name)][TzSelectField(true, 1)][TzTextCriteria(TzFilterDependentType.FiscalYear), TzOrderField]name,//   name 	varchar 	48
		[TzItem(TzNumRangeFilter.startNum)][TzSelectField(true, 2)][TzOrderField, TzCriteriaField(TzFilterDependentType.FiscalYear)]startNum,//   startNum 	int 	
		[TzItem(TzNumRangeFilter.currNum)][TzSelectField(true, 3)][TzOrderField, TzCriteriaField(TzFilterDependentType.FiscalYear)]currNum,	//   currNum 	int 	
		[TzItem(TzNumRangeFrnFilter.isDefault)][TzSelectField(true, 4)][TzOrderField, TzCriteriaField(TzFilterDependentType.FiscalYear)]isDefault,
	};
	/// <summary>
	/// fiscalYearFID is the only join here, to TzFiscalYearFilter.fiscalYearID with
	/// TzRemoveConstraint.Auto. It is also tagged as a coincidence and auto-exportable field.
	/// </summary>
	[TzSetupTable(TzTable.NumRange)]
	public enum TzNumRangeFilter {
		[TzField("numRangeID", TzFieldType.Integer1m), TzDescription("NumRange unique identifier", TzRequieredState.requiered)]numRangeID,//   numRangeID 	uniqueidentifier 	
		/// <summary>
		/// fiscalYearFID and code both carry TzCoincedenceField, so they are the two columns tagged
		/// this way in this table.
		/// </summary>
		[TzField("fiscalYearFID", TzFieldType.Integer1m), TzDescription("Link to Fiscal Year", TzRequieredState.requiered), TzJoin(TzFiscalYearFilter.fiscalYearID, TzRemoveConstraint.Auto), TzCoincedenceField, TzExportField(TzExportFieldKind.AutoExportable)]fiscalYearFID,//   fiscalYearID 	uniqueidentifier 	
		[TzField("code", TzFieldType.String, 1, 16), TzDescription("NumRange code", TzRequieredState.requiered), TzCoincedenceField]code,	//   code 	varchar 	16
		[TzField("name", TzFieldType.String, 1, 48), TzDescription("NumRange name", TzRequieredState.optional)]name,	//   name 	varchar 	48
		[TzField("startNum", TzFieldType.Integer1), TzDescription("NumRange start number", TzRequieredState.requiered)]startNum,	//   startNum 	int 	
		[TzField("currNum", TzFieldType.Integer1), TzDescription("NumRange current number", TzRequieredState.requiered)]currNum,	//   currNum 	int 	
		};

	/// <summary>
	/// clientFID and fiscalYearName are reached through fiscalYearFID. defDocumentNumberFID and
	/// isDefault are declared as fields tied to TzCriteriaFilter entries instead of references.
	/// </summary>
	[TzSetupTable(TzTable.NumRange, true)] 
	public enum TzNumRangeFrnFilter {
		/// <summary>
		/// A number range reaches its client only indirectly: TzNumRangeFilter.fiscalYearFID leads
		/// to the fiscal year row, and TzFiscalYearFilter.clientFID is read from there.
		/// </summary>
		[TzReference("clientFID", TzNumRangeFilter.fiscalYearFID, TzFiscalYearFilter.clientFID)]clientFID,		//    clientID	Link to Mandant 	uniqueidentifier 	 
		[TzReference("fiscalYearName", TzNumRangeFilter.fiscalYearFID, TzFiscalYearFilter.name), TzDescription("Name of fiscal year in which range presents", TzRequieredState.optional), TzValidationField]fiscalYearName,	//fiscal year name
		[TzField("defDocumentNumberFID", TzFieldType.Integer1m, TzCriteriaFilter.defDocumentNumberFID)]defDocumentNumberFID,	// number range id
		[TzField("isDefault", TzFieldType.False, TzCriteriaFilter.isDefaultDocumentNumber)]isDefault,								// if it is default
	};

	/// <summary>
	/// Both userFID and clientFID join with TzRemoveConstraint.Auto. dataViewEnumFID and itemFID
	/// are plain integer columns with no join.
	/// </summary>
	[TzSetupTable(TzTable.OrderField)]
	public enum TzOrderFieldFilter {
		[TzField("orderFieldID", TzFieldType.Guid)]orderFieldID,//   orderFieldID 	uniqueidentifier 	
		[TzField("dataViewEnumFID", TzFieldType.Integer1m)]dataViewEnumFID,//   dataViewEnumFID 	int 	
		[TzField("userFID", TzFieldType.Integer1m), TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Auto)]userFID,//   userID 	uniqueidentifier 	
		[TzField("clientFID", TzFieldType.Integer1m), TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]clientFID,//   clientID 	uniqueidentifier 	
		[TzField("itemFID", TzFieldType.Integer1m)]itemFID,//   itemID 	uniqueidentifier 	
	 	[TzField("isASC", TzFieldType.True)]isASC,//   isASC 	bit 	
	 	[TzField("isOrdered", TzFieldType.True)]isOrdered,//   isOrdered 	bit 	
	 	[TzField("dataViewFID", TzFieldType.Guid)]dataViewFID,//   sqlViewID 	uniqueidentifier 	
		};
	
	/// <summary>
	/// Every item comes from TzPartnerFilter. clientFID is the only member without TzSelectField,
	/// and the select indices run 0 to 2.
	/// </summary>
	public enum TzPartnerDataView {
		[TzItem(TzPartnerFilter.partnerID), TzSelectField(true)]partnerID,	//   partnerID 	uniqueidentifier 	
		[TzItem(TzPartnerFilter.clientFID)]clientFID,		//     Link to Mandant 	uniqueidentifier 	   
		[TzItem(TzPartnerFilter.name), TzSelectField(true, 0), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]name,		//   name 	varchar 	22   
		[TzItem(TzPartnerFilter.description), TzSelectField(true, 1), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]description,		//   description 	varchar 	50   
		[TzItem(TzPartnerFilter.participation), TzSelectField(true, 2), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]participation,		//   participation 	decimal 	8
	};
	/// <summary>
	/// clientFID joins TzClientFilter.clientID and, together with name, is tagged
	/// TzCoincedenceField.
	/// </summary>
	[TzSetupTable(TzTable.Partner)]
	public enum TzPartnerFilter {
		[TzField("partnerID", TzFieldType.Integer1m), TzDescription("Partner unique identifier", TzRequieredState.requiered)]partnerID,	//   partnerID 	uniqueidentifier 	
		[TzField("clientFID", TzFieldType.Integer1m), TzDescription("Link to Client", TzRequieredState.requiered), TzJoin(TzClientFilter.clientID), TzCoincedenceField]clientFID,		//     Link to Mandant 	uniqueidentifier 	
		[TzField("name", TzFieldType.String, 1, 22), TzDescription("Partner name", TzRequieredState.optional), TzCoincedenceField]name,		//   name 	varchar 	22   
		[TzField("description", TzFieldType.String, 0, 50), TzDescription("Partner description", TzRequieredState.optional)]description,		//   description 	varchar 	50   
		[TzField("participation", TzFieldType.Decimal0), TzDescription("Partner participation in percent", TzRequieredState.requiered)]participation,		//   participation 	decimal 	8   
	};
	
	/// <summary>
	/// Items mix TzPartyFilter columns with TzPartyFrnFilter values such as country, language and
	/// the person fields. The TzSelectField index is not in declaration order, so reordering
	/// members leaves each member's index unchanged.
	/// </summary>
	public enum TzPartyDataView {
		[TzItem(TzPartyFilter.partyID), TzSelectField(true)]partyID,//   partyID 	uniqueidentifier 	
		[TzItem(TzPartyFilter.partyNum), TzSelectField(true, 0), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]partyNum,//   partyNum 	int 	
		[TzItem(TzPartyFilter.freePartyNum), TzSelectField(true, 1), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]freePartyNum,//   freePartyNum 	varchar 	16
		/// <summary>
		/// shortName is the only member here whose TzOrderField takes arguments, both true.
		/// </summary>
		[TzItem(TzPartyFilter.shortName), TzSelectField(true, 2), TzTextCriteria(TzFilterDependentType.Client), TzOrderField(true, true)]shortName,//   shortName 	varchar 	16
		[TzItem(TzPartyFilter.name), TzSelectField(true, 3), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]name,//   name 	varchar 	35
		[TzItem(TzPartyFilter.address1), TzSelectField(true, 4), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]address1,//   address1 	varchar 	35
		[TzItem(TzPartyFrnFilter.country), TzSelectField(true, 5), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]country,
		[TzItem(TzPartyFilter.zip), TzSelectField(true, 6), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]zip,//   zip 	varchar 	10
		[TzItem(TzPartyFilter.city), TzSelectField(true, 7), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]city,//   city 	varchar 	35
		[TzItem(TzPartyFrnFilter.isHaveDebtor), TzSelectField(false, 8), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]isHaveDebtor,
		[TzItem(TzPartyFrnFilter.isHaveCreditor), TzSelectField(false, 9), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]isHaveCreditor,
		[TzItem(TzPartyFilter.isPrivate), TzSelectField(false, 10), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]isPrivate,//   isPrivate 	bit 	1
		[TzItem(TzPartyFrnFilter.language), TzSelectField(true, 11), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]language,//   locLanguageFID 	uniqueidentifier 	
		[TzItem(TzPartyFilter.telephone), TzSelectField(true, 12), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]telephone,//   telephone 	varchar 	20
		[TzItem(TzPartyFilter.telefax), TzSelectField(false, 13), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]telefax,//   telefax 	varchar 	20
		[TzItem(TzPartyFilter.email), TzSelectField(true, 14), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]email,//   email 	varchar 	35
		[TzItem(TzPartyFilter.remarks), TzSelectField(false, 15), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]remarks,//   remarks 	text 	
		/// <summary>
		/// address2 through ourCustomerNum call TzSelectField without an index, unlike the numbered
		/// members around them.
		/// </summary>
		[TzItem(TzPartyFilter.address2), TzSelectField(false), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]address2,//   address2 	varchar 	35
		[TzItem(TzPartyFilter.web), TzSelectField(true), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]web,//   web 	varchar 	128
		[TzItem(TzPartyFilter.addressBlock), TzSelectField(true), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]addressBlock,//   addressBlock 	varchar 	128
		[TzItem(TzPartyFilter.line1), TzSelectField(false), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]line1,//   line1 	varchar 	35
		[TzItem(TzPartyFilter.line2), TzSelectField(false), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]line2,//   line2 	varchar 	35
		[TzItem(TzPartyFrnFilter.ourCustomerNum), TzSelectField(true), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]ourCustomerNum,
		[TzItem(TzPartyFilter.modifyDate), TzSelectField(false, 16), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]modifyDate,//   modifyDate 	datetime 	
		[TzItem(TzPartyFrnFilter.userName), TzSelectField(false, 17), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]userName,
		
		/// <summary>
		/// The person indices as declared are 19, 20, 21, 23 to 27, then 18 and 22. personTitle and
		/// personTitleSuffix, declared last, fill 18 and 22, and 18 follows userName's 17.
		/// </summary>
		[TzItem(TzPartyFrnFilter.personFirstName), TzSelectField(false, 19), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]personFirstName,
		[TzItem(TzPartyFrnFilter.personMiddleName), TzSelectField(false, 20), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]personMiddleName,
		[TzItem(TzPartyFrnFilter.personLastName), TzSelectField(false, 21), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]personLastName,
		[TzItem(TzPartyFrnFilter.personJobTitle), TzSelectField(false, 23), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]personJobTitle,
		[TzItem(TzPartyFrnFilter.personTelephone), TzSelectField(false, 24), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]personTelephone,
		[TzItem(TzPartyFrnFilter.personMobile), TzSelectField(false, 25), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]personMobile,
		[TzItem(TzPartyFrnFilter.personEmail), TzSelectField(false, 26), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]personEmail,
		[TzItem(TzPartyFrnFilter.personSalutation), TzSelectField(false, 27), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]personSalutation,
		[TzItem(TzPartyFrnFilter.personTitle), TzSelectField(false, 18), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]personTitle,
		[TzItem(TzPartyFrnFilter.personTitleSuffix), TzSelectField(false, 22), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]personTitleSuffix,
	};
}
