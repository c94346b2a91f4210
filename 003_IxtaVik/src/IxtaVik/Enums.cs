using System;
using System.Collections.Generic;

// to get ToString() of underlying enum


namespace IxtaVik
{
	/// <summary>
	/// Enum filter for TzESRDetailDataObject
	/// </summary>
	[TzSetupTable(TzTable.ESRDetail)]
	public enum TzESRDetailFilter
	{// esrDetailID - Unique Identifier
		/// <summary>
		/// Identifier of an ESR detail row. It is the only member here that is not a coincidence
		/// field.
		/// </summary>
		[TzField("esrDetailID", TzFieldType.Integer1m)]
		[TzDescription("ESRDetail unique identifier", TzRequieredState.optional)]
		esrDetailID = 0,
		// clientFID - Link to client

		[TzField("clientFID", TzFieldType.Integer1m)]
		[TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
		[TzDescription("Link to client", TzRequieredState.requiered)]
		[TzCoincedenceField]
		clientFID,

		// partyNumIndex - Index in ESR file from where party num begin

		[TzField("partyNumIndex", TzFieldType.Integer0)]
		[TzDescription("Index in ESR file from where party num begin", TzRequieredState.requiered)]
		[TzCoincedenceField]
		partyNumIndex,

		// partyNumLength - Length of party number within ESR file

		[TzField("partyNumLength", TzFieldType.Integer0)]
		[TzDescription("Length of party number within ESR file", TzRequieredState.requiered)]
		[TzCoincedenceField]
		partyNumLength,

		// invoiceNumIndex - Index in ESR file from where invoice num begin

		[TzField("invoiceNumIndex", TzFieldType.Integer0)]
		[TzDescription("Index in ESR file from where invoice num begin", TzRequieredState.requiered)]
		[TzCoincedenceField]
		invoiceNumIndex,

		// invoiceNumLength - Length of invoice number within ESR file

		[TzField("invoiceNumLength", TzFieldType.Integer0)]
		[TzDescription("Length of invoice number within ESR file", TzRequieredState.requiered)]
		[TzCoincedenceField]
		invoiceNumLength,

		// useReferenceNumber - Whether the reference number used to search invoice

		[TzField("useReferenceNumber", TzFieldType.False)]
		[TzDescription("Whether the reference number used to search invoice", TzRequieredState.requiered)]
		[TzCoincedenceField]
		useReferenceNumber,

		// useInvoiceFreeNumber - Whether the invocie free number used to search invoice

		[TzField("useInvoiceFreeNumber", TzFieldType.False)]
		[TzDescription("Whether the invocie free number used to search invoice", TzRequieredState.requiered)]
		[TzCoincedenceField]
		useInvoiceFreeNumber,

		// usePartyFreeNumber - Whether the party free number used to search invoice

		[TzField("usePartyFreeNumber", TzFieldType.False)]
		[TzDescription("Whether the party free number used to search invoice", TzRequieredState.requiered)]
		[TzCoincedenceField]
		usePartyFreeNumber,

		// discountToleranceAmount - Amount used for automatic discount calculation

		[TzField("discountToleranceAmount", TzFieldType.Decimal0)]
		[TzDescription("Amount used for automatic discount calculation", TzRequieredState.requiered)]
		[TzCoincedenceField]
		discountToleranceAmount,

		// writeOffToleranceAmount - Amount used for automatic write off calculation

		[TzField("writeOffToleranceAmount", TzFieldType.Decimal0)]
		[TzDescription("Amount used for automatic write off calculation", TzRequieredState.requiered)]
		[TzCoincedenceField]
		writeOffToleranceAmount,
	}

	/// <summary>
	/// Enum to define ESR Jokers
	/// </summary>
	public enum TzESRJokers// same order as in resource
	{
		/// <summary>
		/// The numbering starts at 1, so each placeholder "$n" matches its member's value
		/// (partyShortName = 1 is "$1", invoiceFreeNum = 5 is "$5"). Adding a member anywhere but
		/// at the end changes that pairing.
		/// </summary>
		[TzFieldJoker(530400, "$1", "Party Short Name", TzInvoiceFrnFilter.partyShortName)]
		partyShortName = 1,

		/// <summary>
		/// This placeholder names its source field by the string "postingNumber" rather than by a
		/// filter member like its neighbours.
		/// </summary>
		[TzFieldJoker(530401, "$2", "Number of postings", "postingNumber")]
		numberOfPostings,

		[TzFieldJoker(530402, "$3", "Invoice#", TzInvoiceFilter.invoiceNum)]
		invoiceNum,

		[TzFieldJoker(530403, "$4", "Party#", TzInvoiceFrnFilter.partyNum)]
		partyNum,

		[TzFieldJoker(530004, "$5", "Free#", TzInvoiceFilter.freeInvoiceNum)]
		invoiceFreeNum,
	}


	public enum TzEZAGFeeChargeType
	{
		/// <summary>
		/// The numeric values 0 and 1 and the text codes "OUR" and "BEN" are fixed per member.
		/// Changing either one changes what a stored value or code stands for.
		/// </summary>
		[TzText("OUR")]
		Issuer = 0, // in swiss law it's Sender = 0

