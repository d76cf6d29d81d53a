// Stands in for the back-office server: the work of its web methods, on a state kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Flex.PriroNex.Mobile.PriroNexServices;

namespace PriroNexServer
{
    /// <summary>
    /// An error the back office finds; its message goes to the waiter as it is.
    /// </summary>
    public class BackOfficeException : Exception
    {
        public BackOfficeException(string message) : base(message) { }
    }

    /// <summary>
    /// The web methods of the proxy Service, under the same names and parameters, for the waiter
    /// that SignIn accepted. Open orders of a member on protocol (CustomerNumber set) are his and
    /// do not take their table.
    /// </summary>
    public class BackOffice
    {
        private class OpenOrder
        {
            public int TableID;
            public int WaiterID;
            public string CustomerNumber;
            public OpenOrderBean Bean;
        }

        private class ClosedBill
        {
            public int WaiterID;
            public string TableName;
            public ClosedBillNoteBean Note;
            public PaymentBean[] Payments;
        }

        private readonly ServerData _data;
        private readonly string _logFile;
        private readonly Dictionary<int, PriceListItemBean> _products = new Dictionary<int, PriceListItemBean>();
        private readonly Dictionary<int, decimal> _stock;
        private readonly List<OpenOrder> _openOrders = new List<OpenOrder>();
        private readonly List<ClosedBill> _closedBills = new List<ClosedBill>();
        private readonly Dictionary<string, decimal> _houseAccounts = new Dictionary<string, decimal>();
        private readonly DateTime _shiftStart = DateTime.Now;
        private int _lastItemID;
        private int _lastBillNoteID;
        private Waiter _caller;

        public BackOffice(ServerData data, string logFile)
        {
            _data = data;
            _logFile = logFile;
            AddProducts(data.Menu.Menu);
            _stock = data.Stock.ToDictionary(s => s.Product, s => s.Quantity);
        }

        private void AddProducts(ClubSubmenuBean submenu)
        {
            foreach (ClubMenuItemBean item in submenu.MenuItems)
                _products[item.Product.Id] = item.Product;
            foreach (ClubSubmenuBean child in submenu.Submenues)
                AddProducts(child);
        }

        public bool SignIn(CallingApplicationCredentials credentials)
        {
            _caller = _data.Waiters.FirstOrDefault(w => w.Name == credentials.UserName && w.Password == credentials.Password);
            return _caller != null;
        }

        public void Log(string text)
        {
            File.AppendAllText(_logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + (_caller == null ? "" : _caller.Name + ": ") + text + Environment.NewLine);
        }

        #region Login and settings

        /// <summary>
        /// The settings are shared; the waiter's own fields are filled in on every call.
        /// </summary>
        public LoginMessage Login()
        {
            LoginMessage result = _data.Settings;
            result.WaiterID = _caller.ID;
            result.IsAdmin = _caller.IsAdmin;
            result.DefaultMenu = _data.Menu;
            result.AllOtherWaiters = _data.Waiters.Where(w => w != _caller).Select(w => w.Name).ToArray();
            return result;
        }

        public void ChangePassword(string newPassword, string confirmNewPassword)
        {
            if (newPassword != confirmNewPassword)
                throw new BackOfficeException("Parola noua si confirmarea ei nu coincid");
            _caller.Password = newPassword;
        }

        public bool ExistOpenShiftNow()
        {
            return _data.ShiftOpen;
        }

        public string[] GetSupervisors()
        {
            return _data.Supervisors.Select(s => s.Name).ToArray();
        }

        public string GetPriroNexMobileAppInstallationURL()
        {
            return _data.InstallationURL;
        }

        public DefaultMenuMessage GetDefaultMenu()
        {
            return _data.Menu;
        }

        /// <summary>
        /// A table is taken while it has open orders; the waiter owns a taken table when one of
        /// them is his, and may take any free one.
        /// </summary>
        public SaloonBean[] GetSaloons()
        {
            return _data.Saloons.Select(saloon => new SaloonBean
            {
                Name = saloon.Name,
                FreeTables = saloon.FreeTables.Where(t => !TableOrders(t.ID).Any())
                    .Select(t => new FreeTableBean { ID = t.ID, Name = t.Name, IsOwnedByCurrentWaiter = true }).ToArray(),
                TakenTables = saloon.FreeTables.Where(t => TableOrders(t.ID).Any())
                    .Select(t => new TakenTableBean { ID = t.ID, Name = t.Name, IsOwnedByCurrentWaiter = TableOrders(t.ID).Any(o => o.WaiterID == _caller.ID) }).ToArray()
            }).ToArray();
        }

        #endregion

        #region Orders

        public UndeliverableProduct[] SendOrder(OrderBean order)
        {
            return Place(order, null);
        }

