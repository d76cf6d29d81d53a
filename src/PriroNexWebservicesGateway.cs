/*
 * Connects the mobile client's service interfaces to a single web service proxy. Each public call
 * builds a fresh proxy through CreateWebService, turns client domain objects into the service's
 * bean types, calls the server, and maps the returned beans back. Login must run first. It stores
 * the server address and credentials in static fields that every later proxy reads, and it fills
 * instance state that other methods depend on: the waiter ID, the permission flags, the payment
 * type and closing method lookups, and the menu mapper. Exceptions go to the server when possible
 * and otherwise to a local log file, which SendUnreportedExceptions uploads later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Flex.PriroNex.Mobile.PriroNexServices;
using Flex.PriroNex.Mobile.BillUseCase;
using System.IO;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Connection settings live in static fields, so every instance shares whatever the last Login
    /// stored. Permissions and lookup tables live in instance fields, so only the instance that ran
    /// Login has them.
    /// </summary>
    public class PriroNexWebservicesGateway: IConfigurationsService, IOrderService, IBillingService, ILoginService, IExceptionsLogger, ICustomerService, IReportingService
    {
        /// <summary>
        /// Set by Login and sent as WaiterID on every order built by CreateOpenOrderBean. It stays
        /// 0, the int default, until Login runs.
        /// </summary>
        private int _currentWaiterID;
        private bool _allowCustomDiscountPercent;
        private decimal? _defaultCustomDiscountPercent;

        /// <summary>
        /// These three are static so the static CreateWebService overload and the static logging
        /// methods can use them. All are null before the first Login.
        /// </summary>
        private static string _serverUrl;
        private static string _userName;
        private static string _password;

        /// <summary>
        /// Keyed by closing method Id. GetClosingMethods indexes it directly, so a customer bean
        /// with an Id that Login did not deliver throws KeyNotFoundException. Before Login the
        /// field is null.
        /// </summary>
        private Dictionary<int, TransactionClosingMethod> _acceptedTransactionClosingMethods;
        private bool _allowSellingOnProtocol;

        private bool _allowDiscountForAnnonymousCustomer;

        private bool _isCurrentUserAdmin;
        private bool _requestSupervisorPasswordOnOrderRetur;
        private bool _requestSupervisorPasswordOnDiscount;
        /// <summary>
        /// Keyed by Prioritate, the same number ConvertToRemotePayments sends back as the payment
        /// type. GetPaymentTypes indexes it directly, so unknown IDs throw.
        /// </summary>
        private Dictionary<int, PaymentType> _allAcceptedPaymentTypes;

        /// <summary>
        /// Built lazily by GetMainMenu and replaced by RefreshMainMenu and Login. GetProduct
        /// dereferences it without a check, so open-order conversions need one of these to have run
        /// first.
        /// </summary>
        private MenuMapper _menuMapper = null;
        private PaymentType[] _annonymousCustomerAcceptedPaymentTypes;
        private TransactionClosingMethod[] _annonymousCustomerAcceptedClosingMethods;
        /// <summary>
        /// Starts true, but Login always overwrites it with the server's value.
        /// </summary>
        private bool _allowParty = true;

        /// <summary>
        /// Native call into the Windows CE / Windows Mobile system library. GetDeviceID skips it
        /// when LocalConfigurations reports a PC.
        /// </summary>
        [DllImport("coredll.dll")]
        extern private static int GetDeviceUniqueID([In,Out] byte[] appdata, int cbApplictionData, int dwDeviceIDVersion, [In,Out] byte[] deviceIDOuput, out uint pcbDeviceIDOutput);

        /// <summary>
        /// Uses the settings stored by the most recent Login, or nulls if Login has not run yet.
        /// </summary>
        public static Service CreateWebService()
        {
            return CreateWebService(_serverUrl, _userName, _password);
        }

        /// <summary>
        /// Builds a new proxy on every call, with no caching. Each call therefore also recomputes
        /// the device ID, which means one native call per proxy on a device.
        /// </summary>
        public static Service CreateWebService(string serverUrl, string userName, string password)
        {
            Service result = new Service();
            result.Url = serverUrl;
            result.CallingApplicationCredentialsValue = new CallingApplicationCredentials();
            result.CallingApplicationCredentialsValue.DeviceID = GetDeviceID("Flex.PriroNex");
            result.CallingApplicationCredentialsValue.UserName = userName;
            result.CallingApplicationCredentialsValue.Password = password;
            // The client version travels with the credentials on every request, together with the
            // user name, password and device ID.
            result.CallingApplicationCredentialsValue.CallingApplicationVersion = Version.Number;
            return result;
        }

        /// <summary>
        /// Returns an empty array when running on a PC or when the native call throws. The server
        /// then receives no device identity, and no error is raised here; the failure goes to the
        /// local log, which is sent later.
        /// </summary>
        private static byte[] GetDeviceID(string AppString)
        {
            if (LocalConfigurations.IsRunningOnPC)
                return new byte[0];

            // Each char is cast to a byte, which keeps only its low 8 bits. ASCII text becomes
            // exactly one byte per character.
            byte[] app_data = new byte[AppString.Length];
            for (int i = 0; i < AppString.Length; i++)
                app_data[i] = (byte)AppString[i];
            int app_len = app_data.Length;
            byte[] deviceID = new byte[20]; //at least 20 bytes
            uint deviceIDSize = 20;
            try
            {
                // The native call writes the reported size into deviceIDSize, but the method
                // returns the 20-byte buffer exactly as it was allocated.
                GetDeviceUniqueID(app_data, app_len, 1, deviceID, out deviceIDSize);
            }
            catch (Exception exc)
            {
                // Only to the file: reporting it to the web server would build a proxy, which calls
                // GetDeviceID again.
                new FileExceptionsLogger(_userName).ReportToLogFile(exc, true);
                return new byte[0];
            }
            return deviceID;
        }

        #region IConfigurationsService Members

        /// <summary>
        /// The first call fetches the default menu from the server. After that the cached mapper is
        /// reused until RefreshMainMenu or Login replaces it.
        /// </summary>
        public FoodMainMenu GetMainMenu()
        {
            if(_menuMapper == null)
                _menuMapper = new MenuMapper(CreateWebService().GetDefaultMenu());
            return _menuMapper.MainMenu;
        }

        public void RefreshMainMenu()
        {
            _menuMapper = new MenuMapper(CreateWebService().GetDefaultMenu());
        }

        /// <summary>
        /// One proxy makes three calls, for the menu, the saloons and all customers, and passes the
        /// raw beans straight to LocalMenuPersister.
        /// </summary>
        public void SaveMenuLocal()
        {
            Service webService = CreateWebService();
            LocalMenuPersister.Save(webService.GetDefaultMenu(), webService.GetSaloons(), webService.GetAllCustomers());
        }

        /// <summary>
        /// Each saloon bean becomes a Saloon whose free and taken table beans are converted one by
        /// one, in server order.
        /// </summary>
        public Saloon[] GetSaloons()
        {
            List<Saloon> result = new List<Saloon>();
            foreach (SaloonBean saloonBean in CreateWebService().GetSaloons())
            {
                result.Add(new Saloon(saloonBean.Name,
                    WebServiceFreeTables2MobileFreeTable(saloonBean.FreeTables),
                    WebServiceTakenTables2MobileTakenTable(saloonBean.TakenTables)));
            }
            return result.ToArray();
        }

        private FreeTable[] WebServiceFreeTables2MobileFreeTable(FreeTableBean[] freeTables)
        {
            List<FreeTable> result = new List<FreeTable>();
            foreach (FreeTableBean freeTable in freeTables)
            {
                result.Add(new FreeTable(freeTable.ID, freeTable.Name, freeTable.IsOwnedByCurrentWaiter));
            }
            return result.ToArray();
        }

        private TakenTable[] WebServiceTakenTables2MobileTakenTable(TakenTableBean[] takenTables)
        {
            List<TakenTable> result = new List<TakenTable>();
            foreach (TakenTableBean takenTable in takenTables)
            {
                result.Add(new TakenTable(takenTable.ID, takenTable.Name, takenTable.IsOwnedByCurrentWaiter));
            }
            return result.ToArray();
        }

        #endregion

        #region IOrderService Members

        /// <summary>
        /// Read from the server each time the property is accessed. The value is not cached.
        /// </summary>
        public string PriroNexMobileAppInstallationURL
        {
            get
            {
                return CreateWebService().GetPriroNexMobileAppInstallationURL();
            }
        }

        /// <summary>
        /// The server returns the products it could not deliver. An empty result means the whole
        /// order was accepted.
        /// </summary>
        public FailedProduct[] SendOrder(ClubTable clubTable, OrderPerSeat[] ordersPerSeats)
        {
            return GetFailedProducts(CreateWebService().SendOrder(CreateOpenOrderBean(clubTable, ordersPerSeats)));
        }

        /// <summary>
        /// Builds the same order bean as SendOrder, adds the member card number as CustomerNumber,
        /// and posts it to the protocol endpoint.
        /// </summary>
        public FailedProduct[] SendOrderOnProtocol(ClubTable clubTable, OrderPerSeat[] ordersPerSeats, string memberCardNumber)
        {
            OrderBean orderBean = CreateOpenOrderBean(clubTable, ordersPerSeats);
            orderBean.CustomerNumber = memberCardNumber;
            return GetFailedProducts(CreateWebService().SendOrderOnProtocol(orderBean));
        }

        /// <summary>
        /// The server's reply is mapped with OpenOrderBean2LocalOpenOrder, so the menu mapper must
        /// already be loaded to resolve products.
        /// </summary>
        public LocalOpenOrder CreateVirtualOpenOrder(ClubTable clubTable, OrderPerSeat[] ordersPerSeats, string memberCardNumber)
        {
            OrderBean orderBean = CreateOpenOrderBean(clubTable, ordersPerSeats);
            orderBean.CustomerNumber = memberCardNumber;
            return OpenOrderBean2LocalOpenOrder(CreateWebService().CreateVirtualOpenOrder(orderBean));
        }

        /// <summary>
        /// Only the server's error message survives the mapping. The first FailedProduct argument
        /// is null, so callers cannot tell which product failed.
        /// </summary>
        private FailedProduct[] GetFailedProducts(UndeliverableProduct[] undelivrableProducts)
        {
            List<FailedProduct> result = new List<FailedProduct>();
            foreach (UndeliverableProduct undelivrableProduct in undelivrableProducts)
            {
                result.Add(new FailedProduct(null, undelivrableProduct.ErrorMessage));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Combines the flattened items from every seat with the table ID and the waiter ID stored
        /// by Login.
        /// </summary>
        private OrderBean CreateOpenOrderBean(ClubTable clubTable, OrderPerSeat[] ordersPerSeats)
        {
            return new OrderBean
            {
                Items = GetOpenOrderItems(ordersPerSeats),
                TableID = clubTable.ID,
                WaiterID = GetCurrentWaiterID()
            };
        }

        /// <summary>
        /// Only the item IDs are sent. The supervisor name and password are passed through
        /// unchanged for the server to check.
        /// </summary>
        public void Retur(LocalOpenOrderItem[] openOrderItems, string supervisor, string supervisorPassword)
        {
            List<int> ids = new List<int>(openOrderItems.Length);
            foreach (LocalOpenOrderItem item in openOrderItems)
                ids.Add(item.ID);
            CreateWebService().ReturOrderItems(ids.ToArray(), supervisor, supervisorPassword);
        }

        /// <summary>
        /// The items are identified by ID only. The destination table is identified by its ID.
        /// </summary>
        public void MoveOrdersToAnotherTable(LocalOpenOrderItem[] openOrderItems, ClubTable destinationTable)
        {
            List<int> ids = new List<int>();
            foreach (LocalOpenOrderItem item in openOrderItems)
                ids.Add(item.ID);
            CreateWebService().MoveOrdersToAnotherTable(ids.ToArray(), destinationTable.ID);
        }
        
        /// <summary>
        /// Builds one seat-1 order holding one unit of each menu item. It then repeats rounds that
        /// send that order up to alternates times and pay everything open on the table as an
        /// anonymous customer. For example, with numberOfSimulations 5 and alternates 2 the counter
        /// goes 1→3, then 3→5, then 5→6 with an early break. That makes 5 orders and 3 bills before
        /// it returns.
        /// </summary>
        public void Simulate(ClubTable clubTable, int numberOfSimulations, int alternates, FoodMenuItem[] menuItems)
        {
            OrderPerSeat orderPerSeat = new OrderPerSeat(1);
            orderPerSeat.TableOrder = new TableOrder(clubTable);
            
            foreach(FoodMenuItem menuItem in menuItems)
                orderPerSeat.OrderItems.Add(new OrderItem(menuItem));
            
            int numberOfSelledPortions = 1;
            while(true)
            {
                for(int alternateCounter = 1; alternateCounter <= alternates; alternateCounter++)
                {
                    SendOrder(clubTable, new OrderPerSeat[]{ orderPerSeat});
                    numberOfSelledPortions++;
                    if(numberOfSelledPortions > numberOfSimulations)
                        break;
                }
                // The ClubTable is wrapped in a TakenTable so the public GetOpenOrders overload
                // can be reused.
                LocalOpenOrder[] openOrders = GetOpenOrders(new TakenTable(clubTable.ID, clubTable.Name, clubTable.IsOwnedByCurrentWaiter));
                List<LocalOpenOrderItem> allItems = new List<LocalOpenOrderItem>();
                foreach(LocalOpenOrder oorder in openOrders)
                    allItems.AddRange(oorder.OpenOrderItems);
                AnnonymousCustomer anonymousCustomer = new AnnonymousCustomer();
                // Passing this makes the bill note use this gateway as its billing service.
                BillNote billNote = new BillNote(anonymousCustomer, allItems.ToArray(), this);
                // Uses the first allowed payment type and the first closing method of the
                // anonymous customer, so both lists need at least one entry.
                billNote.Pay(anonymousCustomer.GetAllowedPaymentTypes()[0]);
                billNote.ApplyDiscount = false;
                billNote.TransactionClosingMethod = anonymousCustomer.TransactionClosingMethods[0];
                SendBills(new BillNote[] { billNote });
                
                if(numberOfSelledPortions > numberOfSimulations)
                    return;
            }
        }

        /// <summary>
        /// Flattens all seats into one list with one bean per OrderItem. Each bean keeps its seat
        /// number, so the server can still tell seats apart.
        /// </summary>
        private OrderItemBean[] GetOpenOrderItems(OrderPerSeat[] ordersPerSeats)
        {
            List<OrderItemBean> openOrderItems = new List<OrderItemBean>();
            foreach (OrderPerSeat orderPerSeat in ordersPerSeats)
            {
                foreach (OrderItem orderItem in orderPerSeat.OrderItems)
                {
                    OrderItemBean item = new OrderItemBean();
                    // The product ID is sent as PriceListItemID. GetProduct later maps that same
                    // ID back to a Product when open orders come back.
                    item.PriceListItemID = orderItem.MenuItem.Product.ID;
                    item.SeatNumber = orderPerSeat.SeatNumber;
                    item.NumberOfPriceListItems = orderItem.NumberOfOrderedProducts;

                    // Every selected option is sent with its Kind and IsSelectedByDefault flag,
                    // identified only by OptionID.
                    List<ProductServingOptionBean> changedServingOptions = new List<ProductServingOptionBean>();
                    foreach (ProductServingOption option in orderItem.SelectedOptions)
                    {
                        ProductServingOptionBean serving = new ProductServingOptionBean();
                        serving.ServingOptionID = option.OptionID;
                        serving.Kind = option.Kind;
                        serving.IsSelectedByDefault = option.IsSelectedByDefault;
                        changedServingOptions.Add(serving);
                    }

                    List<ProductRequestedOptionalComponentBean> productRequestedOptionalComponents
                        = new List<ProductRequestedOptionalComponentBean>();
                    // Each requested optional component is reduced to its ComponentID and portion
                    // count. OpenOrderBean2LocalOpenOrder resolves these IDs back against the
                    // product.
                    foreach (ProductRequestedOptionalComponent requestedOptionalComponent
                        in orderItem.RequestedOptionalComponents)
                    {
                        ProductRequestedOptionalComponentBean productRequestedOptionalComponentBean
                            = new ProductRequestedOptionalComponentBean();
                        productRequestedOptionalComponentBean.ComponentID = requestedOptionalComponent.OptionalComponent.ComponentID;
                        productRequestedOptionalComponentBean.NumberOfPortions = requestedOptionalComponent.NumberOfPortions;
                        productRequestedOptionalComponents.Add(productRequestedOptionalComponentBean);
                    }

                    item.RequestedOptionalComponents = productRequestedOptionalComponents.ToArray();
                    item.ChangedServingOptions = changedServingOptions.ToArray();
                    openOrderItems.Add(item);
                }
            }
            return openOrderItems.ToArray();
        }

        /// <summary>
        /// One proxy fetches the table's open orders, and each bean is converted in the order the
        /// server returns them.
        /// </summary>
        public LocalOpenOrder[] GetOpenOrders(TakenTable takenTable)
        {
            List<LocalOpenOrder> result = new List<LocalOpenOrder>();
            Service service = CreateWebService();
            foreach (OpenOrderBean openOrderBean 
                in service.GetOpenOrdersForTable(takenTable.ID))
            {
                result.Add(OpenOrderBean2LocalOpenOrder(openOrderBean));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Each item's product is looked up in the menu mapper by PriceListItemID, so items for
        /// products missing from the loaded menu depend on how MenuMapper handles unknown IDs.
        /// Selling price and value come from the server as they are.
        /// </summary>
        private LocalOpenOrder OpenOrderBean2LocalOpenOrder(OpenOrderBean openOrderBean)
        {
            LocalOpenOrder result = new LocalOpenOrder(openOrderBean.EmitedDate);
            foreach (OpenOrderItemBean openOrderItemBean in openOrderBean.Items)
            {
                Product product = GetProduct(openOrderItemBean.PriceListItemID);
                result.AddOpenOrderItem(new LocalOpenOrderItem(openOrderItemBean.Id,
                    openOrderItemBean.SeatNumber,
                    openOrderItemBean.NumberOfPriceListItems,
                    product,
                    GetRequestedOptionalComponents(openOrderItemBean.RequestedOptionalComponents, product),
                    openOrderItemBean.SellingPrice,
                    openOrderItemBean.SellingValue));
            }
            return result;
        }

        /// <summary>
        /// Components are resolved on the already-resolved product by ComponentID, in bean order.
        /// </summary>
        private ProductRequestedOptionalComponent[] GetRequestedOptionalComponents(ProductRequestedOptionalComponentBean[] requestedOptionalComponents, Product product)
        {
            List<ProductRequestedOptionalComponent> result = new List<ProductRequestedOptionalComponent>();
            foreach (ProductRequestedOptionalComponentBean requestedComponentBean in requestedOptionalComponents)
            {
                result.Add(new ProductRequestedOptionalComponent(
                    product.GetOptionalComponent(requestedComponentBean.ComponentID),
                    requestedComponentBean.NumberOfPortions));
            }
            return result.ToArray();
        }

        private int GetCurrentWaiterID()
        {
            return _currentWaiterID;
        }

        /// <summary>
        /// Always asks the server to print with the Grouped style.
        /// </summary>
        public void PrintOpenOrders(TakenTable table)
        {
            CreateWebService().PrintOpenOrders(table.ID, OpenOrderPrintStyle.Grouped);
        }

        /// <summary>
        /// Reads _menuMapper without a null check. Calling this before GetMainMenu, RefreshMainMenu
        /// or Login throws NullReferenceException.
        /// </summary>
        private Product GetProduct(int productID)
        {
            return _menuMapper.GetProduct(productID);
        }

        #endregion

        #region IBillingService Members

        /// <summary>
        /// All bills are converted before anything is posted, and then they go out together in one
        /// PostReceipts call. If a conversion throws, no receipt is sent.
        /// </summary>
        public void SendBills(BillNote[] bills)
        {
            Service service = CreateWebService();
            List<ReceiptBean> receipts = new List<ReceiptBean>();
            foreach (BillNote bill in bills)
            {
                receipts.Add(BillNote2ReceiptBean(bill));
            }
            service.PostReceipts(receipts.ToArray());
        }    

        /// <summary>
        /// Fills a receipt from the bill's payments, item IDs, discount settings, customer card
        /// number and transaction ID. The closing method is copied by Id and Denumire.
        /// </summary>
        private ReceiptBean BillNote2ReceiptBean(BillNote bill)
        {
            ReceiptBean result = new ReceiptBean();
            result.Payments = ConvertToRemotePayments(bill.Payments);
            result.ForeignCurrencyPayments = new ForeignCurrencyTransactionBean[0];
            result.MemberCardNumber = bill.Customer.CardNumber;
            result.ForeignCurrencyPayments = new ForeignCurrencyTransactionBean[0];
            result.PayedOpenOrderItemIDs = GetPayedOpenOrderItemIDs(bill);
            result.ApplyDiscount = bill.ApplyDiscount;
            result.CustomDiscountPercent = bill.CustomDiscountPercent;
            result.TransactionID = bill.Customer.GetTransactionID();
            result.ClosingMethod = new TransactionClosingMethodBean
            {
                Id = bill.TransactionClosingMethod.Id,
                Denumire = bill.TransactionClosingMethod.Denumire
            };
            return result;
        }

        public bool AllowCustomDiscountPercent
        {
            get
            {
                return _allowCustomDiscountPercent;
            }
        }

        public decimal? DefaultCustomDiscountPercent
        {
            get
            {
                return _defaultCustomDiscountPercent;
            }
        }

        /// <summary>
        /// Each payment is sent as its amount plus the payment type's Prioritate. That is the same
        /// key under which Login stored the type in _allAcceptedPaymentTypes.
        /// </summary>
        private PaymentBean[] ConvertToRemotePayments(Payment[] payments)
        {
            List<PaymentBean> result = new List<PaymentBean>();
            foreach(Payment payment in payments)
            {
                PaymentBean paymentBean = new PaymentBean();
                paymentBean.Amount = payment.Amount;
                paymentBean.PaymentType = payment.PaymentType.Prioritate;
                result.Add(paymentBean);
            }
            return result.ToArray();
        }

        /// <summary>
        /// The paid items are identified to the server only by their open-order item IDs.
        /// </summary>
        private int[] GetPayedOpenOrderItemIDs(BillNote bill)
        {
            List<int> result = new List<int>();
            foreach(LocalOpenOrderItem item in bill.Items)
            {
                result.Add(item.ID);
            }
            return result.ToArray();
        }

        /// <summary>
        /// The server computes the discount from the customer's card number and the item IDs.
        /// Nothing is calculated locally.
        /// </summary>
        public decimal GetDiscount(LocalOpenOrderItem[] items, ICustomer customer)
        {
            List<int> ids = new List<int>();
            foreach (LocalOpenOrderItem item in items)
                ids.Add(item.ID);
            return CreateWebService().GetDiscount(customer.CardNumber, ids.ToArray());
        }
        #endregion

        #region ILoginService Members

        /// <summary>
        /// The static credentials are stored before the proxy is created, so the Login request
        /// carries them. They stay stored even if the server call throws.
        /// </summary>
        public void Login(string userName, string password, string serverUrl)
        {
            _serverUrl = serverUrl;
            _userName = userName;
            _password = password;
            LoginMessage loginInfo = CreateWebService().Login();
            _currentWaiterID = loginInfo.WaiterID;
            _isCurrentUserAdmin = loginInfo.IsAdmin;
            _allowSellingOnProtocol = loginInfo.AllowSellingOnProtocol;
            _allowParty = loginInfo.AllowParty;
            _requestSupervisorPasswordOnOrderRetur = loginInfo.RequestSupervisorPasswordOnOrderRetur;
            _requestSupervisorPasswordOnDiscount = loginInfo.RequestSupervisorPasswordOnDiscount;
            _allowDiscountForAnnonymousCustomer = loginInfo.AllowDiscountForAnnonymousCustomer;
            _allowCustomDiscountPercent = loginInfo.AllowCustomDiscountPercent;
            _defaultCustomDiscountPercent = loginInfo.DefaultCustomDiscountPercent;
            _annonymousCustomerAcceptedPaymentTypes = ToLocalAnnonymousCustomerAcceptedPaymentTypes(loginInfo.AnnonymousCustomerAcceptedPaymentTypes);
            _annonymousCustomerAcceptedClosingMethods = ToLocalAnnonymousCustomerAcceptedClosingMethods(loginInfo.AnnonymousCustomerAcceptedClosingMethods);
            // The payment type and closing method lookups must be filled here, before any customer
            // conversion. GetPaymentTypes and GetClosingMethods index them without checks.
            LoadAllAcceptedPaymentTypes(loginInfo.AllAcceptedPaymentTypes);
            LoadAcceptedTransactionClosingMethods(loginInfo.TransactionClosingMethods);
            // The menu comes from the login response itself, so no separate menu request is needed
            // after logging in.
            _menuMapper = new MenuMapper(loginInfo.DefaultMenu);
            // Caches the user list with the logged-in waiter first, followed by the other waiters
            // the server reported.
            CacheUsers(userName, loginInfo.AllOtherWaiters);
            CacheCurrentUrl(_serverUrl);
        }

        /// <summary>
        /// Builds new TransactionClosingMethod objects for the anonymous customer. These are
        /// separate from the entries in _acceptedTransactionClosingMethods.
        /// </summary>
        private TransactionClosingMethod[] ToLocalAnnonymousCustomerAcceptedClosingMethods(TransactionClosingMethodBean[] closingMethods)
        {
            List<TransactionClosingMethod> result = new List<TransactionClosingMethod>();
            foreach (TransactionClosingMethodBean closingMethod in closingMethods)
            {
                result.Add(new TransactionClosingMethod(closingMethod.Id, closingMethod.Denumire));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Rebuilt from scratch on every Login. A duplicate Id in the login data makes
        /// Dictionary.Add throw ArgumentException partway through.
        /// </summary>
        private void LoadAcceptedTransactionClosingMethods(TransactionClosingMethodBean[] beans)
        {
            _acceptedTransactionClosingMethods = new Dictionary<int, TransactionClosingMethod>();
            foreach (TransactionClosingMethodBean bean in beans)
                _acceptedTransactionClosingMethods.Add(bean.Id, new TransactionClosingMethod(bean.Id, bean.Denumire));
        }

        /// <summary>
        /// Rebuilt on every Login and keyed by Prioritate. Duplicate keys throw in the same way as
        /// for closing methods.
        /// </summary>
        private void LoadAllAcceptedPaymentTypes(PaymentTypeBean[] paymentTypes)
        {
            _allAcceptedPaymentTypes = new Dictionary<int, PaymentType>();
            foreach(PaymentTypeBean paymentTypeBean in paymentTypes)
            {
                _allAcceptedPaymentTypes.Add(paymentTypeBean.Prioritate, new PaymentType
                    (paymentTypeBean.Prioritate, paymentTypeBean.Denumire,
                    paymentTypeBean.AllowedInMixedPayments,
                    paymentTypeBean.ConfirmationMessage,
                    paymentTypeBean.ConfirmationQuestion));
            }
        }

        /// <summary>
        /// Creates new PaymentType objects from the beans instead of reusing the dictionary
        /// entries.
        /// </summary>
        private PaymentType[] ToLocalAnnonymousCustomerAcceptedPaymentTypes(PaymentTypeBean[] paymentTypeBean)
        {
            List<PaymentType> result = new List<PaymentType>();
            foreach (PaymentTypeBean item in paymentTypeBean)
                result.Add(new PaymentType(item.Prioritate, item.Denumire, item.AllowedInMixedPayments, item.ConfirmationMessage, item.ConfirmationQuestion));
            return result.ToArray();
        }

        public string[] GetSupervisors()
        {
            return CreateWebService().GetSupervisors();
        }

        private void CacheCurrentUrl(string serverUrl)
        {
            LocalConfigurations.SaveItemToConfigFile(serverUrl,
                true, LocalConfigurations.GetFileNameForCachedServerUrls(), false);
        }

        /// <summary>
        /// Writes the current waiter and all other waiters as one list through LocalConfigurations.
        /// </summary>
        private void CacheUsers(string currentWaiter, string[] allOtherWaiters)
        {
            List<string> users = new List<string>();
            users.Add(currentWaiter);
            users.AddRange(allOtherWaiters);
            LocalConfigurations.SaveItemsToConfigFile(users.ToArray(), LocalConfigurations.GetFileNameForCachedUsers());
        }

        public bool ExistOpenShift
        {
            get
            {
                return CreateWebService().ExistOpenShiftNow();
            }
        }

        /// <summary>
        /// A constant 6. It is not taken from the server.
        /// </summary>
        public int CardNumberLength
        {
            get { return 6; }
        }

        public bool AllowSellingOnProtocol
        {
            get 
            {
                return _allowSellingOnProtocol;
            }
        }

        public bool AllowDiscountForAnnonymousCustomer
        {
            get
            {
                return _allowDiscountForAnnonymousCustomer;
            }
        }

        public bool AllowParty
        {
            get 
            { 
                return _allowParty; 
            }

        }

        public bool IsCurrentUserAdmin
        {
            get 
            {
                return _isCurrentUserAdmin;
            }
        }

        public bool RequestSupervisorPasswordOnOrderRetur
        {
            get 
            { 
                return _requestSupervisorPasswordOnOrderRetur; 
            }
        }

        public bool RequestSupervisorPasswordOnDiscount
        {
            get 
            {
                return _requestSupervisorPasswordOnDiscount;
            }
        }

        /// <summary>
        /// Returns the user name stored by the last Login, which is shared across all instances.
        /// </summary>
        public string GetCurrentUser()
        {
            return _userName;
        }

        public PaymentType[] GetAnnonymousCustomerAcceptedPaymentTypes()
        {
            return _annonymousCustomerAcceptedPaymentTypes;
        }

        public TransactionClosingMethod[] GetAnnonymousCustomerAcceptedClosingMethods()
        {
            return _annonymousCustomerAcceptedClosingMethods;
        }

        public void ChangeMyPassword(string oldPassword, string newPassword, string confirmNewPassword)
        {
            // The old password is compared with the locally stored one, not checked by the server.
            // A mismatch throws ValidationException before any request is made.
            if(oldPassword != _password)
                throw new ValidationException("Parola veche este incorecta");
            CreateWebService().ChangePassword(newPassword, confirmNewPassword);
            // The stored password is updated only after the server call returns. Later proxies
            // then authenticate with the new password, and a failed change leaves the old one in
            // place.
            _password = newPassword;
        }

        public ICustomer CreateAnnonymousCustomer()
        {
            return new AnnonymousCustomer();
        }

        #endregion

        #region IExceptionsLogger Members

        /// <summary>
        /// Both public entry points share LogException and differ only in the unhandled flag they
        /// pass.
        /// </summary>
        public void LogUnhandledException(Exception ex)
        {
            LogException(ex, true);
        }

        public void LogHandledExceptions(Exception ex)
        {
            LogException(ex, false);
        }

        /// <summary>
        /// The log file is deleted only once the server has taken its entries; a failed send keeps
        /// them for the next time.
        /// </summary>
        public void SendUnreportedExceptions()
        {
            // A file that is missing or holds only whitespace is left as it is. Any error during
            // reading, sending or deleting is written back to the file as a handled exception.
            try
            {
                if (!File.Exists(LocalConfigurations.ExceptionsLogFileName))
                    return;
                string exceptionsFromLog = string.Empty;
                using (StreamReader file = File.OpenText(LocalConfigurations.ExceptionsLogFileName))
                {
                    exceptionsFromLog = file.ReadToEnd();
                }
                if (exceptionsFromLog.Trim().Length == 0)
                    return;
                // The header marks the uploaded text as coming from the local log, not from a live
                // report.
                exceptionsFromLog = "EXCEPTIONS FROM LOG FILE\n  " + exceptionsFromLog;
                CreateWebService().ReportExceptions(exceptionsFromLog);
                File.Delete(LocalConfigurations.ExceptionsLogFileName);
            }
            catch (Exception exc)
            {
                new FileExceptionsLogger(_userName).ReportToLogFile(exc, false);
            }
        }

        /// <summary>
        /// Static, so it works without a logged-in instance. Any failure to reach the server falls
        /// back to the log file, and errors from the file logger itself are not caught.
        /// </summary>
        private static void LogException (Exception ex, bool isUnHandled)
        {
            try
            {
                ReportToWebserver(ex, isUnHandled);
            }
            catch
            {
                new FileExceptionsLogger(_userName).ReportToLogFile(ex, isUnHandled);
            }
        }

        private static void ReportToWebserver(Exception ex, bool isUnHandled)
        {
            // The exception is formatted with "\n" separators and the current user name, through
            // the same formatter the file logger uses.
            CreateWebService().ReportExceptions(FileExceptionsLogger.FormatException(ex, "\n", isUnHandled, _userName));
        }

        #endregion

        #region ICustomerService Members

        /// <summary>
        /// Each member's payment type and closing method IDs are resolved through the lookup tables
        /// filled by Login.
        /// </summary>
        public ClubMember[] GetAllCustomers()
        {
            List<ClubMember> result = new List<ClubMember>();
            foreach (ClubMemberBean member in CreateWebService().GetAllCustomers())
            {
                result.Add(new ClubMember(member.CardNumber, member.Name, member.CanHaveDiscount,
                    GetPaymentTypes(member.AllowedPaymentTypes),  member.HasFidelityCard, GetClosingMethods(member.TransactionClosingMethods)));
            }
            return result.ToArray();
        }

        private TransactionClosingMethod[] GetClosingMethods(int[] ids)
        {
            List<TransactionClosingMethod> closingMethods = new List<TransactionClosingMethod>();
            foreach (int id in ids)
            {
                closingMethods.Add(_acceptedTransactionClosingMethods[id]);
            }
            return closingMethods.ToArray();
        }

        public ClubMember[] GetCustomersWithProtocolAllowed()
        {
            List<ClubMember> result = new List<ClubMember>();
            foreach (ClubMemberBean member in CreateWebService().GetCustomersWithProtocolAllowed())
            {
                result.Add(new ClubMember(member.CardNumber, member.Name, member.CanHaveDiscount,
                    GetPaymentTypes(member.AllowedPaymentTypes), member.HasFidelityCard, GetClosingMethods(member.TransactionClosingMethods)));
            }
            return result.ToArray();
        }

        public ClubMember[] GetCustomersWithOpenOrders()
        {
            List<ClubMember> result = new List<ClubMember>();
            foreach (ClubMemberBean member in CreateWebService().GetCustomersWithOpenOrders())
            {
                result.Add(new ClubMember(member.CardNumber, member.Name, member.CanHaveDiscount,
                    GetPaymentTypes(member.AllowedPaymentTypes), member.HasFidelityCard, GetClosingMethods(member.TransactionClosingMethods)));
            }
            return result.ToArray();
        }

        /// <summary>
        /// A null bean from the server is passed on as null. Otherwise the member is mapped the
        /// same way as in GetAllCustomers.
        /// </summary>
        public ClubMember GetClubMemberByFidelityCardNumber(string fidelityCardNumber)
        {
            ClubMemberBean clubMember = CreateWebService().GetCustomerByFidelityCardNumber(fidelityCardNumber);
            if (clubMember == null)
                return null;
            else
                return new ClubMember(clubMember.CardNumber, clubMember.Name, clubMember.CanHaveDiscount,
                    GetPaymentTypes(clubMember.AllowedPaymentTypes), clubMember.HasFidelityCard, GetClosingMethods(clubMember.TransactionClosingMethods));
        }

        /// <summary>
        /// Each ID must be a Prioritate that Login loaded. Unknown IDs throw KeyNotFoundException.
        /// </summary>
        private PaymentType[] GetPaymentTypes(int[] paymentTypeIDs)
        {
            List<PaymentType> result = new List<PaymentType>();
            foreach(int paymentTypeID in paymentTypeIDs)
            {
                result.Add(_allAcceptedPaymentTypes[paymentTypeID]);
            }
            return result.ToArray();
        }

        #endregion

        #region ICustomerService Members


        /// <summary>
        /// Parties additionally carry their transaction ID and opening date and time. Their payment
        /// types and closing methods are resolved like those of club members.
        /// </summary>
        public PartyCustomer[] GetOpenParties()
        {
            List<PartyCustomer> result = new List<PartyCustomer>();
            foreach (PartyBean member in CreateWebService().GetOpenParties())
            {
                result.Add(new PartyCustomer(member.TransactionID, member.CardNumber, member.Name,
                    member.OpeningDateAndTime, GetPaymentTypes(member.AllowedPaymentTypes), member.HasFidelityCard, GetClosingMethods(member.TransactionClosingMethods)));
            }
            return result.ToArray();
        }

        #endregion


        /// <summary>
        /// The argument 2 is passed to the server as it is. Each returned shift is copied with its
        /// day, number, cash and credit card totals.
        /// </summary>
        public WaiterSales[] GetCurrentWaiterSales()
        {
            List<WaiterSales> result = new List<WaiterSales>();
            foreach(WaiterSalesBean waiterSales 
                in CreateWebService().GetCurrentWaiterSalles(2))
            {
                result.Add(new WaiterSales(waiterSales.ShiftDay, waiterSales.ShiftNumber, waiterSales.Cash, waiterSales.CreditCard));
            }
            return result.ToArray();
        }

        public void PrintOpenOrder(LocalOpenOrder openOrder)
        {
            // Asks the server to reprint exactly the items of this open order, identified by their
            // IDs.
            CreateWebService().ReprintOpenOrders(openOrder.OpenOrderItems.Select(item => item.ID).ToArray());
        }

        public TableBillNotes[] GetWaiterBillNotesOnCurrentShift()
        {
            // Copies the server's nested result level by level: tables, then their closed bill
            // notes, then the products sold on each note.
            return CreateWebService().GetWaiterBillNotesOnCurrentShift().Select(tableBillNotesBean =>
                new TableBillNotes(tableBillNotesBean.TableName, tableBillNotesBean.BillNotes.Select(closedBillNoteBean =>
                    new TableBillNotes.ClosedBillNote(closedBillNoteBean.Id, closedBillNoteBean.DateAndTime, closedBillNoteBean.Value, closedBillNoteBean.Products.Select(productBean =>
                        new TableBillNotes.SoldProduct(productBean.ProductName, productBean.Quantity, productBean.Value)).ToArray())).ToArray())
            ).ToArray();
        }

        public void PrintABillNoteCopy(int transactionID)
        {
            CreateWebService().PrintABillNoteCopy(transactionID);
        }

        public LocalOpenOrder[] GetOpenOrders(ClubMember customer)
        {
            // Open orders are looked up by the customer's card number. Each one is converted like
            // table orders, so the menu mapper must be loaded.
            return CreateWebService().GetOpenOrdersForCustomer(customer.CardNumber).Select(oob => OpenOrderBean2LocalOpenOrder(oob)).ToArray();
        }

        public void PutOnProtocol(BillNote billNote)
        {
            // Builds the same receipt that SendBills posts, but sends this single bill to the
            // protocol endpoint.
            CreateWebService().PutOnProtocol(BillNote2ReceiptBean(billNote));
        }
    }
}
