using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using IxtaVik;
using PelvaTor;

namespace DradaVel
{
	/// <summary>
	/// Class Manager.
	/// </summary>
	[ComVisible(true)]
	[Guid("C57A442A-5703-4561-AAFF-C285CE3A99AC")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IManager))]
	public class Manager : IManager, IDisposable
	{
		/// <summary>
		/// Класс, реализующий основной интерфейс
		/// </summary>
		private TzClientManager manager = null;

		/// <summary>
		/// Событие, которое генериться при обновлении глобального объекта
		/// </summary>
		private QueryEventHandler		globalClientsUpdatedHandlers = null;

		public event QueryEventHandler OnSystemGlobalClientsUpdated
		{
			// Synchronized locks on this instance, so adding and removing handlers from different
			// threads does not lose a delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				globalClientsUpdatedHandlers += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				globalClientsUpdatedHandlers -= value;
			}
		}

		#region All PRIVATE memvers of Manager

		/// <summary>
		/// Флаг, устанавливающий автоматическую инициализацию системных таблиц
		/// </summary>
		private bool useDefaults = true;

		/// <summary>
		/// HashTable счетов
		/// </summary>
		private Hashtable hashAccounts = new Hashtable();

		/// <summary>
		/// HashTable центров затрат
		/// </summary>
		private Hashtable hashCostCenters = new Hashtable();

		/// <summary>
		/// HashTable валют
		/// </summary>
		private Hashtable hashCurrencies = new Hashtable();

		/// <summary>
		/// HashTable стран
		/// </summary>
		private Hashtable hashCountries = new Hashtable();

		/// <summary>
		/// HashTable языков
		/// </summary>
		private Hashtable hashLanguages = new Hashtable();

		/// <summary>
		/// HashTable банков
		/// </summary>
		private Hashtable hashBanks = new Hashtable();

		/// <summary>
		/// HashTable банковских счетов
		/// </summary>
		private Hashtable hashBankAccounts = new Hashtable();

		/// <summary>
		/// HashTable нумераторов
		/// </summary>
		private Hashtable hashNumRanges = new Hashtable();

		/// <summary>
		/// HashTable кодов НДС
		/// </summary>
		private Hashtable hashVATs = new Hashtable();

		/// <summary>
		/// HashTable типов платежей
		/// </summary>
		private Hashtable hashPayTypes = new Hashtable();

		/// <summary>
		/// HashTable условий оплаты
		/// </summary>
		private Hashtable hashPayTerms = new Hashtable();

		#endregion

		#region All INTERNAL memvers of Manager

		internal DataList		clientList		= new DataList();
		internal DataList		accountList		= new DataList();
		internal DataList		costCenterList	= new DataList();
		internal DataList		currencyList	= new DataList();
		internal DataList		countryList		= new DataList();
		internal DataList		languageList	= new DataList();
		internal DataList		bankList		= new DataList();
		internal DataList		bankAccountList	= new DataList();
		internal DataList		numRangeList	= new DataList();
		internal DataList		vatList			= new DataList();
		internal DataList		payTypeList		= new DataList();
		internal DataList		payTermList		= new DataList();
		internal DataList		partyList		= new DataList();
		internal DataList		transactionList	= new DataList();
		internal DataList		invoiceList		= new DataList();

		internal ClientRow			client			= new ClientRow();
		internal FiscalYearRow		fiscalYear		= new FiscalYearRow();
		internal VATPeriodRow		vatPeriod		= new VATPeriodRow();

		#endregion
		
		/// <summary>
		/// Создается новый экземпляр <see cref="Manager"/>.
		/// </summary>
		public Manager()
		{
			Init();
		}

		#region IManager implementation

		/// <summary>
		/// Возвращает/устанавливает признак разрешения подключения клиентов с несоответстующими версиями
		/// </summary>
		public bool AllowNonCompatibleLogin
		{
			get { return manager.AllowNonCompatibleLogin; }
			set { manager.AllowNonCompatibleLogin = value; }
		}

		/// <summary>
		/// Возвращает результат сравнения версии сервера и версии клиента
		/// </summary>
		public int CompatibleResult
		{
			get { return manager.CompatibleResult; }
			set { manager.CompatibleResult = value; }
		}

		/// <summary>
		/// Флаг, указывающий, залогинен ли пользователь
		/// </summary>
		public bool IsLogined
		{
			get
			{
				return manager.IsLogined;
			}
		}

		/// <summary>
		/// Флаг, устанавливающий автоматическую инициализацию системных таблиц
		/// </summary>
		public bool UseDefaults
		{
			get{return useDefaults;}
			set{useDefaults = value;}
		}
		
		/// <summary>
		/// All client databases
		/// </summary>
		public IData Clients
		{
			get{return clientList;}
		}

		/// <summary>
		/// Корпоративный план счетов
		/// </summary>
		public IData Accounts
		{
			get{return accountList;}
		}

		/// <summary>
		/// Перечень справочника центров затрат
		/// </summary>
		public IData CostCenters
		{
			get{return costCenterList;}
		}

		/// <summary>
		/// Перечень справочника валют
		/// </summary>
		public IData Currencies
		{
			get{return currencyList;}
		}

		/// <summary>
		/// Перечень странскзких кодов
		/// </summary>
		public IData Countries
		{
			get{return countryList;}
		}

		/// <summary>
		/// Перечень справочника языков
		/// </summary>
		public IData Languages
		{
			get{return languageList;}
		}

		/// <summary>
		/// Перечень справочника банков
		/// </summary>
		public IData Banks
		{
			get{return bankList;}
		}

		/// <summary>
		/// Перечень справочника банковских счетов
		/// </summary>
		public IData BankAccounts
		{
			get{return bankAccountList;}
		}

		/// <summary>
		/// Перечень справочника кодов учетной политики
		/// </summary>
		public IData NumRanges
		{
			get{return numRangeList;}
		}

		/// <summary>
		/// Перечень справочника условий оплаты
		/// </summary>
		public IData PayTerms
		{
			get{return payTermList;}
		}

		/// <summary>
		/// Перечень видов платежей
		/// </summary>
		public IData PayTypes
		{
			get{return payTypeList;}
		}

		/// <summary>
		/// Перечень справочника классификации НДС
		/// </summary>
		public IData VATCodes
		{
			get{return vatList;}
		}

		/// <summary>
		/// Перечень контрагентов
		/// </summary>
		public IData Parties
		{
			get{return partyList;}
		}

		/// <summary>
		/// Перечень бухгалтерских операций
		/// </summary>
		public IData Transactions
		{
			get{return transactionList;}
		}

		/// <summary>
		/// Перечень финвнсовых документов
		/// </summary>
		public IData Invoices
		{
			get{return invoiceList;}
		}

		/// <summary>
		/// Активный клиент
		/// </summary>
		public IClient Client
		{
			get{return client;}
		}

		/// <summary>
		/// Активный финансовый год
		/// </summary>
		public IFiscalYear FiscalYear
		{
			get{return fiscalYear;}
		}

		/// <summary>
		/// Активный отчетный период по НДС
		/// </summary>
		public IVATPeriod VatPeriod
		{
			get{return vatPeriod;}
		}

		/// <summary>
		/// Свойство, указывающее, дропнулись ли при загрузке системные таблицы
		/// </summary>
		public bool IsDropUser
		{
			get{return manager.IsDropUser;}
			set{manager.IsDropUser = value;}
		}

		/// <summary>
		/// Устанавливает/сбрасывает использование курсора ожидания на время загрузки ответа сервера
		/// </summary>
		public bool UseWaitCursor
		{
			get{return manager.UseWaitCursor;}
			set{manager.UseWaitCursor = value;}
		}

		/// <summary>
		/// Устанавливает/сбрасывает использование Application.DoEvents()
		/// </summary>
		public bool UseAppDoEvents
		{
			get{return manager.UseAppDoEvents;}
			set{manager.UseAppDoEvents = value;}
		}

		/// <summary>
		/// Установка и сброс автоматической проставки контрсчета в транзакции и в документах
		/// </summary>
		public bool AutoSetContraAccount
		{
			get { return manager.AutoSetContraAccount; }
			set { manager.AutoSetContraAccount = value; }
		}

		/// <summary>
		/// Производит логин (Соединение с сервером, договор о крипте, авторизация)
		/// </summary>
		/// <param name="ip">IP адрес сервера</param>
		/// <param name="userName">Имя пользователя</param>
		/// <param name="password">Пароль</param>
		/// <param name="msg">Выходной параметр. Сообщение об ошибке.</param>
		/// <returns>Результат операции</returns>
		public bool Login(string ip, string userName, string password, out string msg)
		{
			msg = string.Empty;
			// msg receives the connect error or the login error. A failed login disconnects again,
			// so the result depends only on IsLogined.
			if (manager.Connect(ip, out msg))
			{
				//Авторизация пользователя
				if (!manager.Login(userName, password, new byte[0], false, useDefaults, out msg))
				{
					manager.Disconnect();
				}
			}
			return manager.IsLogined;
		}

		/// <summary>
		/// Завершение работы с сервером (Разлогинивание пользователя с обнулением всех идентификаторов)
		/// </summary>
		/// <returns>Результат операции</returns>
		public int Logout()
		{
			TzCommandError result = TzCommandError.OK;
			// Logout is sent only when logged in, but the disconnect also runs after a connection
			// with a failed login, so the socket is never left open.
			if (IsLogined)
			{
				//Отсылаем серверу запрос о разрыве соединения
				result = manager.Logout();
			}
			if (manager.IsConnected)
			{
				manager.Disconnect();
			}
			return (int)result;
		}

		/// <summary>
		/// Загрузка перечня активных клиентов и фирменного клиента, финансового года и отчетного периода по НДС
		/// из глобального объекта
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadGlobalClients()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_GLOBAL_CLIENTS_GET ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							LoadGlobalClients( readQuery );
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Возвращает сообщение об ошибке по коду
		/// </summary>
		/// <param name="errorCode">Код ошибки</param>
		/// <returns>
		/// Строка, содержащая сообщение об ошибке.
		/// Если строка пустая, то обработка ошибки должна происходить на стороне программного комплекса, вызывающего данный метод
		/// </returns>
		public string GetErrorMessage(int errorCode)
		{
			// The cast through UInt16 keeps only the low 16 bits, so for example 65537 maps to the
			// same error as 1.
			TzCommandError error = (TzCommandError)(UInt16)errorCode;
			return manager.GetErrorMessage(error);
		}

		/// <summary>
		/// Возвращает последнюю ошибку с заголовком, сообщением и описанием
		/// </summary>
		public int GetLastError(out string caption, out string message, out string description)
		{
			return (int)manager.GetLastError(out caption, out message, out description);
		}

		/// <summary>
		/// Передача активного клиента в глобальный объект
		/// </summary>
		/// <param name="client">Объект клиента</param>
		/// <returns>Результат операции</returns>
		public int SetGlobalClient(IClient client)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_GLOBAL_CLIENT_SET ) )
				{
					DataTable table = query.DS.Tables.Add("Current");
					table.Columns.Add("currClientFID", typeof (System.Int32));
					DataRow row = table.NewRow();				
					row["currClientFID"] = client.ID;
					table.Rows.Add(row);

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dtCur = readQuery.DS.Tables["Current"];
							DataTable dtClient = readQuery.DS.Tables["Client"];
							DataTable dtFiscalYear = readQuery.DS.Tables["FiscalYear"];
							DataTable dtVatPeriod = readQuery.DS.Tables["VATPeriod"];

							int currClientID = (int)dtCur.Rows[0]["currClientFID"];
							int currFiscalYearID = (int)dtCur.Rows[0]["currFiscalYearFID"];
							int currVatPeriodID = (int)dtCur.Rows[0]["currVatPeriodFID"];

							// The caller's object becomes the active client. This cast throws for
							// an IClient implemented outside this assembly, and the catch then
							// reports INTERNAL_API_EXCEPTION.
							this.client = (ClientRow)client;
							this.client.Reset();
							// Only the first "Client" row is imported. The reply's currClientFID
							// is read but not compared with it.
							this.client.Import(dtClient.Rows[0]);

							//empty season
							this.client.fiscalYears.Clear();
							// little season
							fiscalYear.Reset();
							// fill all AND current season
							foreach(DataRow row1 in dtFiscalYear.Rows)
							{
								FiscalYearRow year = new FiscalYearRow();
								year.Import(row1);
								this.client.fiscalYears.Add(year);

								if (year.ID == currFiscalYearID)
								{
									fiscalYear.Import(row1);
								}
							}

							//empty list
							this.client.vatPeriods.Clear();
							// little season
							vatPeriod.Reset();
							// fill all AND current season
							foreach(DataRow row2 in dtVatPeriod.Rows)
							{
								VATPeriodRow period = new VATPeriodRow();
								period.Import(row2);	
								this.client.vatPeriods.Add(period);
								// If no period matches currVatPeriodFID, vatPeriod stays reset,
								// not stale.
								if (period.ID == currVatPeriodID)
								{
									vatPeriod.Import(row2);	
								}
							}	
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Передача активного финансового года в глобальный объект
		/// </summary>
		/// <param name="fiscalYear">Объект финансового года</param>
		/// <returns>Результат операции</returns>
		public int SetGlobalFiscalYear(IFiscalYear fiscalYear)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_GLOBAL_FISCALYEAR_SET ) )
				{
					DataTable table = query.DS.Tables.Add("Current");
					table.Columns.Add("currFiscalYearFID", typeof (System.Int32));
					DataRow row = table.NewRow();				
					row["currFiscalYearFID"] = fiscalYear.ID;
					table.Rows.Add(row);

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dtCur = readQuery.DS.Tables["Current"];
							DataTable dtFiscalYear = readQuery.DS.Tables["FiscalYear"];
							DataTable dtVatPeriod = readQuery.DS.Tables["VATPeriod"];

							int currFiscalYearID = (int)dtCur.Rows[0]["currFiscalYearFID"];
							int currVatPeriodID = (int)dtCur.Rows[0]["currVatPeriodFID"];

							// The caller's object replaces the active fiscal year. The client's
							// fiscalYears list is not updated here.
							this.fiscalYear = (FiscalYearRow)fiscalYear;
							this.fiscalYear.Reset();
							this.fiscalYear.Import( dtFiscalYear.Rows[0] );

							vatPeriod.Reset();
							// Changing the fiscal year also replaces the active VAT period with
							// the first row the server returns; currVatPeriodID is read but not
							// used to choose the row.
							vatPeriod.Import( dtVatPeriod.Rows[0] ); 
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Передача активного отчетного период по НДС в глобальный объект
		/// </summary>
		/// <param name="vatPeriod">Объект отчетного периода по НДС</param>
		/// <returns>Результат операции</returns>
		public int SetGlobalVATPeriod(IVATPeriod vatPeriod)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_GLOBAL_VATPERIOD_SET ) )
				{
					DataTable table = query.DS.Tables.Add("Current");
					table.Columns.Add("currVatPeriodFID", typeof (System.Int32));
					DataRow row = table.NewRow();				
					row["currVatPeriodFID"] = vatPeriod.ID;
					table.Rows.Add(row);

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dtCur = readQuery.DS.Tables["Current"];
							DataTable dtVatPeriod = readQuery.DS.Tables["VATPeriod"];

							int currVatPeriodID = (int)dtCur.Rows[0]["currVatPeriodFID"];

							// The caller's object becomes the active period. client.vatPeriods
							// keeps its earlier entries.
							this.vatPeriod = (VATPeriodRow)vatPeriod;
							this.vatPeriod.Reset();
							this.vatPeriod.Import(dtVatPeriod.Rows[0]);
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Спавочник счетов плана счетов корпорации с оборотами за период activeClient.ActiveFiscalYear.DateFrom
		/// по activeClient.ActiveFiscalYear.DateUntil
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadAccountsByDates(DateTime dateFrom, DateTime dateUntil)
		{
			return LoadAccountsCore(dateFrom, dateUntil);
		}

		/// <summary>
		/// Спавочник счетов плана счетов корпорации
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadAccounts()
		{
			return LoadAccountsCore(DateTime.MinValue, DateTime.MinValue);
		}

		/// <summary>
		/// Спавочник центров затрат
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadCostCenters()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_COSTCENTERS_GET ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							TzDataTable dtCenters = new TzDataTable(TzTable.CostCenter, readQuery.DS);
							TzDataTable dtMethods = new TzDataTable(TzTable.CostCenterMethod, readQuery.DS);
							
							costCenterList.Clear();
							hashCostCenters.Clear();

							foreach(TzDataRow rowCenter in dtCenters.Rows)
							{
								CostCenterRow center = new CostCenterRow();
								center.Import(rowCenter);
								costCenterList.Add(center);
								hashCostCenters.Add(center.Code, center);

								// Every method row is checked for every center, so the cost grows
								// as centers × methods.
								foreach(TzDataRow rowMethod in dtMethods.Rows)
								{
									if (rowMethod[TzCostCenterMethodFilter.costCenterMasterFID].IntValue == center.ID)
									{
										CostCenterMethodRow method = new CostCenterMethodRow();
										method.Import(rowMethod);
										center.Methods.Add( method );
									}
								}
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Спавочник валют
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadCurrencies()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_MD_CURRENCIES_GET ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt = readQuery.DS.Tables["Currency"];
							
							currencyList.Clear();
							hashCurrencies.Clear();

							foreach(DataRow row in dt.Rows)
							{
								CurrencyRow currency = new CurrencyRow();
								currency.Import(row);
								currencyList.Add(currency);
								// Currencies are keyed by IsoCode, bank accounts by Name and pay
								// types by Name, not by Code; the Find methods for them must be
								// given those values.
								hashCurrencies.Add(currency.IsoCode, currency);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Спавочник стран
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadCountries()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_MD_COUNTRIES_GET ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt = readQuery.DS.Tables["Country"];
							
							countryList.Clear();
							hashCountries.Clear();

							foreach(DataRow row in dt.Rows)
							{
								CountryRow country = new CountryRow();
								country.Import(row);
								countryList.Add(country);
								hashCountries.Add(country.Code, country);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Спавочник языков.
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadLanguages()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_MD_LANGUAGES_GET ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt = readQuery.DS.Tables["Language"];
							
							languageList.Clear();
							hashLanguages.Clear();

							foreach(DataRow row in dt.Rows)
							{
								LanguageRow language = new LanguageRow();
								language.Import(row);
								languageList.Add(language);
								hashLanguages.Add(language.Code, language);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Справочник банков.
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadBanks()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_MD_BANKS_GET ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt = readQuery.DS.Tables["Bank"];
							
							bankList.Clear();
							hashBanks.Clear();

							foreach(DataRow row in dt.Rows)
							{
								BankRow bank = new BankRow();
								bank.Import(row);
								bankList.Add(bank);
								hashBanks.Add(bank.Code, bank);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Справочник банковских счетов.
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadBankAccounts()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_MD_BANKACCOUNTS_GET ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt = readQuery.DS.Tables["BankAccount"];
							
							bankAccountList.Clear();
							hashBankAccounts.Clear();

							foreach(DataRow row in dt.Rows)
							{
								BankAccountRow bankAccount = new BankAccountRow();
								bankAccount.Import(row);
								bankAccountList.Add(bankAccount);
								hashBankAccounts.Add(bankAccount.Name, bankAccount);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Справочник учетной политики.
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadNumRanges()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_MD_NUMRANGES_GET ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt = readQuery.DS.Tables["NumRange"];
							
							numRangeList.Clear();
							hashNumRanges.Clear();

							foreach(DataRow row in dt.Rows)
							{
								NumRange numRange = new NumRange();
								numRange.Import(row);
								numRangeList.Add(numRange);
								hashNumRanges.Add(numRange.Code, numRange);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Справочник условий оплаты.
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadPayTerms()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				string linkName = TzAttributProvider.GetShortName( TzPayTermDetailFilter.payTermFID );

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_MD_PAYTERMS_GET ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dtTerm = readQuery.DS.Tables["PayTerm"];
							DataTable dtDetail = readQuery.DS.Tables["PayTermDetail"];
							
							payTermList.Clear();
							hashPayTerms.Clear();

							foreach(DataRow rowTerm in dtTerm.Rows)
							{
								PayTerm term = new PayTerm();
								term.Import(rowTerm);
								payTermList.Add(term);
								hashPayTerms.Add(term.Code, term);

								// The filter is built as "<short name of PayTermFID> = <ID>", for
								// example "X = 12" for term ID 12, so the details of each term are
								// matched by ID.
								DataRow[] rows = dtDetail.Select( linkName + " = " + term.ID, "" );
								foreach(DataRow rowDetail in rows)
								{
									PayTermDetail detail = new PayTermDetail();
									detail.Import(rowDetail);
									term.details.Add(detail);
								}
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Справочник видов платежа
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadPayTypes()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_MD_PAYTYPES_GET ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt = readQuery.DS.Tables["PayType"];
							payTypeList.Clear();
							hashPayTypes.Clear();

							foreach(DataRow row in dt.Rows)
							{
								PayType type = new PayType();
								type.Import(row);
								payTypeList.Add(type);
								hashPayTypes.Add(type.Name, type);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Справочник классифтикации по НДС.
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadVATCodes()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_MD_VATCODES_GET ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt = readQuery.DS.Tables["VAT"];
							vatList.Clear();
							hashVATs.Clear();

							foreach(DataRow row in dt.Rows)
							{
								VAT vat = new VAT();
								vat.Import(row);
								vatList.Add(vat);
								hashVATs.Add(vat.Code, vat);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Поиск объекта счета по коду
		/// </summary>
		/// <param name="accountCode">Код счета</param>
		/// <returns>Объект счета, Null - если счет не найден.</returns>
		public IAccount FindAccount(string accountCode)
		{
			// The lazy load only runs while the table is empty. A code that is simply absent
			// returns null without reloading, and a failed load leaves the table empty, so every
			// later lookup asks the server again.
			if (hashAccounts.Count == 0) LoadAccounts();
			if (hashAccounts.ContainsKey(accountCode)) return (IAccount)hashAccounts[accountCode];
			return null;
		}

		/// <summary>
		/// Поиск идентификатора счета по коду
		/// </summary>
		/// <param name="accountCode">Код счета</param>
		/// <returns>идентификатор счета, -1 - если счет не найден.</returns>
		public int FindAccountID(string accountCode)
		{
			IAccount account = FindAccount(accountCode);
			if (account != null) return account.ID;
			return -1;
		}

		/// <summary>
		/// Поиск объекта центра затрат по коду
		/// </summary>
		/// <param name="ccCode">Код центра затрат</param>
		/// <returns>Объект центра затрат, Null - если счет не найден.</returns>
		public ICostCenter FindCostCenter(string ccCode)
		{
			if (hashCostCenters.Count == 0) LoadCostCenters();
			if (hashCostCenters.ContainsKey(ccCode)) return (ICostCenter)hashCostCenters[ccCode];
			return null;
		}

		/// <summary>
		/// Поиск идентификатора центра затрат по коду
		/// </summary>
		/// <param name="ccCode">Код центра затрат</param>
		/// <returns>идентификатор центра затрат, -1 - если счет не найден.</returns>
		public int FindCostCenterID(string ccCode)
		{
			ICostCenter costCenter = FindCostCenter(ccCode);
			if (costCenter != null) return costCenter.ID;
			return -1;
		}

		/// <summary>
		/// Поиск объекта валюты по коду IsoCode
		/// </summary>
		/// <param name="isoCode">IsoCode валюты</param>
		/// <returns>Объект валюты, Null - если валюта не найдена.</returns>
		public ICurrency FindCurrency(string isoCode)
		{
			if (hashCurrencies.Count == 0) LoadCurrencies();
			if (hashCurrencies.ContainsKey(isoCode)) return (ICurrency)hashCurrencies[isoCode];
			return null;
		}

		/// <summary>
		/// Поиск идентификатора валюты по коду IsoCode
		/// </summary>
		/// <param name="isoCode">IsoCode валюты</param>
		/// <returns>идентификатор валюты, -1 - если валюта не найдена.</returns>
		public int FindCurrencyID(string isoCode)
		{
			ICurrency currency = FindCurrency(isoCode);
			if (currency != null) return currency.ID;
			return -1;
		}

		/// <summary>
		/// Поиск объекта страны по коду Code
		/// </summary>
		/// <param name="countryCode">Code валюты</param>
		/// <returns>Объект страны, Null - если страна не найдена.</returns>
		public ICountry FindCountry(string countryCode)
		{
			if (hashCountries.Count == 0) LoadCountries();
			if (hashCountries.ContainsKey(countryCode)) return (ICountry)hashCountries[countryCode];
			return null;
		}

		/// <summary>
		/// Поиск идентификатора страны по коду Code
		/// </summary>
		/// <param name="countryCode">Code страны</param>
		/// <returns>идентификатор страны, -1 - если страна не найдена.</returns>
		public int FindCountryID(string countryCode)
		{
			ICountry country = FindCountry(countryCode);
			if (country != null) return country.ID;
			return -1;
		}

		/// <summary>
		/// Поиск объекта языка по коду Code
		/// </summary>
		/// <param name="languageCode">Code языка</param>
		/// <returns>Объект языка, Null - если язык не найден.</returns>
		public ILanguage FindLanguage(string languageCode)
		{
			if (hashLanguages.Count == 0) LoadLanguages();
			if (hashLanguages.ContainsKey(languageCode)) return (ILanguage)hashLanguages[languageCode];
			return null;
		}

		/// <summary>
		/// Поиск идентификатора языка по коду Code
		/// </summary>
		/// <param name="languageCode">Code языка</param>
		/// <returns>идентификатор языка, -1 - если язык не найден.</returns>
		public int FindLanguageID(string languageCode)
		{
			ILanguage language = FindLanguage(languageCode);
			if (language != null) return language.ID;
			return -1;
		}

		/// <summary>
		/// Поиск объекта банка по коду Code
		/// </summary>
		/// <param name="bankCode">Code банка</param>
		/// <returns>Объект банка, Null - если банк не найден.</returns>
		public IBank FindBank(string bankCode)
		{
			if (hashBanks.Count == 0) LoadBanks();
			if (hashBanks.ContainsKey(bankCode)) return (IBank)hashBanks[bankCode];
			return null;
		}

		/// <summary>
		/// Поиск идентификатора банка по коду Code
		/// </summary>
		/// <param name="bankCode">Code банка</param>
		/// <returns>идентификатор банка, -1 - если банк не найден.</returns>
		public int FindBankID(string bankCode)
		{
			IBank bank = FindBank(bankCode);
			if (bank != null) return bank.ID;
			return -1;
		}

		/// <summary>
		/// Поиск объекта банковского счета по коду Name
		/// </summary>
		/// <param name="bankAccountName">Name банковского счета</param>
		/// <returns>Объект банковского счета, Null - если банковский счет не найден.</returns>
		public IBankAccount FindBankAccount(string bankAccountName)
		{
			if (hashBankAccounts.Count == 0) LoadBankAccounts();
			if (hashBankAccounts.ContainsKey(bankAccountName)) return (IBankAccount)hashBankAccounts[bankAccountName];
			return null;
		}

		/// <summary>
		/// Поиск идентификатора банковского счета по коду Name
		/// </summary>
		/// <param name="bankAccountName">Name банковского счета</param>
		/// <returns>идентификатор банковского счета, -1 - если банковский счет не найден.</returns>
		public int FindBankAccountID(string bankAccountName)
		{
			IBankAccount bankAccount = FindBankAccount(bankAccountName);
			if (bankAccount != null) return bankAccount.ID;
			return -1;
		}

		/// <summary>
		/// Поиск объекта кода учетной политики по коду Code
		/// </summary>
		/// <param name="numRangeCode">Code кода учетной политики</param>
		/// <returns>Объект кода учетной политики, Null - если код учетной политики не найден.</returns>
		public INumRange FindNumRange(string numRangeCode)
		{
			if (hashNumRanges.Count == 0) LoadNumRanges();
			if (hashNumRanges.ContainsKey(numRangeCode)) return (INumRange)hashNumRanges[numRangeCode];
			return null;
		}

		/// <summary>
		/// Поиск идентификатора кода учетной политики по коду Code
		/// </summary>
		/// <param name="numRangeCode">Code кода учетной политики</param>
		/// <returns>идентификатор кода учетной политики, -1 - если код учетной политики не найден.</returns>
		public int FindNumRangeID(string numRangeCode)
		{
			INumRange numRange = FindNumRange(numRangeCode);
			if (numRange != null) return numRange.ID;
			return -1;
		}

		/// <summary>
		/// Поиск объекта кода классификации по НДС по коду Code
		/// </summary>
		/// <param name="vatCode">Code классификации по НДС</param>
		/// <returns>Объект классификации по НДС, Null - если код классификации не найден.</returns>
		public IVAT FindVAT(string vatCode)
		{
			if (hashVATs.Count == 0) LoadVATCodes();
			if (hashVATs.ContainsKey(vatCode)) return (IVAT)hashVATs[vatCode];
			return null;
		}

		/// <summary>
		/// Поиск идентификатора классификации по коду Code
		/// </summary>
		/// <param name="vatCode">Code классификации по НДС</param>
		/// <returns>идентификатор классификации по НДС, -1 - если код классификации не найден.</returns>
		public int FindVATID(string vatCode)
		{
			IVAT vat = FindVAT(vatCode);
			if (vat != null) return vat.ID;
			return -1;
		}

		/// <summary>
		/// Поиск объекта вида платежа по Name вида
		/// </summary>
		/// <param name="payTypeName">Name вида платежа</param>
		/// <returns>Объект вида платежа, Null - если вид платежа не найден.</returns>
		public IPayType FindPayType(string payTypeName)
		{
			if (hashPayTypes.Count == 0) LoadPayTypes();
			if (hashPayTypes.ContainsKey(payTypeName)) return (IPayType)hashPayTypes[payTypeName];
			return null;
		}

		/// <summary>
		/// Поиск идентификатора вида платежа по Name вида
		/// </summary>
		/// <param name="payTypeName">Name вида платежа</param>
		/// <returns>идентификатор вида платежа, -1 - если вид платежа не найден.</returns>
		public int FindPayTypeID(string payTypeName)
		{
			IPayType payType = FindPayType(payTypeName);
			if (payType != null) return payType.ID;
			return -1;
		}

		/// <summary>
		/// Поиск объекта условия оплаты по Code условия
		/// </summary>
		/// <param name="payTermCode">Code условия оплаты</param>
		/// <returns>Объект условия оплаты, Null - если условие оплаты не найден.</returns>
		public IPayTerm FindPayTerm(string payTermCode)
		{
			if (hashPayTerms.Count == 0) LoadPayTerms();
			if (hashPayTerms.ContainsKey(payTermCode)) return (IPayTerm)hashPayTerms[payTermCode];
			return null;
		}

		/// <summary>
		/// Поиск идентификатора условия оплаты по Code условия 
		/// </summary>
		/// <param name="payTermCode">Code условия оплаты</param>
		/// <returns>идентификатор условия оплаты, -1 - если условие оплаты не найден.</returns>
		public int FindPayTermID(string payTermCode)
		{
			IPayTerm payTerm = FindPayTerm(payTermCode);
			if (payTerm != null) return payTerm.ID;
			return -1;
		}

		/// <summary>
		/// Заполнение атрибутов, связанных с ндс, у объекта проводки
		/// </summary>
		/// <param name="posting">Объект проводки с предварительно заполненными атрибутами</param>
		/// <param name="vat">Объект НДС</param>
		/// <returns>Результат операции</returns>
		public bool FillVATPosting(IPosting posting, IVAT vat)
		{
			if (posting == null || vat == null) return false;
			
			posting.VatFID = vat.ID;
			posting.VatAccountFID = vat.AccountFID;
			posting.VatPercent = vat.Rate;
            posting.VatQuote = vat.Quote;
			posting.IsInclusive = vat.IsInclusive;
			return true;
		}

		/// <summary>
		/// Заполнение атрибутов, связанных с ндс, у объекта проводки
		/// </summary>
		/// <param name="posting">Объект проводки с предварительно заполненными атрибутами</param>
		/// <param name="vatCode">Code классификации по НДС</param>
		/// <returns>Результат операции</returns>
		public bool FillVATPostingByCode(IPosting posting, string vatCode)
		{
			return FillVATPosting(posting, FindVAT(vatCode));
		}

		/// <summary>
		/// Возвращает на дату сальдо счета в валюте и выбранной валюте учетной системы по счету
		/// </summary>
		/// <param name="account">Заполненный объект счета</param>
		/// <param name="balance">Сальдо счета в валюте учетной системы</param>
		/// <param name="balanceFC">Cальдо счета в выбранной валюте</param>
		/// <returns>Результат операции</returns>
		public int GetAccountBalance(IAccount account, out decimal balance, out decimal balanceFC)
		{
			// Uses the active fiscal year's DateUntil; if no year was loaded, that is whatever a
			// reset FiscalYear holds.
			return GetAccountBalanceByDate(account, this.FiscalYear.DateUntil, out balance, out balanceFC);
		}

		/// <summary>
		/// Возвращает на дату сальдо счета в валюте и выбранной валюте учетной системы по счету
		/// </summary>
		/// <param name="account">Заполненный объект счета</param>
		/// <param name="date">Дата считаения баланса</param>
		/// <param name="balance">Сальдо счета в валюте учетной системы</param>
		/// <param name="balanceFC">Cальдо счета в выбранной валюте</param>
		/// <returns>Результат операции</returns>
		public int GetAccountBalanceByDate(IAccount account, DateTime date, out decimal balance, out decimal balanceFC)
		{
			balance = 0;
			balanceFC = 0;

			try
			{
				int accountID = -1;
				// A null account, as from FindAccount with an unknown code, is sent as ID -1; the
				// server decides what that returns.
				if (account != null)
				{
					accountID = account.ID;
				}

				// Unlike the other queries, this TzQuery is built without this and goes through
				// the public ProcessQuery wrapper.
				using(TzQuery query = new TzQuery( TzCommand.CMD_GET_ACCOUNT_CUSTOM_BALANCE ) )
				{
					DataTable table = new DataTable( "Account" );
					table.Columns.Add( "accountID", typeof( Int32 ) );
					table.Columns.Add( "date", typeof( DateTime ) );

					DataRow row = table.NewRow();
					row["accountID"] = accountID;
					row["date"] = date;
					table.Rows.Add( row );

					query.DS.Tables.Add( table );

					using ( TzQuery readQuery = ProcessQuery( query ) )
					{
						if (readQuery.Result == TzCommandError.OK)
						{
							table = readQuery.DS.Tables["Account"];
							
							// The direct decimal casts require the server to send non-null
							// decimals; DBNull throws and the method reports INTERNAL_API_EXCEPTION.
							balance = (decimal)table.Rows[0]["balance"];
							balanceFC = (decimal)table.Rows[0]["balanceFC"];
						}
						return (int)readQuery.Result;
					}
				}
			}
			catch(System.Exception)
			{
				return (int) TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Возвращает сальдо счета в валюте и выбранной валюте учетной системы по коду счета
		/// </summary>
		/// <param name="code">Код счета</param>
		/// <param name="balance">Сальдо счета в валюте учетной системы</param>
		/// <param name="balanceFC">Cальдо счета в выбранной валюте</param>
		/// <returns>Результат операции</returns>
		public int GetAccountBalanceByCode(string code, out decimal balance, out decimal balanceFC)
		{
			return GetAccountBalanceByDate(FindAccount(code), this.FiscalYear.DateUntil, out balance, out balanceFC);
		}

		/// <summary>
		/// Возвращает на дату сальдо счета в валюте и выбранной валюте учетной системы по коду счета
		/// </summary>
		/// <param name="code">Код счета</param>
		/// <param name="date">Дата считаения баланса</param>
		/// <param name="balance">Сальдо счета в валюте учетной системы</param>
		/// <param name="balanceFC">Cальдо счета в выбранной валюте</param>
		/// <returns>Результат операции</returns>
		public int GetAccountBalanceByCodeAndDate(string code, DateTime date, out decimal balance, out decimal balanceFC)
		{
			return GetAccountBalanceByDate(FindAccount(code), date, out balance, out balanceFC);
		}

		/// <summary>
		/// Справочник контрагентов клиента
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadParties()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_PARTIES_LOAD ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt = readQuery.DS.Tables["Party"];
							partyList.Clear();

							foreach(DataRow row in dt.Rows)
							{
								Party party = new Party();
								party.Import(row);
								partyList.Add(party);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Загрузка объекта контрагента
		/// </summary>
		/// <param name="party">Объект контрагента</param>
		/// <returns>Результат операции</returns>
		public int LoadParty(IParty party)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Party obj = (Party)party;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_PARTY_GET ) )
				{
					DataTable table = query.DS.Tables.Add("Party");
					table.Columns.Add("partyID", typeof (System.Int32));
					DataRow row = table.NewRow();				
					row["partyID"] = party.ID;
					table.Rows.Add(row);

					table = query.DS.Tables.Add("Settings");
					table.Columns.Add("withAdditionalData", typeof (bool));
					row = table.NewRow();				
					// Only the base tables are requested; debtor and creditor tables are still
					// read from the reply below.
					row["withAdditionalData"] = false;
					table.Rows.Add(row);

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt = readQuery.DS.Tables["Party"];
							DataTable partyPersons = readQuery.DS.Tables["PartyPerson"];
							DataTable debtor = readQuery.DS.Tables["Debtor"];
							DataTable debtorPersons = readQuery.DS.Tables["DebtorPerson"];
							DataTable debtorPayMethods = readQuery.DS.Tables["DebtorPayMethod"];
							DataTable creditor = readQuery.DS.Tables["Creditor"];
							DataTable creditorPersons = readQuery.DS.Tables["CreditorPerson"];
							DataTable creditorPayMethods = readQuery.DS.Tables["CreditorPayMethod"];
							obj.Reset();
							// An empty "Party" reply leaves the object reset and still returns
							// Success, so callers cannot tell "not found" from success by the
							// result code alone.
							if (dt.Rows.Count > 0)
							{
								obj.Import(dt.Rows[0]);
								// This assumes the reply has a "PartyPerson" row whenever a party
								// row exists; if it does not, the index throws and the catch
								// returns INTERNAL_API_EXCEPTION.
								obj.PersonRow.Import(partyPersons.Rows[0]);

								if (obj.IsHaveDebtor)
								{
									obj.DebtorRow.Import(debtor.Rows[0]);
									obj.DebtorRow.PersonRow.Import(debtorPersons.Rows[0]);

									foreach(DataRow row1 in debtorPayMethods.Rows)
									{
										PayMethod method = new PayMethod();
										method.Import(row1);
										obj.debtor.payMethodList.Add(method);
									}
								}
								else
								{
									obj.DebtorRow.Reset();
									obj.DebtorRow[TzDebtorFilter.partyFID].Value = obj.ID;
									obj.DebtorRow.PersonRow.PartyFID = obj.ID;
								}

								if (obj.IsHaveCreditor)
								{
									obj.CreditorRow.Import(creditor.Rows[0]);
									obj.CreditorRow.PersonRow.Import(creditorPersons.Rows[0]);

									foreach(DataRow row2 in creditorPayMethods.Rows)
									{
										PayMethod method = new PayMethod();
										method.Import(row2);
										obj.creditor.payMethodList.Add(method);
									}
								}
								else
								{
									obj.CreditorRow.Reset();
									obj.CreditorRow[TzCreditorFilter.partyFID].Value = obj.ID;
									obj.CreditorRow.PersonRow.PartyFID = obj.ID;
								}
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Сохранение объекта контрагента.
		/// </summary>
		/// <param name="party">Объект контрагента</param>
		/// <returns>Результат операции</returns>
		public int SaveParty(IParty party)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Party obj = (Party)party;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_PARTY_SAVE ) )
				{
					DataTable table1 = obj.ExportToDataTable();
					query.DS.Tables.Add(table1);

					DataTable table2 = obj.PersonRow.ExportToDataTable();
					query.DS.Tables.Add(table2);

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							table1 = readQuery.DS.Tables["Party"];
							table2 = readQuery.DS.Tables["Person"];

							obj.Reset();
							if (table1.Rows.Count > 0)
							{
								obj.Import(table1.Rows[0]);
								obj.PersonRow.Import(table2.Rows[0]);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Удаление объекта контрагента
		/// </summary>
		/// <param name="party">Объект контрагента</param>
		/// <returns>Результат операции</returns>
		public int DeleteParty(IParty party)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Party obj = (Party)party;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_PARTY_DELETE ) )
				{
					DataTable table = query.DS.Tables.Add("Party");
					table.Columns.Add("partyID", typeof (System.Int32));
					DataRow row = table.NewRow();				
					row["partyID"] = party.ID;
					table.Rows.Add(row);

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							obj.Reset();
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Поиск контрагента по его номеру.
		/// </summary>
		/// <param name="partyNum">Номер контрагента</param>
		/// <param name="party">Объект контрагента</param>
		/// <returns>Результат операции</returns>
		public int FindParty(int partyNum, out IParty party)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Party obj = new Party();
				party = obj;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_PARTY_FIND ) )
				{
					DataTable table = query.DS.Tables.Add("Party");
					table.Columns.Add("partyNum", typeof (System.Int32));
					DataRow row = table.NewRow();				
					row["partyNum"] = partyNum;
					table.Rows.Add(row);

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt = readQuery.DS.Tables["Party"];
							DataTable partyPersons = readQuery.DS.Tables["PartyPerson"];
							DataTable debtor = readQuery.DS.Tables["Debtor"];
							DataTable debtorPersons = readQuery.DS.Tables["DebtorPerson"];
							DataTable debtorPayMethods = readQuery.DS.Tables["DebtorPayMethod"];
							DataTable creditor = readQuery.DS.Tables["Creditor"];
							DataTable creditorPersons = readQuery.DS.Tables["CreditorPerson"];
							DataTable creditorPayMethods = readQuery.DS.Tables["CreditorPayMethod"];
							obj.Reset();
							// This differs from LoadParty: with no debtor or creditor, their rows
							// are not reset or linked to the party ID.
							if (dt.Rows.Count > 0)
							{
								obj.Import(dt.Rows[0]);
								obj.PersonRow.Import(partyPersons.Rows[0]);

								if (obj.IsHaveDebtor)
								{
									obj.DebtorRow.Import(debtor.Rows[0]);
									obj.DebtorRow.PersonRow.Import(debtorPersons.Rows[0]);

									foreach(DataRow row1 in debtorPayMethods.Rows)
									{
										PayMethod method = new PayMethod();
										method.Import(row1);
										obj.debtor.payMethodList.Add(method);
									}
								}

								if (obj.IsHaveCreditor)
								{
									obj.CreditorRow.Import(creditor.Rows[0]);
									obj.CreditorRow.PersonRow.Import(creditorPersons.Rows[0]);

									foreach(DataRow row2 in creditorPayMethods.Rows)
									{
										PayMethod method = new PayMethod();
										method.Import(row2);
										obj.creditor.payMethodList.Add(method);
									}
								}
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				// party was already assigned before the query; on an exception it is replaced by
				// null so COM callers do not get a half-filled object.
				party = null;
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Сохранение объекта "дебитор".
		/// </summary>
		/// <param name="debtor">Объект дебитора</param>
		/// <returns>Результат операции</returns>
		public int SaveDebtor(IDebtor debtor)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Debtor obj = (Debtor)debtor;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_PARTY_DEBTOR_SAVE ) )
				{
					DataTable table1 = obj.ExportToDataTable();
					query.DS.Tables.Add(table1);

					DataTable table2 = obj.PersonRow.ExportToDataTable();
					query.DS.Tables.Add(table2);

					// The pay method table is sent even when empty, so a save with no methods
					// still carries the table schema.
					DataTable table3 = new PayMethod().CreateTableSchema();
					foreach (PayMethod method in obj.payMethodList)
					{
						method.ExportToDataRow(table3);
					}
					query.DS.Tables.Add(table3);

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							table1 = readQuery.DS.Tables["Debtor"];
							table2 = readQuery.DS.Tables["Person"];
							table3 = readQuery.DS.Tables["PayMethod"];

							// The server's pay methods replace the ones in payMethodList.
							obj.Import(table1.Rows[0]);
							obj.PersonRow.Import(table2.Rows[0]);
							obj.payMethodList.Clear();

							foreach(DataRow row in table3.Rows)
							{
								PayMethod method = new PayMethod();
								method.Import(row);
								obj.payMethodList.Add(method);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Удаление объекта "дебитор"
		/// </summary>
		/// <param name="debtor">Объект дебитора</param>
		/// <returns>Результат операции</returns>
		public int DeleteDebtor(IDebtor debtor)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Debtor obj = (Debtor)debtor;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_PARTY_DEBTOR_DELETE ) )
				{
					DataTable table = query.DS.Tables.Add("Debtor");
					table.Columns.Add("partyFID", typeof (System.Int32));
					DataRow row = table.NewRow();				
					row["partyFID"] = debtor.PartyFID;
					table.Rows.Add(row);

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							obj.Reset();
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Сохранение объекта "кредитор".
		/// </summary>
		/// <param name="creditor">Объект кредитора</param>
		/// <returns>Результат операции</returns>
		public int SaveCreditor(ICreditor creditor)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Creditor obj = (Creditor)creditor;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_PARTY_CREDITOR_SAVE ) )
				{
					DataTable table1 = obj.ExportToDataTable();
					query.DS.Tables.Add(table1);

					DataTable table2 = obj.PersonRow.ExportToDataTable();
					query.DS.Tables.Add(table2);

					DataTable table3 = new PayMethod().CreateTableSchema();
					foreach (PayMethod method in obj.payMethodList)
					{
						method.ExportToDataRow(table3);
					}
					query.DS.Tables.Add(table3);

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							table1 = readQuery.DS.Tables["Creditor"];
							table2 = readQuery.DS.Tables["Person"];
							table3 = readQuery.DS.Tables["PayMethod"];

							// As in SaveDebtor, the returned pay methods replace the payMethodList.
							obj.Import(table1.Rows[0]);
							obj.PersonRow.Import(table2.Rows[0]);
							obj.payMethodList.Clear();

							foreach(DataRow row in table3.Rows)
							{
								PayMethod method = new PayMethod();
								method.Import(row);
								obj.payMethodList.Add(method);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Удаление объекта "кредитор"
		/// </summary>
		/// <param name="creditor">Объект кредитора</param>
		/// <returns>Результат операции</returns>
		public int DeleteCreditor(ICreditor creditor)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Creditor obj = (Creditor)creditor;

				// This sends the DeleteCreditor command with a "Creditor" table keyed by the
				// creditor's PartyFID.
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_PARTY_CREDITOR_DELETE ) )
				{
					DataTable table = query.DS.Tables.Add("Creditor");
					table.Columns.Add("partyFID", typeof (System.Int32));
					DataRow row = table.NewRow();				
					row["partyFID"] = creditor.PartyFID;
					table.Rows.Add(row);

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							obj.Reset();
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Справочник бухгалтерских операций клиента
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadTransactions()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_TRANSACTIONS_LOAD ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt = readQuery.DS.Tables["Transaction"];
							transactionList.Clear();

							foreach(DataRow row in dt.Rows)
							{
								Transaction tran = new Transaction();
								tran.Import(row);
								transactionList.Add(tran);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Загрузка объекта бухгалтерской операции
		/// </summary>
		/// <param name="transaction">Объект бухгалтерской операции</param>
		/// <returns>Результат операции</returns>
		public int LoadTransaction(ITransaction transaction)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Transaction obj = (Transaction)transaction;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_TRANSACTION_GET ) )
				{
					DataTable table = new System.Data.DataTable( "Transaction" );
					table.Columns.Add("transactionID", typeof (System.Guid));
					table.Columns.Add("transactionTypeFID", typeof (System.Int32));
					DataRow row = table.NewRow();				
					row["transactionID"] = transaction.ID;
					// The type is sent with the ID, so a transaction ID cannot load an invoice
					// through this call; LoadInvoice sends TzTransactionType.Invoice instead.
					row["transactionTypeFID"] = (int)TzTransactionType.Compound;
					table.Rows.Add( row );
					query.DS.Tables.Add( table );

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							table = readQuery.DS.Tables["Transaction"];
							DataTable dt2 = readQuery.DS.Tables["Posting"];
							obj.Reset();
							obj.Import(table.Rows[0]);
							
							foreach(DataRow row1 in dt2.Rows)
							{
								Posting post = new Posting();
								post.Import(row1);
								obj.postingList.Add(post);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Сохранение бухгалтерской операции
		/// Если атрибут transactionID == Guid.Empty, бухгалтерская операция будет сохранена как новая
		/// </summary>
		/// <param name="transaction">Объект бухгалтерской операции</param>
		/// <returns>Результат операции</returns>
		public int SaveTransaction(ITransaction transaction)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Transaction obj = (Transaction)transaction;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_TRANSACTION_SAVE ) )
				{
					DataTable table = obj.ExportToDataTable();
					query.DS.Tables.Add(table);

					// Export always sends a "Posting" table, even when it is empty, so the server
					// replaces the postings with exactly this list.
					DataTable table2 = new Posting().CreateTableSchema();
					foreach (Posting posting in obj.postingList)
					{
						posting.ExportToDataRow(table2);
					}
					query.DS.Tables.Add(table2);

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							table = readQuery.DS.Tables["Transaction"];
							table2 = readQuery.DS.Tables["Posting"];
							obj.Reset();
							obj.Import(table.Rows[0]);

							foreach(DataRow row in table2.Rows)
							{
								Posting posting = new Posting();
								posting.Import(row);
								obj.postingList.Add(posting);
							}

							// This runs only after the transaction and its postings have been
							// re-imported, so a failure in RefreshNumRange lands in the catch and
							// returns INTERNAL_API_EXCEPTION even though the server already saved the
							// transaction.
							RefreshNumRange(readQuery);
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Удаление бухгалтерской операции
		/// </summary>
		/// <param name="transaction">Объект бухгалтерской операции</param>
		/// <returns>Результат операции</returns>
		public int DeleteTransaction(ITransaction transaction)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Transaction obj = (Transaction)transaction;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_TRANSACTION_DELETE ) )
				{
					DataTable table = new System.Data.DataTable( "Transaction" );
					table.Columns.Add("transactionID", typeof (System.Guid));
					DataRow row = table.NewRow();				
					row["transactionID"] = transaction.ID;
					table.Rows.Add( row );
					query.DS.Tables.Add( table );

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							obj.Reset();
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Поиск бухгалтерской операции по PIN номеру
		/// </summary>
		/// <param name="docNum">Номер операции</param>
		/// <param name="transaction">Объект бухгалтерской операции</param>
		/// <returns>Результат операции</returns>
		public int FindTransaction(int docNum, out ITransaction transaction)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Transaction obj = new Transaction();
				transaction = obj;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_TRANSACTION_FIND ) )
				{
					DataTable table = new System.Data.DataTable( "Transaction" );
					table.Columns.Add("docNum", typeof (System.Int32));
					DataRow row = table.NewRow();				
					row["docNum"] = docNum;
					table.Rows.Add( row );
					query.DS.Tables.Add( table );

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt1 = readQuery.DS.Tables["Transaction"];
							DataTable dt2 = readQuery.DS.Tables["Posting"];
							obj.Reset();
							obj.Import(dt1.Rows[0]);
							
							foreach(DataRow row1 in dt2.Rows)
							{
								Posting post = new Posting();
								post.Import(row1);
								obj.postingList.Add(post);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				// As in FindParty, a thrown exception yields null rather than the partly imported
				// Transaction.
				transaction = null;
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Справочник финансовых документов
		/// </summary>
		/// <returns>Результат операции</returns>
		public int LoadInvoices()
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_INVOICES_LOAD ) )
				{
					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt = readQuery.DS.Tables["Invoice"];
							invoiceList.Clear();

							foreach(DataRow row in dt.Rows)
							{
								Invoice inv = new Invoice();
								inv.Import(row);
								invoiceList.Add( inv );
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Загрузка объекта финансового документа
		/// </summary>
		/// <param name="invoice">Объект финансового документа</param>
		/// <returns>Результат операции</returns>
		public int LoadInvoice(IInvoice invoice)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Invoice obj = (Invoice)invoice;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_INVOICE_GET ) )
				{
					DataTable table = new System.Data.DataTable( "Transaction" );
					table.Columns.Add("transactionID", typeof (System.Guid));
					table.Columns.Add("transactionTypeFID", typeof (System.Int32));
					DataRow row = table.NewRow();				
					row["transactionID"] = invoice.ID;
					row["transactionTypeFID"] = (int)TzTransactionType.Invoice;
					table.Rows.Add( row );
					query.DS.Tables.Add( table );

					table = query.DS.Tables.Add( "Invoice" );
					table.Columns.Add("personRoleFID", typeof (System.Int32));
					row = table.NewRow();
					// The role is sent with the invoice ID for the server lookup, so PersonRoleFID
					// must be set on the object before loading.
					row["personRoleFID"] = invoice.PersonRoleFID;
					table.Rows.Add( row );

					DataTable dt2 = null;

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							obj.Reset();
							table = readQuery.DS.Tables["Invoice"];
							DataTable dt1 = readQuery.DS.Tables["Transaction"];
							dt2 = readQuery.DS.Tables["Posting"];

							obj.Import(table.Rows[0]);
							obj.TransactionRow.Import(dt1.Rows[0]);
							
							foreach(DataRow row1 in dt2.Rows)
							{
								Posting post = new Posting();
								post.Import(row1);
								obj.transaction.postingList.Add(post);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Сохранение объекта финансового документа.
		/// Если атрибут invoiceID == Guid.Empty, финансовый документ будет сохранен как новый
		/// </summary>
		/// <param name="invoice">Объект финансового документа</param>
		/// <returns>Результат операции</returns>
		public int SaveInvoice(IInvoice invoice)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Invoice obj = (Invoice)invoice;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_INVOICE_SAVE ) )
				{
					DataTable table1 = obj.ExportToDataTable();
					query.DS.Tables.Add(table1);

					DataTable table2 = obj.TransactionRow.ExportToDataTable();
					query.DS.Tables.Add(table2);

					DataTable table3 = null;
					// The "Posting" table is sent only when the invoice has postings. An invoice
					// with none goes to the server with just the invoice and transaction tables.
					if (invoice.Transaction.Postings.Count > 0)
					{
						table3 = new Posting().CreateTableSchema();
						foreach (Posting posting in obj.transaction.postingList)
						{
							posting.ExportToDataRow(table3);
						}
						query.DS.Tables.Add(table3);
					}

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							obj.Reset();
							table1 = readQuery.DS.Tables["Invoice"];
							table2 = readQuery.DS.Tables["Transaction"];
							table3 = readQuery.DS.Tables["Posting"];

							obj.Import(table1.Rows[0]);
							// The transaction and postings are taken back only when exactly one
							// transaction row returns. Otherwise the object keeps the reset
							// transaction part, while the invoice row itself is still imported.
							if (table2.Rows.Count == 1)
							{
								obj.TransactionRow.Import(table2.Rows[0]);
								foreach(DataRow row in table3.Rows)
								{
									Posting posting = new Posting();
									posting.Import(row);
									obj.transaction.postingList.Add(posting);
								}
							}

							// This has the same ordering as in SaveTransaction: the invoice is
							// already stored on the server, and the number range counters are
							// refreshed from the same reply.
							RefreshNumRange(readQuery);
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Удаление финансового документа.
		/// </summary>
		/// <param name="invoice">Объект финансового документа</param>
		/// <returns>Результат операции</returns>
		public int DeleteInvoice(IInvoice invoice)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Invoice obj = (Invoice)invoice;

				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_INVOICE_DELETE ) )
				{
					DataTable table = query.DS.Tables.Add("Invoice");
					table.Columns.Add("invoiceID", typeof (System.Guid));
					DataRow row = table.NewRow();				
					row["invoiceID"] = invoice.ID;
					table.Rows.Add( row );

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							obj.Reset();
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Поиск финансового документа по номеру.
		/// </summary>
		/// <param name="invoiceNum">Номер документа</param>
		/// <param name="debtorOrCreditor">Признак заказчика/поставщика. true - Документ заказчика, false - Документ поставщика</param>
		/// <param name="invoice">Объект финансового документа</param>
		/// <returns>Результат операции</returns>
		public int FindInvoice(int invoiceNum, bool debtorOrCreditor, out IInvoice invoice)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				Invoice obj = new Invoice();
				invoice = obj;
				
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_INVOICE_FIND ) )
				{
					DataTable table = query.DS.Tables.Add("Invoice");
					table.Columns.Add("invoiceNum", typeof (System.Int32));
					table.Columns.Add("personRoleFID", typeof (System.Int32));
					DataRow row = table.NewRow();				
					row["invoiceNum"] = invoiceNum;
					// true maps to TzPersonRole.DebtorPerson and false to TzPersonRole.CreditorPerson; the
					// role is sent because the same number can refer to a debtor document and a
					// creditor document.
					row["personRoleFID"] = debtorOrCreditor ? TzPersonRole.DebtorPerson : TzPersonRole.CreditorPerson;
					table.Rows.Add( row );

					DataTable dt2 = null;

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							obj.Reset();
							table = readQuery.DS.Tables["Invoice"];
							DataTable dt1 = readQuery.DS.Tables["Transaction"];
							dt2 = readQuery.DS.Tables["Posting"];

							obj.Import(table.Rows[0]);
							obj.TransactionRow.Import(dt1.Rows[0]);
							
							foreach(DataRow row1 in dt2.Rows)
							{
								Posting post = new Posting();
								post.Import(row1);
								obj.transaction.postingList.Add(post);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				// As in FindParty, a thrown exception yields null rather than the partly imported
				// Invoice.
				invoice = null;
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		#region IManager Members

		/// <summary>
		/// Закрытие клиента, обнуление всех параметров
		/// </summary>
		public void Close()
		{
			Done();
		}

		#endregion

		#endregion

		/// <summary>
		/// Initialization of internal members
		/// </summary>
		private void Init()
		{
			manager = new TzClientManager();

			// Done removes this with a new delegate instance; it matches because delegate equality
			// compares target and method.
			manager.OnSystemGlobalClientsUpdated += new QueryEventHandler( manager_OnSystemGlobalClientsUpdated );

			useDefaults = false;
		}

		/// <summary>
		/// Free internal memory
		/// </summary>
		private void Done()
		{
			// The null check makes Close and Dispose safe to call more than once. After either
			// one, every member that goes through manager throws NullReferenceException; the
			// loaders catch this and return INTERNAL_API_EXCEPTION.
			if (manager != null)
			{
				manager.OnSystemGlobalClientsUpdated -= new QueryEventHandler( manager_OnSystemGlobalClientsUpdated );

				manager.Dispose();
				manager = null;
			}
		}

		#region Wrapper methods for ready sending query (STABLE)

		public bool Login(string ip, string userName, byte[] cryptedPassword, out string msg)
		{

			msg = string.Empty;
			if (manager.Connect(ip, out msg))
			{
				//Авторизация пользователя
				if (!manager.Login(userName, string.Empty, cryptedPassword, true, useDefaults, out msg))
				{
					manager.Disconnect();
				}
			}
			return manager.IsLogined;
		}

		/// <summary>
		/// Отсылка одного запроса и получение ответа с ожиданием
		/// </summary>
		/// <param name="sendQuery">Отсылаемый запрос</param>
		/// <returns>Полученый запрос</returns>
		public TzQuery ProcessQuery(TzQuery sendQuery) 
		{ 
			return manager.ProcessQuery(sendQuery);
		}

		#endregion

		#region Service methods

		/// <summary>
		/// Обновление глобальных переменных
		/// </summary>
		/// <param name="query">Запрос</param>
		private void LoadGlobalClients ( TzQuery query )
		{
			// All four tables and the "Current" row must be present. A missing one throws, which
			// is caught in LoadGlobalClients(); when this runs from the server event, the
			// exception goes to whatever raised that event.
			DataTable dt = query.DS.Tables["Current"];
			DataTable dtClient = query.DS.Tables["Client"];
			DataTable season = query.DS.Tables["FiscalYear"];
			DataTable vat = query.DS.Tables["VATPeriod"];

			int currClientID = (int)dt.Rows[0]["currClientFID"];
			int currFiscalYearID = (int)dt.Rows[0]["currFiscalYearFID"];
			int currVatPeriodID = (int)dt.Rows[0]["currVatPeriodFID"];

			//empty list
			this.clientList.Clear();
			// little clientList
			this.client.Reset();
			// fill all AND current clientList
			foreach(DataRow row in dtClient.Rows)
			{
				ClientRow client1 = new ClientRow();
				client1.Import(row);
				this.clientList.Add(client1);
				if (client1.ID == currClientID)
				{
					this.client.Import(row);
				}
			}

			//empty list
			client.fiscalYears.Clear();
			// little season
			fiscalYear.Reset();
			// fill all AND current season
			foreach(DataRow row in season.Rows)
			{
				FiscalYearRow year = new FiscalYearRow();
				year.Import(row);
				client.fiscalYears.Add(year);

				if (year.ID == currFiscalYearID)
				{
					fiscalYear.Import(row);
				}
			}

			//empty list
			client.vatPeriods.Clear();
			// little season
			vatPeriod.Reset();
			// fill all AND current season
			foreach(DataRow row in vat.Rows)
			{
				VATPeriodRow period = new VATPeriodRow();
				period.Import(row);	
				client.vatPeriods.Add(period);
				if (period.ID == currVatPeriodID)
				{
					vatPeriod.Import(row);	
				}
			}	
		}


		/// <summary>
		/// Загрузка перечня счетов.
		/// </summary>
		/// <param name="dateFrom">Дата дата начала оборотов за период.</param>
		/// <param name="dateUntil">Дата дата конца оборотов за период.</param>
		/// <returns>Результат операции</returns>
		private int LoadAccountsCore(DateTime dateFrom, DateTime dateUntil)
		{
			TzCommandError result = TzCommandError.OK;
			try
			{
				using ( TzQuery query = new TzQuery( this, TzCommand.CMD_COA_ACCOUNTS_GET ) )
				{
					// The date range is sent only when both dates are set. LoadAccounts passes
					// DateTime.MinValue for both, and then no "Account" table is sent.
					if (dateFrom != DateTime.MinValue && dateUntil != DateTime.MinValue)
					{
						DataTable dt1 = query.DS.Tables.Add("Account");
						dt1.Columns.Add("dateFrom", typeof (System.DateTime));
						dt1.Columns.Add("dateUntil", typeof (System.DateTime));
						dt1.Rows.Add(dt1.NewRow());
						dt1.Rows[0]["dateFrom"] = dateFrom;
						dt1.Rows[0]["dateUntil"] = dateUntil;
					}

					using ( TzQuery readQuery = manager.ProcessQuery( query ) )
					{
						result = readQuery.Result;
						if ( result == TzCommandError.OK )
						{
							DataTable dt2 = readQuery.DS.Tables["Account"];
							accountList.Clear();
							hashAccounts.Clear();

							foreach(DataRow row in dt2.Rows)
							{
								AccountRow account = new AccountRow();
								account.Import(row);
								accountList.Add(account);
								// Hashtable.Add throws on a duplicate key. A repeated account code
								// from the server ends up in the catch and returns
								// INTERNAL_API_EXCEPTION, with the list and table holding only the
								// rows read before the duplicate.
								hashAccounts.Add(account.Code, account);
							}
						}
					}
				}
				return (int)result;
			}
			catch ( Exception )
			{
				return (int)TzCommandError.INTERNAL_API_EXCEPTION;
			}
		}

		/// <summary>
		/// Обновление Номерщика. После Create/Update финансового документа 
		/// у клиента обновится кол-во использованых PIN или номеров финансовых документов в активном Нумераторе.
		/// </summary>
		/// <param name="readQuery">Запрос с данными</param>
		private void RefreshNumRange( TzQuery readQuery )
		{
			TzDataTable dt = new TzDataTable( TzTable.NumRange, readQuery.DS );
			if ( dt.Rows.Count > 0 )
			{
				TzDataRow dr = dt.Rows[0];
				// FindNumRange loads the number ranges from the server when its table is empty.
				// The counters are copied only when the code matches and the ID is the same, so a
				// range with a reused code and a different ID is left unchanged.
				INumRange num = FindNumRange( dr[TzNumRangeFilter.code].StringValue );
				// StartNum and CurrNum are written into the cached object, so the objects already
				// handed out from NumRanges show the new counters without a reload.
				if ( num != null && num.ID == dr.ID )
				{
					num.StartNum = dr[TzNumRangeFilter.startNum].IntValue;
					num.CurrNum = dr[TzNumRangeFilter.currNum].IntValue;
				}
			}
		}

		#endregion Service methods

		#region System events

		/// <summary>
		/// Обработка события "Load живых ПОЛЬЗОВАТЕЛЕЙ"
		/// </summary>
		/// <param name="query">Запрос пользователей</param>
		private void manager_OnSystemGlobalClientsUpdated( TzQuery query )
		{
			// The cached globals are refreshed before subscribers are notified, so handlers of
			// OnSystemGlobalClientsUpdated already see the new Client, FiscalYear and VatPeriod.
			LoadGlobalClients( query );
			TzDelegateProvider.GenerateEvent( globalClientsUpdatedHandlers, query );
		}

		#endregion System events

		#region IDisposable Memebers

		/// <summary>
		/// Dispose
		/// </summary>
		public void Dispose()
		{
			// освобождаем кончено
			Done();
		}

		#endregion IDisposable Memebers
	}
}