        public UndeliverableProduct[] SendOrderOnProtocol(OrderBean order)
        {
            ProtocolMember(order.CustomerNumber);
            return Place(order, order.CustomerNumber);
        }

        /// <summary>
        /// Each item is priced from the price list and taken from the stock. An item the stock
        /// cannot cover is answered as undeliverable, and then nothing of the order is placed.
        /// </summary>
        private UndeliverableProduct[] Place(OrderBean order, string customerNumber)
        {
            Table(order.TableID);
            List<UndeliverableProduct> undeliverable = new List<UndeliverableProduct>();
            List<OpenOrderItemBean> items = new List<OpenOrderItemBean>();
            Dictionary<int, decimal> stockLeft = new Dictionary<int, decimal>(_stock);
            foreach (OrderItemBean item in order.Items)
            {
                PriceListItemBean product = Product(item.PriceListItemID);
                decimal stock;
                if (stockLeft.TryGetValue(product.Id, out stock))
                {
                    if (stock < item.NumberOfPriceListItems)
                    {
                        undeliverable.Add(new UndeliverableProduct { ErrorMessage = "Produsul " + product.Description + " nu mai este in stoc (" + stock + ")" });
                        continue;
                    }
                    stockLeft[product.Id] = stock - item.NumberOfPriceListItems;
                }
                items.Add(Priced(item, ++_lastItemID));
            }
            if (undeliverable.Count > 0)
                return undeliverable.ToArray();
            foreach (KeyValuePair<int, decimal> left in stockLeft)
                _stock[left.Key] = left.Value;
            if (items.Count > 0)
                _openOrders.Add(new OpenOrder
                {
                    TableID = order.TableID,
                    WaiterID = order.WaiterID,
                    CustomerNumber = customerNumber,
                    Bean = new OpenOrderBean { EmitedDate = DateTime.Now, Items = items.ToArray() }
                });
            return undeliverable.ToArray();
        }

        /// <summary>
        /// The order as it would be priced, kept nowhere.
        /// </summary>
        public OpenOrderBean CreateVirtualOpenOrder(OrderBean order)
        {
            int id = 0;
            return new OpenOrderBean { EmitedDate = DateTime.Now, Items = order.Items.Select(item => Priced(item, --id)).ToArray() };
        }

        /// <summary>
        /// The product's price plus that of each requested optional component's portions.
        /// </summary>
        private OpenOrderItemBean Priced(OrderItemBean item, int id)
        {
            PriceListItemBean product = Product(item.PriceListItemID);
            decimal price = product.BasePrice;
            foreach (ProductRequestedOptionalComponentBean requested in item.RequestedOptionalComponents ?? new ProductRequestedOptionalComponentBean[0])
            {
                ProductOptionalComponentBean component = product.OptionalComponents.FirstOrDefault(c => c.ComponentID == requested.ComponentID);
                if (component == null)
                    throw new BackOfficeException("Produsul " + product.Description + " nu are componenta optionala " + requested.ComponentID);
                price += component.Price * requested.NumberOfPortions;
            }
            return new OpenOrderItemBean
            {
                Id = id,
                SeatNumber = item.SeatNumber,
                NumberOfPriceListItems = item.NumberOfPriceListItems,
                PriceListItemID = product.Id,
                RequestedOptionalComponents = item.RequestedOptionalComponents ?? new ProductRequestedOptionalComponentBean[0],
                SellingPrice = price,
                SellingValue = price * item.NumberOfPriceListItems
            };
        }

        public OpenOrderBean[] GetOpenOrdersForTable(int tableID)
        {
            return TableOrders(tableID).Select(o => o.Bean).ToArray();
        }

        public OpenOrderBean[] GetOpenOrdersForCustomer(string memberCardNumber)
        {
            return _openOrders.Where(o => o.CustomerNumber == memberCardNumber).Select(o => o.Bean).ToArray();
        }

        /// <summary>
        /// The items go back to the stock; when the settings ask for it, only with a supervisor's
        /// password.
        /// </summary>
        public void ReturOrderItems(int[] openOrderItemIDs, string supervisor, string supervisorPassword)
        {
            if (_data.Settings.RequestSupervisorPasswordOnOrderRetur
                && !_data.Supervisors.Any(s => s.Name == supervisor && s.Password == supervisorPassword))
                throw new BackOfficeException("Numele sau parola supervizorului nu este corecta");
            OpenOrderItemBean[] items = Items(openOrderItemIDs);
            foreach (OpenOrderItemBean item in items)
                if (_stock.ContainsKey(item.PriceListItemID))
                    _stock[item.PriceListItemID] += item.NumberOfPriceListItems;
            Remove(items);
            Log("Retur (supervizor " + supervisor + "): " + Describe(items));
        }