		[TzText("BEN")]
		Payee = 1, // in swiss law it's Recepiant = 1
	}

	public enum TzEZAGJokers
	{
		/// <summary>
		/// As with the ESR placeholders, the values start at 1 so "$n" equals the member's value,
		/// from invoiceDate = 1 ("$1") to payslipCode = 6 ("$6").
		/// </summary>
		[TzFieldJoker(530600, "$1", "Invoice Date", TzInvoiceFilter.invoiceDate)]
		invoiceDate = 1,

		[TzFieldJoker(530601, "$2", "Our Customer#", TzInvoiceFrnFilter.ourCustomerNum)]
		ourCustomerNum,

		[TzFieldJoker(530602, "$3", "Invoice Text", TzInvoiceFilter.text)]
		invoiceText,

		[TzFieldJoker(530603, "$4", "Supplier Invoice#", TzInvoiceFilter.freeInvoiceNum)]
		supplierInvoiceNum,

		[TzFieldJoker(530604, "$5", "Invoice#", TzInvoiceFilter.invoiceNum)]
		invoiceNum,

		[TzFieldJoker(530605, "$6", "Payslip Code", TzInvoiceFilter.payslipCode)]
		payslipCode,
	}

	/// <summary>
	/// Enum of Error Levels.
	/// Do not change its order;
	/// </summary>
	public enum TzErrorLevel 
	{
		// OK must be first element, start = 0
		/// <summary>
		/// Command is executed successfuly.
		/// </summary>
		[TzLocalizationAttribute(500000, "Command result")]
		OK = 0,

		// Help second
		/// <summary>
		/// Help message
		/// </summary>
		[TzLocalizationAttribute(500001, "Help message")]
		Help,

		// Information third
		/// <summary>
		/// Log message of OBBENIX Application Server
		/// </summary>
		[TzLocalizationAttribute(500002, "OBBENIX Server information")]
		Information,

		// SQLInformation fourth
		/// <summary>
		/// Log message of OBBENIX SQL Server (if any)
		/// </summary>
		[TzLocalizationAttribute(500003, "OBBENIX SQL Server information")]
		SQLInformation,

		// Warning fifth
		/// <summary>
		/// OBBENIX Application Server warning
		/// </summary>
		[TzLocalizationAttribute(500004, "OBBENIX Server warning")]
		Warning,

		// Error sixth
		/// <summary>
		/// OBBENIX Application Server error
		/// </summary>
		[TzLocalizationAttribute(500005, "OBBENIX Server error")]
		Error,

		// SQLError seventh
		/// <summary>
		/// OBBENIX SQL Server error
		/// </summary>
		[TzLocalizationAttribute(500006, "OBBENIX SQL Server error")]
		SQLError,

		// Unknown eighth
		/// <summary>
		/// Unknown error
		/// </summary>
		[TzLocalizationAttribute(500007, "Unknown message")]
		Unknown,

		// Protocol ninth
		/// <summary>
		/// Protocol specific error.
		/// </summary>
		[TzLocalizationAttribute(500008, "Error Protocol")]
		ErrorProtocol,

		// ErrorRights 10th
		/// <summary>
		/// Error of Rights
		/// </summary>
		[TzLocalizationAttribute(500009, "Error Rights")]
		ErrorRights,

		/// <summary>
		///  11th in List.
		/// </summary>
		[TzLocalizationAttribute(500012, "Error with message")]
		ErrorMessage,
	}

	/// <summary>
	/// Enum of export fields
	/// </summary>
	public enum TzExportFieldKind
	{
	//  < field can be exported >
		Exportable = 0,

	//  < field can be exported with some other fields >
		AutoExportable,

	//  < field always be exported >
		AlwaysExportable,

	//  < field can not be exported >
		NotExportable,
	}


	/// <summary>
	/// Enum of export kind
	/// </summary>
	public enum TzExportKind // don't changle it whithout modifications in TzImportKind
	{		
		/// <summary>
		/// TzImportKind lists the same names with the same values (FULL_CLIENT = 0 to CUSTOM = 3).
		/// Both enums must change together, member for member, so that a value cast between them
		/// still names the same kind.
		/// </summary>
		FULL_CLIENT = 0,
		FISCAL_YEAR,
		PARTY,
		CUSTOM,
	}

	/// <summary>
	/// Enum of export target
	/// </summary>
	public enum TzExportTarget
	{
		/// <summary> XML file </summary>
		XML = 0,

		/// <summary> SESAM </summary>
		SESAM, // don't change ! never
	}

	/// <summary>
	/// Enum filter for TzFRFormulaItemDataObject
	/// </summary>
	[TzSetupTable(TzTable.FRFormulaItem)]
	public enum TzFRFormulaItemFilter
	{
		[TzField("frFormulaItemID", TzFieldType.Integer1m)]
		frFormulaItemID,

		[TzField("frTreeViewFID", TzFieldType.Integer1m)]
		[TzJoin(TzFRTreeViewFilter.frTreeViewID, TzRemoveConstraint.Auto)]
		[TzDescription("Link to FR TRee", TzRequieredState.requiered)]
		[TzCoincedenceField]
			frTreeViewFID,

