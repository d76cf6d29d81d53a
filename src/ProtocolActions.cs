/*
 * Static entry points for the protocol workflows: new orders, billing, viewing orders, returns and
 * extra actions for a club member. The parameterless overloads first ask the user to pick a
 * customer and return DialogResult.Cancel if none is picked, then hand over to the overloads that
 * take a customer. Billing merges the items of all of the customer's open orders into one
 * BillNote, preselects its first payment type and closing method, and shows it in a modal form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Flex.PriroNex.Mobile;

namespace Flex.PriroNex.Mobile
{
    public static class ProtocolActions
    {
        public static DialogResult NewOrder()
        {
            ClubMember customer = SelectCustomer();
            if (customer == null) return DialogResult.Cancel;
            return NewOrder(customer);
        }

        public static DialogResult NewOrder(ClubMember customer)
        {
            // The order's table is picked automatically, without asking the user.
            return OrderView.NewOrder(SelectTable(), customer);
        }

        public static DialogResult BillNote()
        {
            ClubMember customer = SelectCustomerWithOpenOrders();
            if (customer == null) return DialogResult.Cancel;
            return BillNote(customer);
        }

        public static DialogResult BillNote(ClubMember customer)
        {
            // Items from every open order are gathered into a single list, so one bill note covers
            // all of them; with no open orders the bill note is built from an empty item array.
            LocalOpenOrder[] openOrders = ServicesFactory.GetService<IOrderService>().GetOpenOrders(customer);

            List<LocalOpenOrderItem> items = new List<LocalOpenOrderItem>();
            foreach (LocalOpenOrder openOrder in openOrders)
                items.AddRange(openOrder.OpenOrderItems);

            BillNote billNote = new BillNote(customer, items.ToArray(), ServicesFactory.GetService<IBillingService>());
            // Pays with the first allowed payment type, so the customer must allow at least one;
            // an empty array would throw here.
            billNote.Pay(customer.GetAllowedPaymentTypes()[0]);

            // The closing method comes from billNote.Customer's list and is likewise its first
            // entry.
            billNote.TransactionClosingMethod = billNote.Customer.TransactionClosingMethods[0];

            BillNoteOnProtocolForm protocolForm = new BillNoteOnProtocolForm(billNote);
            return protocolForm.ShowDialog();
        }
        
        /// <summary>
        /// Returns the first free table of the first saloon that has one, in the order the service
        /// lists the saloons. If no saloon has a free table, it falls back to the first table of
        /// any saloon, and returns null when no saloon has tables at all.
        /// </summary>
        private static ClubTable SelectTable()
        {
            // cauta primu' loc liber
            ClubTable table = null;
            Saloon[] saloons = ServicesFactory.GetService<IConfigurationsService>().GetSaloons();
            foreach (Saloon saloon in saloons)
                if (saloon.AllFreeTables.Length > 0)
                {
                    table = saloon.AllFreeTables[0];
                    break;
                }

            //daca nu gaseste nici un loc liber, ii da primu' oarecare
            if (table == null)
            {
                saloons = ServicesFactory.GetService<IConfigurationsService>().GetSaloons();
                foreach (Saloon saloon in saloons)
                    if (saloon.AllTables.Length > 0)
                    {
                        table = saloon.AllTables[0];
                        break;
                    }
            }

            return table;
        }

        private static ClubMember SelectCustomer()
        {
            return CustomerSelectionForm.SelectCustomerWithProtocolAllowed();
        }
        private static ClubMember SelectCustomerWithOpenOrders()
        {
            return CustomerSelectionForm.SelectCustomerWithOpenOrders();
        }

        public static void ViewOrders(ClubMember customer)
        {
            LocalOpenOrder[] openOrders = ServicesFactory.GetService<IOrderService>().GetOpenOrders(customer);

            // The viewer only shows the customer's open orders and returns nothing to the caller.
            TableOrdersViewer viewer = new TableOrdersViewer(openOrders, customer.Name);
            viewer.ShowDialog();
        }

        public static DialogResult Retur(ClubMember customer)
        {
            LocalOpenOrder[] openOrders = ServicesFactory.GetService<IOrderService>().GetOpenOrders(customer);
            ReturForm frm = new ReturForm(openOrders, customer.Name);
            return frm.ShowDialog();
        }

        public static void ExtraActions()
        {
            ClubMember customer = SelectCustomerWithOpenOrders();
            if (customer == null) return;

            ProtocolExtraActionsForm frm = new ProtocolExtraActionsForm(customer);
            frm.ShowDialog();
        }
    }
}