        public void MoveOrdersToAnotherTable(int[] openOrderItemIDs, int destinationTableID)
        {
            Table(destinationTableID);
            OpenOrderItemBean[] items = Items(openOrderItemIDs);
            IGrouping<OpenOrder, OpenOrderItemBean>[] moved = items.GroupBy(item => OrderOf(item.Id)).ToArray();
            Remove(items);
            // Each order's moved items become an order of the same waiter and time on the new table.
            foreach (IGrouping<OpenOrder, OpenOrderItemBean> fromOrder in moved)
                _openOrders.Add(new OpenOrder
                {
                    TableID = destinationTableID,
                    WaiterID = fromOrder.Key.WaiterID,
                    Bean = new OpenOrderBean { EmitedDate = fromOrder.Key.Bean.EmitedDate, Items = fromOrder.ToArray() }
                });
        }

        #endregion

        #region Printing, to the log

        public void PrintOpenOrders(int tableID, OpenOrderPrintStyle printStyle)
        {
            Log("Tiparire comenzi masa " + Table(tableID).Name + " (" + printStyle + "): "
                + Describe(TableOrders(tableID).SelectMany(o => o.Bean.Items)));
        }

        public void ReprintOpenOrders(int[] openOrderItemIDs)
        {
            Log("Retiparire comanda: " + Describe(Items(openOrderItemIDs)));
        }

        public void PrintABillNoteCopy(int transactionID)
        {
            ClosedBill bill = _closedBills.FirstOrDefault(b => b.Note.Id == transactionID);
            if (bill == null)
                throw new BackOfficeException("Nota de plata " + transactionID + " nu exista");
            Log("Copie nota de plata " + transactionID + ", masa " + bill.TableName + ": "
                + string.Join(", ", bill.Note.Products.Select(p => p.Quantity + " x " + p.ProductName + " = " + p.Value)) + "; total " + bill.Note.Value);
        }

        public void ReportExceptions(string exceptions)
        {
            Log("Exceptii raportate:" + Environment.NewLine + exceptions);
        }

        #endregion

        #region Bills

        /// <summary>
        /// Every receipt is checked before any is kept: its payments must add up to its items' value
        /// less the discount. Paid items leave their table; the bill note stays on the waiter's shift.
        /// </summary>
        public void PostReceipts(ReceiptBean[] receipts)
        {
            foreach (ReceiptBean receipt in receipts)
                Due(receipt);
            foreach (ReceiptBean receipt in receipts)
            {
                OpenOrderItemBean[] items = Items(receipt.PayedOpenOrderItemIDs);
                ClosedBill bill = new ClosedBill
                {
                    WaiterID = _caller.ID,
                    TableName = items.Length == 0 ? "" : Table(OrderOf(items[0].Id).TableID).Name,
                    Payments = receipt.Payments,
                    Note = new ClosedBillNoteBean
                    {
                        Id = ++_lastBillNoteID,
                        DateAndTime = DateTime.Now,
                        Value = Due(receipt),
                        Products = items.Select(item => new SoldProductBean
                        {
                            ProductName = Product(item.PriceListItemID).Description,
                            Quantity = item.NumberOfPriceListItems,
                            Value = item.SellingValue
                        }).ToArray()
                    }
                };
                Remove(items);
                _closedBills.Add(bill);
            }
        }

        private decimal Due(ReceiptBean receipt)
        {
            decimal value = Items(receipt.PayedOpenOrderItemIDs).Sum(item => item.SellingValue);
            decimal due = value;
            if (receipt.ApplyDiscount)
                due -= Math.Round(value * (receipt.CustomDiscountPercent ?? DiscountPercent(receipt.MemberCardNumber)) / 100, 2);
            if (receipt.Payments.Sum(p => p.Amount) != due)
                throw new BackOfficeException("Valoarea platilor trebuie sa fie egala cu valoarea consumatiei");
            return due;
        }

        /// <summary>
        /// The member's percent of the items' value; none for a card the club does not know.
        /// </summary>
        public decimal GetDiscount(string memberCardNumber, int[] openOrderItemIDs)
        {
            return Math.Round(Items(openOrderItemIDs).Sum(item => item.SellingValue) * DiscountPercent(memberCardNumber) / 100, 2);
        }

        private decimal DiscountPercent(string cardNumber)
        {
            Member member = _data.Members.FirstOrDefault(m => m.Card.CardNumber == cardNumber);
            return member == null ? 0 : member.DiscountPercent;
        }