		[TzField("formulaString", TzFieldType.String)]
		[TzDescription("Formula", TzRequieredState.optional)]
		[TzLocalizationAttribute(510133, "formula")]
			formulaString,

		[TzField("formulaType", TzFieldType.Integer0)]
		[TzDescription("Value Type", TzRequieredState.requiered)]
			formulaType,

		[TzField("isDebit", TzFieldType.True)]
		[TzDescription("Whether formula on Debit, otherwise on credit", TzRequieredState.requiered)]
			isDebit,
	}



	/// <summary>
	/// Enum filter for FRFormulaItemFrnDataObject
	/// </summary>
	[TzSetupTable(TzTable.FRFormulaItem, true)]
	public enum TzFRFormulaItemFrnFilter
	{
		/// <summary>
		/// Every reference in this enum goes through frTreeViewFID to the tree view. clientFID then
		/// reuses TzFRTreeViewFrnFilter.clientFID, which itself goes on through the tree, making
		/// three links in all.
		/// </summary>
		[TzReference("clientFID", TzFRFormulaItemFilter.frTreeViewFID, TzFRTreeViewFrnFilter.clientFID)]
		clientFID = 0,

		[TzReference("frTreeFID", TzFRFormulaItemFilter.frTreeViewFID, TzFRTreeViewFilter.frTreeFID)]
		frTreeFID,

		[TzReference("itemType", TzFRFormulaItemFilter.frTreeViewFID, TzFRTreeViewFilter.itemType)]
		itemType,
	}


	/// <summary>
	/// Enum of FRTree Types
	/// </summary>
	public enum TzFRFormulaItemTreeType
	{
		/// <summary>
		/// Structure is pinned to 0; SubStructure follows as 1.
		/// </summary>
		Structure = 0,

		SubStructure
	}

	/// <summary>
	/// Enum of Formula types
	/// </summary>
	public enum TzFRFormulaType
	{
		/// <summary>
		/// The values start at 1, so 0 is not a member. A view item without a formula row gets
		/// formulaType 0 from the IsNull default in TzFRTreeViewFrnFilter, and that value matches
		/// none of these members.
		/// </summary>
		[TzLocalizationAttribute(534300, "Amount")]
		Amount = 1,

		[TzLocalizationAttribute(534301, "Percentage")]
		Percentage,

		[TzLocalizationAttribute(534302, "Absolute")]
		Absolute
	}


	/// <summary>
	/// Enum filter for TzFRGroupItemDataObject
	/// </summary>
	[TzSetupTable(TzTable.FRGroupItem)]
	public enum TzFRGroupItemFilter
	{
		[TzField("frGroupItemID", TzFieldType.Integer1m)]
		frGroupItemID = 0,

		[TzField("frTreeViewFID", TzFieldType.Integer1m)]
		[TzJoin(TzFRTreeViewFilter.frTreeViewID, TzRemoveConstraint.Auto)]
		[TzDescription("Link to FR/CF TRee", TzRequieredState.requiered)]
		[TzCoincedenceField]
			frTreeViewFID,

		[TzField("isFound", TzFieldType.True)]
		[TzDescription("Is Founds", TzRequieredState.requiered)]
			isFounds,

		[TzField("increase", TzFieldType.String, 0, 256)]
		[TzDescription("Increase text", TzRequieredState.requiered)]
			increase,

		[TzField("decrease", TzFieldType.String, 0, 256)]
		[TzDescription("decrease text", TzRequieredState.requiered)]
			decrease,

		[TzField("openingBalance", TzFieldType.String, 0, 256)]
		[TzDescription("openingBalance text", TzRequieredState.requiered)]
			openingBalance,

				[TzField("closingBalance", TzFieldType.String, 0, 256)]
				[TzDescription("closingBalance text", TzRequieredState.requiered)]
			closingBalance,

				[TzField("total", TzFieldType.String, 0, 256)]
				[TzDescription("total text", TzRequieredState.requiered)]
			total,

		[TzField("changeOfFounds", TzFieldType.String, 0, 256)]
		[TzDescription("changeOfFounds text", TzRequieredState.requiered)]
			changeOfFounds,
	}

	/// <summary>
	/// Enums filter for TzFRGroupItemFrnDataObject
	/// </summary>
	[TzSetupTable(TzTable.FRGroupItem, true)]
	public enum TzFRGroupItemFrnFilter
	{
		/// <summary>
		/// Same path as the formula-item client: through the tree-view link, then the tree-view's
		/// own client reference.
		/// </summary>
		[TzReference("clientFID", TzFRGroupItemFilter.frTreeViewFID, TzFRTreeViewFrnFilter.clientFID)]
		clientFID = 0,

		[TzReference("itemType", TzFRGroupItemFilter.frTreeViewFID, TzFRTreeViewFilter.itemType)]
		itemType,

		[TzReference("name", TzFRGroupItemFilter.frTreeViewFID, TzFRTreeViewFilter.name)]
		[TzLocalizationAttribute(510132, "name")]
			name,

		[TzReference("description", TzFRGroupItemFilter.frTreeViewFID, TzFRTreeViewFilter.description)]
			description,
	}


