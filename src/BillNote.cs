/*
 * Tracks one bill for a customer's open order items: the undiscounted total, a discount, the
 * payments covering the discounted total, and the transaction closing method. Setting Customer,
 * CustomDiscountPercent or ApplyDiscount recomputes the discount through UpdateDiscount and
 * rebuilds payments through ResetPayments, raising change events along the way. The constructor
 * takes the Customer path first and then applies the service's default custom percent, so both
 * recalculations run once on creation. Payments can then be replaced wholesale by either Pay
 * overload, and GetSummary lists the items sold.
 */
using System;
using System.Collections.Generic;

namespace Flex.PriroNex.Mobile
{
    public class BillNote
    {
        private readonly IBillingService _billingService;
        private TransactionClosingMethod _transactionClosingMethod;

        /// <summary>
        /// Fields are assigned before the Customer setter runs because that setter already reads
        /// _billingService and _items through UpdateDiscount, TotalFaraDiscount and ResetPayments.
        /// </summary>
        public BillNote(ICustomer customer, LocalOpenOrderItem[] items, IBillingService billingService)
        {
            _customer = customer;
            _items = items;
            _billingService = billingService;

            Customer = customer;
            CustomDiscountPercent = billingService.DefaultCustomDiscountPercent;
        }

        public TransactionClosingMethod TransactionClosingMethod
        {
            get { return _transactionClosingMethod; }
            set { _transactionClosingMethod = value; }
        }

        public event EventHandler CustomerChanged;

        private void OnCustomerChanged()
        {
            if (CustomerChanged != null) CustomerChanged(this, EventArgs.Empty);
        }

        private ICustomer _customer;
        public ICustomer Customer
        {
            get { return _customer; }
            set
            {
                // The order matters: UpdateDiscount runs with the previous ApplyDiscount state,
                // then the ApplyDiscount assignment recomputes the discount under the new state
                // and resets payments again, and only then is the closing method chosen.
                _customer = value;
                OnCustomerChanged();
                UpdateDiscount();
                // Turns the discount on exactly when the new customer yields a positive discount;
                // a zero discount leaves it off, which also hides any custom percent.
                ApplyDiscount = _discount > 0;
                ResetPayments();
                ResetClosingMethod();
            }
        }

        private void ResetClosingMethod()
        {
            // Requires the customer to expose at least one closing method; the first entry becomes
            // the default.
            _transactionClosingMethod = _customer.TransactionClosingMethods[0];
        }

        private void UpdateDiscount()
        {
            // A custom percent wins over the service discount, but the getter returns null unless
            // custom discounts are allowed and ApplyDiscount is on. Example: total 250 at 10
            // percent gives 25.00.
            if (CustomDiscountPercent != null)
            {
                // Math.Round with two decimals uses banker's rounding, so 12.345 becomes 12.34.
                _discount = Math.Round(TotalFaraDiscount * (CustomDiscountPercent.Value / 100),2);
            }
            else if (_customer.CanHaveDiscount)
            {
                _discount = _billingService.GetDiscount(Items, _customer);
            }
            else
            {
                _discount = 0;
            }

            OnDiscountChanged();
        }

        public event EventHandler PaymentsReset;

        void ResetPayments()
        {
            try
            {
                // Exactly one allowed type means a single payment of the full discounted total.
                // Otherwise an existing single payment is kept, with its amount refreshed, when an
                // allowed type shares its Prioritate. In every other case payments are cleared.
                var allowedPaymentTypes = Customer.GetAllowedPaymentTypes();

                if (allowedPaymentTypes.Length == 1)
                {
                    _payments.Clear();
                    _payments.Add(new Payment(allowedPaymentTypes[0], TotalCuDiscount));
                    return;
                }
                else if (Payments.Length == 1)
                {
                    var p = Payments[0];
                    foreach (var paymentType in allowedPaymentTypes)
                    {
                        if (paymentType.Prioritate == p.PaymentType.Prioritate)
                        {
                            _payments.Clear();
                            _payments.Add(new Payment(p.PaymentType, TotalCuDiscount));
                            return;
                        }
                    }
                }
                
                    // Reached when there are several allowed types and no single matching payment,
                    // including when zero types are allowed.
                    _payments.Clear();
            }
            finally
            {
                // Runs on the early returns and on exceptions, so listeners are always told that
                // payments may have changed.
                OnPaymentsReset();
            }
        }