        /// <summary>
        /// The items leave their orders and their value, less the discount the receipt applies, goes on the member's house account.
        /// </summary>
        public void PutOnProtocol(ReceiptBean receipt)
        {
            Member member = ProtocolMember(receipt.MemberCardNumber);
            OpenOrderItemBean[] items = Items(receipt.PayedOpenOrderItemIDs);
            decimal account;
            _houseAccounts.TryGetValue(member.Card.CardNumber, out account);
            _houseAccounts[member.Card.CardNumber] = account + Due(receipt);
            Remove(items);
            Log("Pe protocol " + member.Card.Name + ": " + Describe(items) + "; cont " + _houseAccounts[member.Card.CardNumber]);
        }

        public TableBillNotesBean[] GetWaiterBillNotesOnCurrentShift()
        {
            return _closedBills.Where(b => b.WaiterID == _caller.ID).GroupBy(b => b.TableName)
                .Select(table => new TableBillNotesBean { TableName = table.Key, BillNotes = table.Select(b => b.Note).ToArray() }).ToArray();
        }

        /// <summary>
        /// Only the current shift is known here, whatever the number asked for.
        /// </summary>
        public WaiterSalesBean[] GetCurrentWaiterSalles(int numberOfShifts)
        {
            PaymentBean[] payments = _closedBills.Where(b => b.WaiterID == _caller.ID).SelectMany(b => b.Payments).ToArray();
            return new WaiterSalesBean[]
            {
                new WaiterSalesBean
                {
                    ShiftDay = _shiftStart.ToString("dd.MM.yyyy"),
                    ShiftNumber = 1,
                    Cash = payments.Where(p => p.PaymentType == _data.CashPaymentType).Sum(p => p.Amount),
                    CreditCard = payments.Where(p => p.PaymentType == _data.CreditCardPaymentType).Sum(p => p.Amount)
                }
            };
        }

        #endregion

        #region Customers

        public ClubMemberBean[] GetAllCustomers()
        {
            return _data.Members.Select(m => m.Card).ToArray();
        }

        public ClubMemberBean[] GetCustomersWithProtocolAllowed()
        {
            return _data.Members.Where(m => m.ProtocolAllowed).Select(m => m.Card).ToArray();
        }

        public ClubMemberBean[] GetCustomersWithOpenOrders()
        {
            return _data.Members.Where(m => _openOrders.Any(o => o.CustomerNumber == m.Card.CardNumber)).Select(m => m.Card).ToArray();
        }

        public ClubMemberBean GetCustomerByFidelityCardNumber(string fidelityCardNumber)
        {
            return _data.Members.Where(m => m.Card.CardNumber == fidelityCardNumber).Select(m => m.Card).FirstOrDefault();
        }

        public PartyBean[] GetOpenParties()
        {
            return _data.Parties;
        }

        private Member ProtocolMember(string cardNumber)
        {
            Member member = _data.Members.FirstOrDefault(m => m.Card.CardNumber == cardNumber);
            if (member == null || !member.ProtocolAllowed)
                throw new BackOfficeException("Clientul nu are dreptul sa consume pe protocol");
            return member;
        }

        #endregion

        #region Lookups

        private FreeTableBean Table(int tableID)
        {
            FreeTableBean table = _data.Saloons.SelectMany(s => s.FreeTables).FirstOrDefault(t => t.ID == tableID);
            if (table == null)
                throw new BackOfficeException("Masa " + tableID + " nu exista");
            return table;
        }

        private IEnumerable<OpenOrder> TableOrders(int tableID)
        {
            return _openOrders.Where(o => o.TableID == tableID && o.CustomerNumber == null);
        }

        private PriceListItemBean Product(int productID)
        {
            PriceListItemBean product;
            if (!_products.TryGetValue(productID, out product))
                throw new BackOfficeException("Produsul " + productID + " nu exista in lista de preturi");
            return product;
        }

        private OpenOrder OrderOf(int itemID)
        {
            OpenOrder order = _openOrders.FirstOrDefault(o => o.Bean.Items.Any(item => item.Id == itemID));
            if (order == null)
                throw new BackOfficeException("Articolul " + itemID + " nu mai este pe nicio comanda deschisa");
            return order;
        }

        /// <summary>
        /// All of them or, when one is unknown, an error and no change.
        /// </summary>
        private OpenOrderItemBean[] Items(int[] itemIDs)
        {
            return itemIDs.Select(id => OrderOf(id).Bean.Items.First(item => item.Id == id)).ToArray();
        }

        private void Remove(OpenOrderItemBean[] items)
        {
            foreach (OpenOrder order in _openOrders)
                order.Bean.Items = order.Bean.Items.Except(items).ToArray();
            _openOrders.RemoveAll(o => o.Bean.Items.Length == 0);
        }

        private string Describe(IEnumerable<OpenOrderItemBean> items)
        {
            return string.Join(", ", items.Select(item => item.NumberOfPriceListItems + " x " + Product(item.PriceListItemID).Description + " = " + item.SellingValue));
        }

        #endregion
    }
}