	/// <summary>
	/// Enum filter for FRGroupTree DataObject
	/// </summary>
	[TzSetupTable(TzTable.FRTree)]
	public enum TzFRTreeFilter
	{

		[TzField("frTreeID", TzFieldType.Integer1m)]
		frTreeID = 0,

		[TzField("clientFID", TzFieldType.Integer1m)]
		[TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
		[TzDescription("Link to client", TzRequieredState.requiered)]
		[TzCoincedenceField]
		clientFID,

		/// <summary>
		/// Order of the tree among other trees; it has no description attribute, unlike name and
		/// description.
		/// </summary>
		[TzField("treeOrder", TzFieldType.Integer0)]
		treeOrder,

		[TzField("name", TzFieldType.String, 1, 128)]
		[TzDescription("name", TzRequieredState.optional)]
		[TzCoincedenceField]
		[TzLocalizationAttribute(510132, "name")]
			name,

		[TzField("description", TzFieldType.String, 0, 256)]
		[TzDescription("description", TzRequieredState.optional)]
			description,

		[TzField("treeType", TzFieldType.Integer1m)]
		[TzCoincedenceField]
			treeType,
	}

	/// <summary>
	/// Enum of FRGroupTree Types
	/// </summary>
	public enum TzFRTreeType
	{
	///<summary> < financial ratio tree > </summary>
		FinancialRatio = 0, // don't change order

	///<summary> < cash flow tree > </summary>
		CashFlow,
	}


	/// <summary>
	/// Enum used into ListTree DataView
	/// </summary>
	public enum TzFRTreeViewDataView
	{
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzFRTreeViewFilter.frTreeFID)]
		frTreeFID = 0,
	}

	/// <summary>
	/// Enum filter for TzFRTreeViewObjectData
	/// </summary>
	[TzSetupTable(TzTable.FRTreeView)]
	public enum TzFRTreeViewFilter
	{
		/// <summary>
		/// The view item's key is the join target of both the formula-item table and the group-item
		/// table, so one tree-view row can carry a formula row and a group row.
		/// </summary>
		[TzField("frTreeViewID", TzFieldType.Integer1m), TzJoin(new object[] { TzFRFormulaItemFilter.frTreeViewFID, TzFRGroupItemFilter.frTreeViewFID } )]

		frTreeViewID = 0,

		[TzField("frTreeFID", TzFieldType.Integer1m)]
		[TzJoin(TzFRTreeFilter.frTreeID, TzRemoveConstraint.Auto)]
		[TzDescription("Link to FR/CF tree", TzRequieredState.requiered)]
		[TzCoincedenceField]
			frTreeFID,
		
		/// <summary>
		/// Links a view item to its parent item within the same tree. Unlike frTreeFID, it declares
		/// no join.
		/// </summary>
		[TzField("parentItemFID", TzFieldType.Integer1m)]
			parentItemFID,

		[TzField("itemOrder", TzFieldType.Integer0)]
			itemOrder,

		[TzField("name", TzFieldType.String, 1, 128)]
		[TzDescription("name", TzRequieredState.optional)]
		[TzCoincedenceField]
		[TzLocalizationAttribute(510132, "name")]
			name,

		[TzField("description", TzFieldType.String, 0, 256)]
		[TzDescription("description", TzRequieredState.optional)]
			description,

		[TzField("itemType", TzFieldType.Integer1m)]
			itemType,

		[TzField("isExapnded", TzFieldType.True)]
			isExapnded,
	}

	/// <summary>
	///	TzFRTreeViewFrnFilter: Foreign enums for TzFRTreeView	
	/// </summary>
	[TzSetupTable(TzTable.FRTreeView, true)]
	public enum TzFRTreeViewFrnFilter
	{
		/// <summary>
		/// The client is reached in two steps: through frTreeFID to the tree, then to the tree's
		/// clientFID.
		/// </summary>
		[TzReference("clientFID", TzFRTreeViewFilter.frTreeFID, TzFRTreeFilter.clientFID)]
		clientFID,

			/// <summary>
			/// IsNull supplies a value when the tree-view item has no formula-item row: an empty
			/// formula string, formulaType '0', and isDebit 1.
			/// </summary>
			[TzReference("formulaString", "IsNull(<?>, '')", TzFRTreeViewFilter.frTreeViewID, TzFRFormulaItemFilter.formulaString)]
			formulaString,

			[TzReference("formulaType", "IsNull(<?>, '0')", TzFRTreeViewFilter.frTreeViewID, TzFRFormulaItemFilter.formulaType)]
			formulaType,

			[TzReference("isDebit", "IsNull(<?>, 1)", TzFRTreeViewFilter.frTreeViewID, TzFRFormulaItemFilter.isDebit)]
			isDebit,

			/// <summary>
			/// The same defaulting applies to the group row: with no group item, isFound reads as
			/// 1.
			/// </summary>
			[TzReference("isFound", "IsNull(<?>, 1)", TzFRTreeViewFilter.frTreeViewID, TzFRGroupItemFilter.isFounds)]
			isFound,

			/// <summary>
			/// Unlike the fields above, decrease, increase and total have no IsNull default. They
			/// carry no substitute value when the item has no group row.
			/// </summary>
			[TzReference("decrease", TzFRTreeViewFilter.frTreeViewID, TzFRGroupItemFilter.decrease)]
			decrease,

