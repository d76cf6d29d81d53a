/*
 * Stands in for all the back-end services with in-memory state that is loaded once from the
 * locally persisted menu, saloons and customers. The constructor builds a menu mapper, the saloons
 * and a name-sorted customer list, and flattens the menu tree into a price lookup keyed by product
 * id. A sent order becomes a LocalOpenOrder whose items get negative ids from NextID. Each order
 * is filed under its table in _openOrdersPerTable, and each item id points to its order in
 * _items2OrderMapping. Returns, bills and moves all go through RemoveLocalOpenOrders, which prunes
 * emptied orders and then emptied tables, and GetSaloons treats a table as taken whenever it still
 * has an entry. Many other members return fixed settings or empty results, or only show a message.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Flex.PriroNex.Mobile.PriroNexServices;
using Flex.PriroNex.Mobile.BillUseCase;
using System.Windows.Forms;
namespace Flex.PriroNex.Mobile
{
    public class OfflineDemoServices : IConfigurationsService,IOrderService,IBillingService,ILoginService,IExceptionsLogger,ICustomerService,IReportingService
    {
        /// <summary>
        /// Wraps the persisted menu; GetMainMenu hands out its MainMenu as is.
        /// </summary>
        private MenuMapper _menuMapper;
        /// <summary>
        /// Saloons as read at start-up; only their table lists are used later, since GetSaloons
        /// recomputes free and taken tables from the open orders.
        /// </summary>
        private List<Saloon> _saloons;
        /// <summary>
        /// Club members sorted by trimmed name; GetAllCustomers and GetCustomersWithProtocolAllowed
        /// both return this list copied into a new array.
        /// </summary>
        private List<ClubMember> _customers;
        /// <summary>
        /// Product id to price-list entry, filled from the whole menu tree; CreateLocalOpenOrder
        /// reads BasePrice from it and throws KeyNotFoundException for a product id that is not in
        /// the menu.
        /// </summary>
        private Dictionary<int,PriceListItemBean> _priceListItems;
        /// <summary>
        /// Counter behind NextID; it is only ever decremented.
        /// </summary>
        private int _nextID = 0;

        /// <summary>
        /// These closing methods and the dictionary below are static and shared by all instances;
        /// GetClosingMethods and GetAnnonymousCustomerAcceptedClosingMethods both return the first
        /// two.
        /// </summary>
        private static readonly TransactionClosingMethod BonFiscal 				= new TransactionClosingMethod(1, "Bon fiscal");
        private static readonly TransactionClosingMethod FaraBonFiscal 			= new TransactionClosingMethod(2, "Factura");
        private static readonly TransactionClosingMethod Party					= new TransactionClosingMethod(3, "Party");
        private static Dictionary<int, TransactionClosingMethod> ClosingMethods=
        new Dictionary<int, TransactionClosingMethod>()
        {
            {BonFiscal.Id, BonFiscal},
            {FaraBonFiscal.Id, FaraBonFiscal},
            {Party.Id, Party},
        };

        /// <summary>
        /// Payment types with their number, name and a flag that is true for all but TreceInCont;
        /// CreditCard also carries two extra texts, a reminder to check that the POS accepted the
        /// card and a confirmation question.
        /// </summary>
        private static readonly PaymentType BonuriValorice 				= new PaymentType(1, "Bonuri valorice", true);
        private static readonly PaymentType Cash 						= new PaymentType(2, "Cash", true);
        private static readonly PaymentType CreditCard 					= new PaymentType(3, "Credit card",
            true, "Asigurati-va mai intai ca POS-ul a acceptat cardul de credit !",
            "A fost acceptat cardul?");
        private static readonly PaymentType TreceInCont					= new PaymentType(4, "Trece in cont", false);
        /// <summary>
        /// Keyed by each type's Prioritate, so GetPaymentTypes resolves persisted payment-type ids
        /// through these keys; unlike the static fields, each instance gets its own dictionary.
        /// </summary>
        private Dictionary<int, PaymentType> _paymentTypes =
        new Dictionary<int, PaymentType>()
        {
            {BonuriValorice.Prioritate, BonuriValorice},
            {Cash.Prioritate, Cash},
            {CreditCard.Prioritate, CreditCard},
            {TreceInCont.Prioritate, TreceInCont},
        };
        /// <summary>
        /// Table id to the open orders sent to that table, in the order they were sent; a table
        /// counts as taken for as long as it has an entry here.
        /// </summary>
        private Dictionary<int,List<LocalOpenOrder>> _openOrdersPerTable = new Dictionary<int, List<LocalOpenOrder>>();
        /// <summary>
        /// Open-order item id to the order that holds the item, so an item handed back by a return,
        /// bill or move can be removed from its order; the ids are unique because each one comes
        /// from NextID.
        /// </summary>
        private Dictionary<int, LocalOpenOrder> _items2OrderMapping = new Dictionary<int, LocalOpenOrder>();
        /// <summary>
        /// Set by Login and passed to each exception log entry; it stays null until Login is
        /// called.
        /// </summary>
        private string _currentUser;

        #region Constructor
        /// <summary>
        /// Reads the persisted data once; its menu, saloons and customers are each dereferenced
        /// without checks, so all three must be present.
        /// </summary>
        public OfflineDemoServices()
        {

            _customers = new List<ClubMember>();
            
            _nextID = 0;

            PersistedData persistedData=LocalMenuPersister.Read();
            _menuMapper= new MenuMapper(persistedData.Menu);
            _saloons= new List<Saloon>();
            // Each saloon keeps the free and taken tables as persisted, but GetSaloons later
            // rebuilds that split from the open orders.
            foreach(SaloonBean bean in persistedData.Saloons)
                _saloons.Add(new Saloon(bean.Name, GetFreeTables( bean.FreeTables), GetTakenTables(bean.TakenTables)));
            
            _customers= new List<ClubMember>();
            // Names are trimmed before the sort below, so leading or trailing spaces do not affect
            // the order.
            foreach(ClubMemberBean customerBean in persistedData.Customers)
                _customers.Add(new ClubMember(
                    customerBean.CardNumber,
                    customerBean.Name.Trim(),
                    customerBean.CanHaveDiscount,
                    GetPaymentTypes(customerBean.AllowedPaymentTypes),
                    customerBean.HasFidelityCard,
                     GetClosingMethods(customerBean.TransactionClosingMethods)));
            // string.CompareTo compares using the current culture, so the order follows that
            // culture's rules.
            _customers.Sort(delegate(ClubMember c1, ClubMember c2) { return c1.Name.CompareTo(c2.Name); });

            _priceListItems= new Dictionary<int,PriceListItemBean>();
            // Starts at the menu root; the recursion visits every submenu below it.
            LoadPriceListItems(persistedData.Menu.Menu,_priceListItems);

        }

        TransactionClosingMethod[] GetClosingMethods(int[] ids)
        {
            return (new TransactionClosingMethod[]{BonFiscal, FaraBonFiscal}); ;
        }

        /// <summary>
        /// Maps each id in turn, so duplicates appear twice and an id with no matching Prioritate
        /// throws KeyNotFoundException. For ids {2, 3} the result is Cash, then CreditCard.
        /// </summary>
        private PaymentType[] GetPaymentTypes(int[] paymentTypeIDs)
        { 
            List<PaymentType> result=new List<PaymentType>();
            foreach(int id in paymentTypeIDs)
                result.Add(_paymentTypes[id]);
            return result.ToArray();
        }
    
        /// <summary>
        /// Depth-first walk that adds a submenu's own items before visiting its submenus. A product
        /// id already present keeps its first entry, so a product listed in two submenus is priced
        /// by whichever entry the walk reaches first.
        /// </summary>
        private void LoadPriceListItems(ClubSubmenuBean parentSubMenu, Dictionary<int, PriceListItemBean> priceListItems)
        {
            foreach(ClubMenuItemBean menuItem in parentSubMenu.MenuItems)
                if(!priceListItems.ContainsKey(menuItem.Product.Id))
                    priceListItems.Add(menuItem.Product.Id, menuItem.Product);
            foreach(ClubSubmenuBean submenu in parentSubMenu.Submenues)
                LoadPriceListItems(submenu, priceListItems);

        }

        /// <summary>
        /// Copies persisted table beans into domain tables, keeping id, name and ownership flag,
        /// and gives an empty array for empty input; GetFreeTables below does the same for free
        /// tables.
        /// </summary>
        private TakenTable []GetTakenTables(TakenTableBean[] tables)
        {
            List<TakenTable> result=new List<TakenTable>();
            foreach(TakenTableBean businessObject in tables)
                result.Add(new TakenTable(businessObject.ID, businessObject.Name, businessObject.IsOwnedByCurrentWaiter));
            return result.ToArray();
        }

        private FreeTable []GetFreeTables(FreeTableBean[] tables)
        {
            List<FreeTable> result=new List<FreeTable>();
            foreach(FreeTableBean businessObject in tables)
                result.Add(new FreeTable(businessObject.ID, businessObject.Name, businessObject.IsOwnedByCurrentWaiter));
            return result.ToArray();
        }
        #endregion

        /// <summary>
        /// Decrements the counter before returning it, so successive reads give -1, -2, -3 and so
        /// on. Every read uses up an id, so read it once per item.
        /// </summary>
        public int NextID
        {
            get
            {
                return --_nextID;
            }
        }

        #region IConfigurationsService Members

        public FoodMainMenu GetMainMenu()
        {
            return _menuMapper.MainMenu;
        }

        public void RefreshMainMenu()
        {
            MessageBox.Show("Meniul a fost reincarcat cu succes");
        }

        /// <summary>
        /// Rebuilds every saloon from its full table list. A table is taken when
        /// _openOrdersPerTable has an entry for its id and free otherwise, whatever the persisted
        /// split was. New Saloon and table objects are created on each call, so callers never hold
        /// the stored ones.
        /// </summary>
        public Saloon[] GetSaloons()
        {
            List<Saloon> result=new List<Saloon>();
            foreach(Saloon oldSaloon in _saloons)
            {
                List<FreeTable> freeTables=new List<FreeTable>();
                List<TakenTable> takenTables = new List<TakenTable>();
                foreach (ClubTable table in oldSaloon.AllTables)
                {
                    if(_openOrdersPerTable.ContainsKey(table.ID))
                        takenTables.Add(new TakenTable(table.ID, table.Name , table.IsOwnedByCurrentWaiter));
                    else
                        freeTables.Add(new FreeTable(table.ID, table.Name, table.IsOwnedByCurrentWaiter));
                }
                result.Add(new Saloon(oldSaloon.Name, freeTables.ToArray(), takenTables.ToArray()));

            }
            return result.ToArray();
        }

        public string PriroNexMobileAppInstallationURL
        {
            get
            {
                return String.Empty;
            }
        }

        public int CardNumberLength
        {
            
            get
            {
                return 6;
            }
        }

        public bool AllowSellingOnProtocol
        {
            get
            {
                return true;
            }
        }

        public bool AllowParty
        {
            get
            {
                return true;
            }
        }

        public bool AllowCreditCardPayment
        {
            get
            {
                return true;
            }
        }

        public bool AllowBonuriValorice
        {
            get
            {
                return true;
            }
        }
        public bool AllowDiscountForAnnonymousCustomer
        {
            get
            {
                return false;
            }
        }

        public bool RequestSupervisorPasswordOnOrderRetur
        {
            get
            {
                return false;
            }
        }

        public void SaveMenuLocal()
        {
            MessageBox.Show("Salvarea locala a meniului in modul Offline nu are sens");
        }

        /// <summary>
        /// Anonymous customers may pay only in cash or by credit card.
        /// </summary>
        public PaymentType[] GetAnnonymousCustomerAcceptedPaymentTypes()
        {
            return new PaymentType[] {Cash, CreditCard};
        }

        public TransactionClosingMethod[] GetAnnonymousCustomerAcceptedClosingMethods()
        {
            return new TransactionClosingMethod[]{BonFiscal, FaraBonFiscal};
        }

        public ICustomer CreateAnnonymousCustomer()
        {
            return new AnnonymousCustomer();
        }

        /// <summary>
        /// Builds the order and files it under the table, creating the list on the table's first
        /// order, which marks the table as taken. It then registers each item id so that later
        /// returns, moves and bills can find the item. The returned failed-products array is always
        /// empty.
        /// </summary>
        public FailedProduct[] SendOrder(ClubTable clubTable, OrderPerSeat[] ordersPerSeats)
        {
            LocalOpenOrder localOpenOrder= CreateLocalOpenOrder(ordersPerSeats);
            if(! _openOrdersPerTable.ContainsKey(clubTable.ID))
                _openOrdersPerTable.Add(clubTable.ID, new List<LocalOpenOrder>());
            _openOrdersPerTable[clubTable.ID].Add(localOpenOrder);
            foreach(LocalOpenOrderItem orderItem in localOpenOrder.OpenOrderItems)
                _items2OrderMapping.Add(orderItem.ID, localOpenOrder);
            MessageBox.Show("Comanda a fost trimisa");
            return new FailedProduct[]{};
        }

        /// <summary>
        /// Flattens all seats into one order stamped with the current time. Each item gets a fresh
        /// NextID, its seat number and a value of count times the price-list base price; for
        /// example, 3 items at 12.50 give 37.50. The price comes only from _priceListItems.
        /// </summary>
        private LocalOpenOrder CreateLocalOpenOrder(OrderPerSeat[] ordersPerSeats)
        {
            LocalOpenOrder result= new LocalOpenOrder(DateTime.Now);
            foreach(OrderPerSeat orderPerSeat in ordersPerSeats)
                foreach(OrderItem orderItem in orderPerSeat.OrderItems)
                {
                    decimal price = _priceListItems[orderItem.MenuItem.Product.ID].BasePrice;
                    result.AddOpenOrderItem(
                    new LocalOpenOrderItem(
                    NextID,
                    orderPerSeat.SeatNumber, 
                    orderItem.NumberOfOrderedProducts, 
                    orderItem.MenuItem.Product, 
                    orderItem.RequestedOptionalComponents,
                    price,
                    orderItem.NumberOfOrderedProducts * price));
                }
            return result;
        }

        /// <summary>
        /// Records nothing, so the table stays free and no open order is kept for the member.
        /// </summary>
        public FailedProduct[] SendOrderOnProtocol(ClubTable clubTable, OrderPerSeat[] ordersPerSeats, string memberCardNumber)
        {
            MessageBox.Show("Comanda a fost trimisa si masa a fost inchisa imediat");
            return new FailedProduct[]{};
        }

        /// <summary>
        /// Protocol orders are not kept off-line (see SendOrderOnProtocol).
        /// </summary>
        public LocalOpenOrder[] GetOpenOrders(ClubMember customer)
        {
            return new LocalOpenOrder[]{};
        }

        /// <summary>
        /// Builds an order with real item ids and prices but files it nowhere, so it does not mark
        /// the table as taken and RemoveLocalOpenOrders cannot find its items.
        /// </summary>
        public LocalOpenOrder CreateVirtualOpenOrder(ClubTable clubTable, OrderPerSeat[] ordersPerSeats, string memberCardNumber)
        {
            return CreateLocalOpenOrder(ordersPerSeats);
        }

        
        /// <summary>
        /// Returns copies of the table's orders and items that keep the ids, date, prices and
        /// values, so changes a caller makes to order contents do not reach the stored lists. A
        /// table with no entry throws KeyNotFoundException, so call this only for tables that
        /// GetSaloons reported as taken.
        /// </summary>
        public LocalOpenOrder[] GetOpenOrders(TakenTable table)
        {
            List<LocalOpenOrder> result= new List<LocalOpenOrder>();
            foreach(LocalOpenOrder localOpenOrder in _openOrdersPerTable[table.ID])
            {
                LocalOpenOrder lo= new LocalOpenOrder(localOpenOrder.OrderDateTime);
                foreach(LocalOpenOrderItem localOpenOrderItem in localOpenOrder.OpenOrderItems)
                {
                    lo.AddOpenOrderItem(new LocalOpenOrderItem(localOpenOrderItem.ID, localOpenOrderItem.SeatNumber, localOpenOrderItem.NumberOfOrderedProducts, localOpenOrderItem.Product, localOpenOrderItem.RequestedOptionalComponents,
                        localOpenOrderItem.Price, localOpenOrderItem.Value));
                }
                result.Add(lo);
            }
            return result.ToArray();
        }

        public void Simulate(ClubTable clubTable, int numberOfSimulations, int alternates, FoodMenuItem[] menuItems)
        {
            MessageBox.Show("Simularea nu are sens in modul de lucru Offline");
        }

        public void Retur(LocalOpenOrderItem[] openOrderItems, string supervisor, string supervisorPassword)
        {
            RemoveLocalOpenOrders(openOrderItems);
        }

        /// <summary>
        /// Every item must still be registered in _items2OrderMapping, or the lookup throws
        /// KeyNotFoundException; items are found by id, so the caller's objects need not be the
        /// stored ones. Pruning runs once after all removals, emptied orders first and then tables
        /// left without orders, which makes those tables free again in GetSaloons.
        /// </summary>
        void RemoveLocalOpenOrders(LocalOpenOrderItem[] items)
        {
            foreach(LocalOpenOrderItem orderItem in items)
            {
                _items2OrderMapping[orderItem.ID].RemoveOpenOrderItem(orderItem.ID);
                _items2OrderMapping.Remove(orderItem.ID);
            }
            RemoveOrphanOpenOrders();
            RemoveTakenTablesWithoutOrders();
        }

        /// <summary>
        /// Empty orders are collected first because removing from a List while enumerating it
        /// throws InvalidOperationException. Changing the lists is allowed while enumerating the
        /// dictionary's Values, because the dictionary itself is not modified.
        /// </summary>
        void RemoveOrphanOpenOrders()
        {
            foreach(List<LocalOpenOrder> localOpenOrders in _openOrdersPerTable.Values)
            {
                List<LocalOpenOrder> emptyOpenOrders=new List<LocalOpenOrder>();
                foreach(LocalOpenOrder localOpenOrder in localOpenOrders)
                    if(localOpenOrder.OpenOrderItems.Length == 0)
                        emptyOpenOrders.Add(localOpenOrder);
                foreach(LocalOpenOrder localOpenOrder in emptyOpenOrders)
                    localOpenOrders.Remove(localOpenOrder);
            }
        }

        /// <summary>
        /// Same two-pass pattern: removing keys while enumerating Keys would throw, so the ids are
        /// gathered first and removed afterwards.
        /// </summary>
        void RemoveTakenTablesWithoutOrders()
        {
            List<int> tablesToRemove= new List<int>();
            foreach(int tableID in _openOrdersPerTable.Keys)
                if(_openOrdersPerTable[tableID].Count == 0)
                    tablesToRemove.Add(tableID);
            foreach(int tableIDToRemove in tablesToRemove)
                _openOrdersPerTable.Remove(tableIDToRemove);
        }
                
        /// <summary>
        /// Copies each item under a new id into one new order stamped with the current time,
        /// registers the copies, then removes the originals through the usual pruning. Only after
        /// that is the new order attached to the destination, so a source table whose items all
        /// moved becomes free. A destination without an entry, including one just pruned, gets a
        /// fresh list.
        /// </summary>
        public void MoveOrdersToAnotherTable(LocalOpenOrderItem[] openOrderItems, ClubTable destinationTable)
        {
            LocalOpenOrder newLocalOpenOrder = new LocalOpenOrder(DateTime.Now);
            foreach(LocalOpenOrderItem openOrderItem in openOrderItems)
            {
                LocalOpenOrderItem newItem=  new LocalOpenOrderItem(
                    NextID,
                    openOrderItem.SeatNumber,openOrderItem.NumberOfOrderedProducts,
                    openOrderItem.Product,
                    openOrderItem.RequestedOptionalComponents,
                    openOrderItem.Price,
                    openOrderItem.Value);
                newLocalOpenOrder.AddOpenOrderItem(newItem);
                _items2OrderMapping.Add(newItem.ID, newLocalOpenOrder);
            }
            RemoveLocalOpenOrders(openOrderItems);
            List<LocalOpenOrder> remoteOpenOrders=null;
            if(_openOrdersPerTable.ContainsKey(destinationTable.ID))
                remoteOpenOrders = _openOrdersPerTable[destinationTable.ID];
            else
            {
                remoteOpenOrders = new List<LocalOpenOrder>();
                _openOrdersPerTable.Add(destinationTable.ID, remoteOpenOrders);
            }
            remoteOpenOrders.Add(newLocalOpenOrder);
        }

        public void PrintOpenOrders(TakenTable table)
        {
        }

        /// <summary>
        /// Gathers the items of all bills into one removal, so pruning runs once and tables whose
        /// items were all billed become free. One bill shows the singular message; any other count,
        /// zero included, shows the plural with the number, so 3 bills give "S-au tiparit 3 note de
        /// plata".
        /// </summary>
        public void SendBills(BillNote[] bills)
        {
            List<LocalOpenOrderItem> items=new List<LocalOpenOrderItem>();
            foreach(BillNote billNote in bills)
                items.AddRange(billNote.Items);
            RemoveLocalOpenOrders(items.ToArray());
            if(bills.Length == 1)
                 MessageBox.Show("S-a tiparit o nota de plata");
            else
                MessageBox.Show("S-au tiparit " + bills.Length.ToString() + " note de plata");

            
        }
        

        /// <summary>
        /// The bill's items come from a virtual order that was never kept, so there is nothing to
        /// remove.
        /// </summary>
        public void PutOnProtocol(BillNote billNote)
        {
            MessageBox.Show("Nota de plata a fost trecuta in contul clientului");
        }

        #endregion

        #region ILoginService Members

        /// <summary>
        /// Records the user name, which GetCurrentUser returns and the exception loggers receive.
        /// </summary>
        public void Login(string userName, string password, string serverUrl)
        {
            _currentUser = userName;
        }

        public string[] GetSupervisors()
        {
            return new string[]{"andrei", "victor"};
        }

        public void ChangeMyPassword(string oldPassword, string newPassword, string confirmNewPassword)
        {
            MessageBox.Show("Parola a fost schimbata");
        }

        public string GetCurrentUser()
        {
            return _currentUser;
        }

        public bool IsCurrentUserAdmin
        {
            get
            {
                return true;
            }
        }

        public bool ExistOpenShift
        {
            get
            {
                return true;
            }
        }
    
        #endregion

        #region IExceptionsLogger Members

        /// <summary>
        /// Each call creates a logger for the current user name; the flag is true here and false in
        /// LogHandledExceptions, and that flag is the only difference between the two methods.
        /// </summary>
        public void LogUnhandledException(Exception ex)
        {
            new FileExceptionsLogger(_currentUser).ReportToLogFile(ex, true); 
        }

        public void LogHandledExceptions(Exception ex)
        {
            new FileExceptionsLogger(_currentUser).ReportToLogFile(ex, false);
        }

        public void SendUnreportedExceptions()
        {
        }

        
        #endregion

        #region ICustomerService Members

        public ClubMember[] GetAllCustomers()
        {
            return _customers.ToArray();
        }

        /// <summary>
        /// Every customer is offered here, the same as GetAllCustomers.
        /// </summary>
        public ClubMember[] GetCustomersWithProtocolAllowed()
        {
            return _customers.ToArray();
        }

        /// <summary>
        /// Protocol orders are not kept off-line, so no member has open orders.
        /// </summary>
        public ClubMember[] GetCustomersWithOpenOrders()
        {
            return new ClubMember[]{};
        }

        /// <summary>
        /// Linear search with exact, case-sensitive string equality that returns the first match,
        /// or null when no card number matches.
        /// </summary>
        public ClubMember GetClubMemberByFidelityCardNumber(String fidelityCardNumber)
        {
            foreach (ClubMember member in _customers)
            {
                if (member.CardNumber == fidelityCardNumber)
                    return member;
            }
            return null;
        }

        public PartyCustomer[] GetOpenParties()
        {
            return new PartyCustomer[]{};
        }

        public WaiterSales[] GetCurrentWaiterSales()
        {
            return new WaiterSales[0];
        }

        /// <summary>
        /// The discount is always zero, whatever the items or the customer.
        /// </summary>
        public decimal GetDiscount(LocalOpenOrderItem[] items, ICustomer customer)
        {
            return 0M;
        }

        public bool RequestSupervisorPasswordOnDiscount
        {
            get
            {
                return false;
            }
        }

        public bool AllowCustomDiscountPercent
        {
            get
            {
                return true;
            }
        }

        public decimal? DefaultCustomDiscountPercent
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region IPrintService Members

        public void PrintOpenOrder(LocalOpenOrder openOrder)
        {
        }

        public TableBillNotes[] GetWaiterBillNotesOnCurrentShift()
        {
            MessageBox.Show("Nu este implementata in versiunea demo");
            return new TableBillNotes[]{};
        }

        public void PrintABillNoteCopy(int transactionID)
        {
        }
        #endregion
    }

}