        void OnPaymentsReset()
        {
            if (PaymentsReset != null) PaymentsReset(this, EventArgs.Empty);
        }

        private readonly LocalOpenOrderItem[] _items;
        public LocalOpenOrderItem[] Items
        {
            get { return _items; }
        }

        public event EventHandler DiscountChanged;

        private void OnDiscountChanged()
        {
            if (DiscountChanged != null) DiscountChanged(this, EventArgs.Empty);
        }

        private decimal _discount;
        public decimal Discount
        {
            // _discount keeps its computed value even while ApplyDiscount is off; only the exposed
            // amount drops to 0.
            get { return ApplyDiscount ? _discount : 0; }
        }

        public event EventHandler CustomDiscountPercentChanged;

        private void OnCustomDiscountPercentChanged()
        {
            if (CustomDiscountPercentChanged != null)
            {
                CustomDiscountPercentChanged(this, EventArgs.Empty);
            }
        }

        private decimal? _customDiscountPercent;
        public decimal? CustomDiscountPercent
        {
            get { return AllowCustomDiscount && ApplyDiscount ? _customDiscountPercent : null; }
            set
            {
                _customDiscountPercent = value;
                OnCustomDiscountPercentChanged();
                UpdateDiscount();
                ResetPayments();
            }
        }

        public event EventHandler ApplyDiscountChanged;

        private void OnApplyDiscountChanged()
        {
            if (ApplyDiscountChanged != null) ApplyDiscountChanged(this, EventArgs.Empty);
        }

        private bool _applyDiscount;
        public bool ApplyDiscount
        {
            get { return _applyDiscount; }
            set
            {
                _applyDiscount = value;
                OnApplyDiscountChanged();
                UpdateDiscount();
                ResetPayments();
            }
        }

        public bool AllowCustomDiscount
        {
            get { return _billingService.AllowCustomDiscountPercent; }
        }

        public decimal TotalCuDiscount
        {
            get { return TotalFaraDiscount - Discount; }
        }

        public decimal TotalFaraDiscount
        {
            get
            {
                decimal sum = 0;
                foreach (var item in Items)
                    sum += item.Value;
                return sum;
            }
        }

        private readonly List<Payment> _payments = new List<Payment>();
        public Payment[] Payments
        {
            // Returns a new array each time, so callers cannot change the internal list through
            // it.
            get { return _payments.ToArray(); }
        }

        public decimal PaymentsTotal
        {
            get { return Sum(Payments); }
        }

        public void Pay(PaymentType paymentType)
        {
            _payments.Clear();
            _payments.Add(new Payment(paymentType, TotalCuDiscount));
        }

        public void Pay(Payment[] payments)
        {
            // Uses exact decimal equality, so payments summing to 99.99 against a total of 100.00
            // are rejected and the existing payments stay untouched.
            if (Sum(payments) != TotalCuDiscount)
                throw new ValidationException("Valoarea platilor trebuie sa fie egala cu valoarea consumatiei");

            _payments.Clear();
            _payments.AddRange(payments);
        }

        private decimal Sum(Payment[] payments)
        {
            decimal sum = 0;
            foreach (var item in payments)
                sum += item.Amount;
            return sum;
        }

        public SummaryData GetSummary()
        {
            List<SummaryData.ProductSold> products = new List<SummaryData.ProductSold>();

            foreach (var item in Items)
            {
                // Each item maps to one summary row with its product, ordered quantity and value.
                // Items are not merged by product.
                products.Add(new SummaryData.ProductSold(item.Product, item.NumberOfOrderedProducts, item.Value));
            }

            return new SummaryData(products.ToArray());
        }
    }
}