			[TzReference("increase", TzFRTreeViewFilter.frTreeViewID, TzFRGroupItemFilter.increase)]
			increase,

			[TzReference("total", TzFRTreeViewFilter.frTreeViewID, TzFRGroupItemFilter.total)]
			total,

			/// <summary>
			/// This is the only member here declared as a plain field rather than a reference
			/// through frTreeViewID.
			/// </summary>
			[TzField("result", TzFieldType.Decimal0, false)]
			result,
	}


	/// <summary>
	/// Enum parameter used into field calculation
	/// </summary>
	public enum TzFieldParam
	{
		/// <summary> No parameter </summary>
		NONE = 0,

		/// <summary> ClientID filter for field </summary>
		clientFID,

		/// <summary> FiscalYear filter for field </summary>
		fiscalYearFID,

		/// <summary> Language FID for localization </summary>
		locLanguageFID,

		/// <summary> Account Area FID for filter </summary>
		accAreaFID,

		/// <summary> COA View FID for filtering </summary>
		coaViewFID,

		/// <summary> User FID </summary>
		userFID,

		/// <summary> User Group FID </summary>
		userGroupFID,

		/// <summary> any type (for tooglebutton) </summary>
		type,

		/// <summary> discount date </summary>
		discountDate,

		/// <summary> account FID </summary>
		accountFID,

		/// <summary> Transaction filter </summary>
		transactionType,
	}

	/// <summary>
	/// Enum of internal fields' types (used for importing/exporting)
	/// Used in TzFieldSetup.cs AND Data Objects
	/// </summary>
	public enum TzFieldType  // conversion is defined in the IMaintann and the object
	{
		/// <summary>
		/// The members take implicit values 0 to 19 in declaration order, as the trailing notes
		/// show. Inserting, removing or reordering a member shifts every later number, so any
		/// stored or compared numeric value would then map to a different type.
		/// </summary>
		False,				// = 0
		True,				// = 1
		String,				// = 2
		StringNoTrim,		// = 3
		Version,			// = 4
		Byte0,				// = 5
		Byte1,				// = 6
		Integer0,			// = 7
		Integer1,			// = 8
		Integer1m,			// = 9
		Decimal0,			// = 10
		Decimal1,			// = 11
		Decimal100,			// = 12
		DateTime,			// = 13
		Date,				// = 14
		DateMin,			// = 15
		DateMax,			// = 16
		SqlDateMin,			// = 17
		Guid,				// = 18
		Array				// = 19
	}

	/// <summary>
	/// Enum describing the types of files
	/// </summary>
	public enum TzFileEnum
	{
	// unknown
		Unknown = 0,

	// exe file type
		Exe,

	// dll file type
		Dll,

	// lng file type
		Lng,

	// llx file type
		Llx,

	// ocx file type
		Ocx,

	// cpl file type
		Cpl,

	// xml file type
		Xml,

		/// <summary>
		/// These members continue after Xml with implicit values ClientXML = 8, ReportXML = 9 and
		/// LocalizationXML = 10. Inserting before them renumbers them.
		/// </summary>
		ClientXML,

		ReportXML,

		LocalizationXML,
	}

	/// <summary>
	/// Delegate to be used for files processing
	/// </summary>
	/// <param name="e">File process event arg</param>
	public delegate void TzFileProcessEventHandler(TzFileProcessEventArg e);

	/// <summary>
	/// Enum of filters used to additionnaly
	/// </summary>
	public enum TzFilterDependentType
	{
		/// <summary>
		/// filter of type ClientID
		/// </summary>
		Client,

		/// <summary>
		/// filter of type FiscalYearID
		/// </summary>
		FiscalYear,
	}

	/// <summary>
	/// Enum used into fiscalyear DataView
	/// </summary>
	public enum TzFiscalYearDataView
	{
		[TzSelectField(true)]
		[TzItem(TzFiscalYearFilter.fiscalYearID)]
		fiscalYearID = 0,

		/// <summary>
		/// The second TzSelectField argument numbers the selected columns 0 to 8 across this enum.
		/// fiscalYearID, isFirst and resultAccountFID have no position argument.
		/// </summary>
		[TzSelectField(true, 0)]
		[TzTextCriteria(TzFilterDependentType.Client)]
		[TzOrderField]
		[TzItem(TzFiscalYearFilter.name)]
		name = 1,

		[TzSelectField(true, 1)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzFiscalYearFilter.dateFrom)]
		dateFrom = 2,

		[TzSelectField(true, 2)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzFiscalYearFilter.dateUntil)]
		dateUntil = 3,

		[TzSelectField(true, 3)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzFiscalYearFilter.docdateFrom)]
		docdateFrom = 4,

		[TzSelectField(true, 4)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzFiscalYearFilter.docdateUntil)]
		docdateUntil = 5,

		[TzSelectField(true, 5)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzFiscalYearFilter.closedFlag)]
		closedFlag = 6,

		/// <summary>
		/// Explicit values stop at closedFlag = 6, so this member and the ones after it count on
		/// implicitly: isFirst = 7, accountCode = 8, resultAccountFID = 9, modifyDate = 10,
		/// userName = 11.
		/// </summary>
		[TzSelectField(true)]
		[TzItem(TzFiscalYearFrnFilter.isFirst)]
			isFirst,

		[TzSelectField(true, 6)]
		[TzOrderField]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzItem(TzFiscalYearFrnFilter.accountCode)]
			accountCode,

		[TzSelectField(true)]
		[TzItem(TzFiscalYearFilter.resultAccountFID)]
			resultAccountFID,

		[TzSelectField(true, 7)]
		[TzOrderField]
		[TzTextCriteria(TzFilterDependentType.Client)]
		[TzItem(TzFiscalYearFilter.modifyDate)]
			modifyDate,

		[TzSelectField(true, 8)]
		[TzOrderField]
		[TzTextCriteria(TzFilterDependentType.Client)]
		[TzItem(TzFiscalYearFrnFilter.userName)]
			userName,
	}

	/// <summary>
	/// Enum filter for TzFiscalYearDataObject
	/// </summary>
	[TzSetupTable(TzTable.FiscalYear)]
	public enum TzFiscalYearFilter// Field ID + 1
	{
		[TzField("fiscalYearID", TzFieldType.Integer1m)]
		[TzDescription("FiscalYear unique identifier", TzRequieredState.requiered)]
        fiscalYearID,

		[TzField("clientFID", TzFieldType.Integer1m)]
		[TzJoin(TzClientFilter.clientID)]
		[TzDescription("Link to client", TzRequieredState.requiered)]
		[TzCoincedenceField]
		clientFID,

		[TzField("defDocumentNumberFID", TzFieldType.Integer1m)]
		[TzJoin(TzNumRangeFilter.numRangeID)]
		[TzDescription("Link to default Number Range", TzRequieredState.requiered)]
			defDocumentNumberFID,

		[TzField("defSimpleNumRangeFID", TzFieldType.Integer1m)]
		[TzDescription("Default number range of Simple Transction", TzRequieredState.optional)]
		defSimpleNumRangeFID,

		[TzField("defCompoundNumRangeFID", TzFieldType.Integer1m)]
		[TzDescription("Default number range of Compund Transction", TzRequieredState.optional)]
			defCompoundNumRangeFID,

		[TzField("defPurchaseInvoiceNumRangeFID", TzFieldType.Integer1m)]
		[TzDescription("Default number range of Purchase Invoice", TzRequieredState.optional)]
			defPurchaseInvoiceNumRangeFID,

		[TzField("defSalesInvoiceNumRangeFID", TzFieldType.Integer1m)]
		[TzDescription("Default number range of Sales Invoice", TzRequieredState.optional)]
			defSalesInvoiceNumRangeFID,

		[TzField("defPurchaseManualNumRangeFID", TzFieldType.Integer1m)]
		[TzDescription("Default number range of Purchase Manual Payment", TzRequieredState.optional)]
			defPurchaseManualNumRangeFID,

		[TzField("defSalesManualNumRangeFID", TzFieldType.Integer1m)]
		[TzDescription("Default number range of Sales Manual Payment", TzRequieredState.optional)]
			defSalesManualNumRangeFID,

		[TzField("defPurchasePaymentRunNumRangeFID", TzFieldType.Integer1m)]
		[TzDescription("Default number range of Purchase Payment Run", TzRequieredState.optional)]
			defPurchasePaymentRunNumRangeFID,

		[TzField("defSalesPaymentRunNumRangeFID", TzFieldType.Integer1m)]
		[TzDescription("Default number range of Sales  Payment Run", TzRequieredState.optional)]
			defSalesPaymentRunNumRangeFID,

		[TzField("defESRPaymentNumRangeFID", TzFieldType.Integer1m)]
		[TzDescription("Default number range of ESR Payment", TzRequieredState.optional)]
			defESRPaymentNumRangeFID,

		[TzField("defBudgetFID", TzFieldType.Integer1m)]
		[TzJoin(TzBudgetFilter.budgetID)]
		[TzDescription("Link to default budget", TzRequieredState.optional)]
			defBudgetFID,

		[TzField("resultAccountFID", TzFieldType.Integer1m)]
		[TzJoin(TzAccountFilter.accountID)]
		[TzDescription("Link to result Account", TzRequieredState.optional)]
			resultAccountFID,

		[TzField("name", TzFieldType.String, 1, 24)]
		[TzDescription("FiscalYear name", TzRequieredState.optional)]
		[TzLocalizationAttribute(510131, "name")]
			name,

		[TzField("dateFrom", TzFieldType.Date)]
		[TzDescription("FiscalYear date from", TzRequieredState.requiered)]
		[TzCoincedenceField]
		[TzXmlDateReplaceField(TzFiscalYearFilter.dateFrom)]
			dateFrom,

		[TzField("dateUntil", TzFieldType.Date)]
		[TzDescription("FiscalYear date until", TzRequieredState.requiered)]
		[TzCoincedenceField]
		[TzXmlDateReplaceField(TzFiscalYearFilter.dateUntil)]
			dateUntil,

		[TzField("docdateFrom", TzFieldType.Date)]
		[TzDescription("Date from which transactions can be created in FiscalYear", TzRequieredState.requiered)]
		[TzXmlDateReplaceField(TzFiscalYearFilter.docdateFrom)]
			docdateFrom,

		[TzField("docdateUntil", TzFieldType.Date)]
		[TzDescription("Date until which transactions can be created in FiscalYear", TzRequieredState.requiered)]
		[TzXmlDateReplaceField(TzFiscalYearFilter.docdateUntil)]
			docdateUntil,

		[TzField("closedFlag", TzFieldType.False)]
		[TzDescription("Shows is FiscalYear closed", TzRequieredState.optional)]
			closedFlag,

		[TzField("userFID", TzFieldType.Integer1m)]
		[TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Resolve)]
		[TzDescription("Link to user which edit instance last time", TzRequieredState.optional)]
			userFID,

		[TzField("modifyDate", TzFieldType.DateTime)]
		[TzDescription("Date of last instance modifying", TzRequieredState.optional)]
			modifyDate,

	}

	/// <summary>
	/// Embedded enum filter for TzFiscalYearDataObject
	/// </summary>
	[TzSetupTable(TzTable.FiscalYear, true)]
	public enum TzFiscalYearFrnFilter // Field ID + 1
	{
		/// <summary>
		/// isFirst is a field tied to a criteria filter, not a reference through a link. Its value
		/// comes from that filter rather than from a joined table column.
		/// </summary>
		[TzField("isFirst", TzFieldType.False, TzCriteriaFilter.fyIsFirst)]
			isFirst,

		/// <summary>
		/// The result account's code is reached through resultAccountFID, so it is only available
		/// where that link is set.
		/// </summary>
		[TzReference("accountCode", TzFiscalYearFilter.resultAccountFID, TzAccountFrnFilter.code)]
		[TzDescription("Code of linked result account", TzRequieredState.optional)]
			accountCode,

		/// <summary>
		/// The user name is reached through userFID, the user who last edited the fiscal year.
		/// </summary>
		[TzReference("userName", TzFiscalYearFilter.userFID, TzUserAccountFilter.name)]
		[TzDescription("Name of linked user", TzRequieredState.optional)]
		[TzValidationField]
			userName,
	}

	/// <summary>
	/// Enum filter for TzGlobalLoginDataObject
	/// </summary>
	[TzSetupTable(TzTable.GlobalLogin)]
	public enum TzGlobalLoginFilter
	{
		[TzField("login", TzFieldType.String)]
		login = 0,

		[TzField("password", TzFieldType.String)]
		password,

		[TzField("rsaPassword", TzFieldType.Array)]
		rsaPassword,

		[TzField("isCrypted", TzFieldType.False)]
		isCrypted,

		[TzField("isAutoClient", TzFieldType.False)]
		isAutoClient,

		[TzField("isDropUser", TzFieldType.False)]
		isDropUser,

		[TzField("isSSO", TzFieldType.False)]
		isSSO,

		[TzField("isSysLogin", TzFieldType.False)]
		isSysLogin,

		[TzField("autoSetContraAccount", TzFieldType.True)]
		autoSetContraAccount,
	}

	/// <summary>
	/// Enumerator of the Access Areas
	/// </summary>
	public enum TzGroupAccessArea// prepared for ClientGroup
	{
        /// <summary>
        /// NONE is set to -1 so that SYSTEM takes 0 and the following members count up from there
        /// (SECURITY = 1 up to REPORTING = 10). The second attribute argument is a separate number
        /// and does not follow the enum value. For example, PAYABLES is 8 with argument 7, and
        /// BUDGETING is 9 with argument 9.
        /// </summary>
        [TzGroupAccessAreaAttribute(NONE, 0)]
		[TzLocalizationAttribute(533650, "None")]
		NONE = -1,

        [TzGroupAccessAreaAttribute(SYSTEM, 0)]
		[TzLocalizationAttribute(533651, "System")]
		SYSTEM = 0,

        [TzGroupAccessAreaAttribute(SECURITY, 0)]
		[TzLocalizationAttribute(533652, "Security")]
		SECURITY,

        [TzGroupAccessAreaAttribute(CLIENT, 1)]
		[TzLocalizationAttribute(533653, "Client")]
		CLIENT,

        [TzGroupAccessAreaAttribute(MASTER_DATA, 2)]
		[TzLocalizationAttribute(533654, "Master Data")]
		MASTER_DATA,
        
        [TzGroupAccessAreaAttribute(COA, 3)]
		[TzLocalizationAttribute(533655, "COA")]
		COA,

        [TzGroupAccessAreaAttribute(PARTY_ADDRESS, 4)]
		[TzLocalizationAttribute(533656, "Party/Address")]
		PARTY_ADDRESS,

        [TzGroupAccessAreaAttribute(GENERAL_LEDGER, 5)]
		[TzLocalizationAttribute(533657, "General Ledger")]
		GENERAL_LEDGER,

        [TzGroupAccessAreaAttribute(RECEIVABLES, 6)]
		[TzLocalizationAttribute(533658, "Receivables")]
		RECEIVABLES,

        [TzGroupAccessAreaAttribute(PAYABLES, 7)]
		[TzLocalizationAttribute(533659, "Payables")]
		PAYABLES,
        
        [TzGroupAccessAreaAttribute(BUDGETING, 9)]
		[TzLocalizationAttribute(533660, "Budgeting")]
		BUDGETING,

        [TzGroupAccessAreaAttribute(REPORTING, 10)]
		[TzLocalizationAttribute(533661, "Reporting")]
		REPORTING,
	}

	/// <summary>
	/// Enum of import kind
	/// </summary>
	public enum TzImportKind // same item list as TzExportKind
	{
		/// <summary>
		/// Mirrors TzExportKind position by position. Keep both lists identical in names and order.
		/// </summary>
		FULL_CLIENT = 0,
		FISCAL_YEAR,
		PARTY,
		CUSTOM,
	}

	/// <summary>
	/// Enum of import source
	/// </summary>
	public enum TzImportSource
	{
		/// <summary> XML file </summary>
		XML = 0,

		/// <summary> SESAM </summary>
		SESAM,

		/// <summary> TAF file </summary>
		TAF,

		/// <summary> CSV file </summary>
		CSV,
	}


	/// <summary>
	/// Enumeration to define importer states
	/// </summary>
	public enum TzImporterState
	{
		/// <summary>
		/// The states are numbered 0 to 2 in the order START, PROCESS, STOP.
		/// </summary>
		START = 0,

		PROCESS,

		STOP,
	}

	/// <summary>
	/// Enum used into interest DataView
	/// </summary>
	public enum TzInterestDataView
	{
		[TzSelectField(true)]
		[TzItem(TzInterestFilter.interestID)]
		interestID = 0,

		/// <summary>
		/// The name is the first selectable column (position 0) and the only one in this view that
		/// is used for text criteria and ordering.
		/// </summary>
		[TzSelectField(true, 0)]
		[TzTextCriteria(TzFilterDependentType.Client)]
		[TzOrderField]
		[TzItem(TzInterestFilter.name)]
		name = 1,
	}


	/// <summary>
	/// Enum filter for TzInterestDataObject
	/// </summary>
	[TzSetupTable(TzTable.Interest)]
	public enum TzInterestFilter
	{
		/// <summary>
		/// The interest identifier is the join target of TzInterestRateFilter.interestFID.
		/// </summary>
		[TzField("interestID", TzFieldType.Integer1m)]
		[TzDescription("Interest unique identifier", TzRequieredState.requiered)]
			interestID = 0,

		[TzField("clientFID", TzFieldType.Integer1m)]
		[TzJoin(TzClientFilter.clientID)]
		[TzDescription("Link to Client", TzRequieredState.requiered)]
		[TzCoincedenceField]
			clientFID,

		[TzField("name", TzFieldType.String, 1, 22)]
		[TzDescription("Interest name", TzRequieredState.optional)]
		[TzCoincedenceField]
			name,
	}


	/// <summary>
	/// Enum filter for TzInterestRateDataObject
	/// </summary>
	[TzSetupTable(TzTable.InterestRate)]
	public enum TzInterestRateFilter
	{
		[TzField("interestRateID", TzFieldType.Integer1m)]
		[TzDescription("InterestRate unique identifier", TzRequieredState.optional)]
			interestRateID = 0,

		/// <summary>
		/// Marked AlwaysExportable, meaning, per TzExportFieldKind, this field is always exported,
		/// so rates always carry their link to the parent interest.
		/// </summary>
		[TzField("interestFID", TzFieldType.Integer1m)]
		[TzJoin(TzInterestFilter.interestID, TzRemoveConstraint.Auto)]
		[TzDescription("Link to Interest", TzRequieredState.requiered)]
		[TzExportField(TzExportFieldKind.AlwaysExportable)]
		[TzCoincedenceField]
			interestFID,

		[TzField("debitInterest", TzFieldType.Decimal0)]
		[TzDescription("Debit Interest Rate", TzRequieredState.optional)]
		[TzCoincedenceField]
			debitInterest,

		[TzField("creditInterest", TzFieldType.Decimal0)]
		[TzDescription("Credit Interest Rate", TzRequieredState.optional)]
		[TzCoincedenceField]
			creditInterest,

		[TzField("fromDate", TzFieldType.Date)]
		[TzDescription("InterestRate date from", TzRequieredState.requiered)]
		[TzCoincedenceField]
			fromDate,
	}

	/// <summary>
	/// Embedded enum filter for TzInterestRateDataObject
	/// </summary>
	[TzSetupTable(TzTable.InterestRate, true)]
	public enum TzInterestRateFrnFilter
	{
		/// <summary>
		/// Interest rates reach their client only indirectly: through interestFID to the interest's
		/// clientFID.
		/// </summary>
		[TzReference("clientFID", TzInterestRateFilter.interestFID, TzInterestFilter.clientFID)]
			clientFID,

		/// <summary>
		/// The interest name is likewise read through interestFID and is marked as a validation
		/// field.
		/// </summary>
		[TzReference("name", TzInterestRateFilter.interestFID, TzInterestFilter.name)]
		[TzDescription("Name of interest to which interest rate is linked", TzRequieredState.optional)]
		[TzValidationField]
			name,
	}
}
