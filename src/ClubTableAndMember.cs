/*
 * Holds the data the mobile client shows and bills against: an abstract table with an ID and name,
 * and two customer kinds that implement ICustomer. ClubMember is identified by its card number,
 * and its equality and hashing both use that number. It has no open transaction, so its
 * GetTransactionID returns null. PartyCustomer wraps an already opened transaction and returns its
 * ID through the explicit interface method. It works out discount eligibility each time it is
 * read. The shown code assigns every field only in a constructor and exposes it read-only.
 */
using System;
using System.Windows.Forms;
using System.Web.Services;
using System.Xml.Serialization;
using Microsoft.WindowsMobile.Status;
using Microsoft.WindowsCE.Forms;

namespace Flex.PriroNex.Mobile
{
    #region ClubTableAndMember

	public abstract class ClubTable
	{
		int _id;
		string _name;
		bool _isOwnedByCurrentWaiter;

		public ClubTable(int id, string name, bool isOwnedByCurrentWaiter)
		{
            _id = id;
            _name = name;
            _isOwnedByCurrentWaiter = isOwnedByCurrentWaiter;
		}

        public int ID { get { return _id; } }
        public string Name { get { return _name; } }
        public bool IsOwnedByCurrentWaiter { get { return _isOwnedByCurrentWaiter; } }

		/// <summary>
		/// Windows Forms list controls display items through ToString, so returning Name makes a
		/// table show its name.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

	}

	public class ClubMember : ICustomer
	{
		private string _cardNumber;
		private string _name;
        private bool _canHaveDiscount = false;
        private bool _hasFidelityCard;
        TransactionClosingMethod[] _transactionClosingMethods;
        Flex.PriroNex.Mobile.PaymentType[] _allowedPaymentTypes;

        public ClubMember(string cardNumber, string name, bool canHaveDiscount, PaymentType[] allowedPaymentTypes, bool hasFidelityCard, TransactionClosingMethod[] transactionClosingMethods)
		{
            _cardNumber = cardNumber;
            // The name is stored trimmed, so "  Bar 3 " becomes "Bar 3". A null name throws here.
            _name = name.Trim();
            _canHaveDiscount = canHaveDiscount;
            _allowedPaymentTypes = allowedPaymentTypes;
            _hasFidelityCard = hasFidelityCard;
            _transactionClosingMethods = transactionClosingMethods;
		}

        public string CardNumber { get { return _cardNumber; } }
        public string Name { get { return _name; } }

		public override string ToString()
		{
			return Name;
		}


        public bool HasFidelityCard { get { return _hasFidelityCard; } }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The exact type is compared, so an instance of a subclass never equals a ClubMember,
            // even with the same card number.
            if (!typeof(ClubMember).Equals(obj.GetType())) return false;

            // String == compares ordinally and is case-sensitive, so "ab1" and "AB1" are different
            // members.
            return ((ClubMember)obj).CardNumber == CardNumber;
        }

        public TransactionClosingMethod[] TransactionClosingMethods { get { return _transactionClosingMethods; } }

        public override int GetHashCode()
        {
            // The hash comes from the same card number that Equals uses, so equal members hash
            // alike in dictionaries. A null card number throws here.
            return CardNumber.GetHashCode();
        }

        public bool CanHaveDiscount { get { return _canHaveDiscount; } }

        public PaymentType[] GetAllowedPaymentTypes() { return _allowedPaymentTypes; }

        /// <summary>
        /// A club member is not tied to an open transaction, so callers get null.
        /// </summary>
        public int? GetTransactionID() { return null; }
	}
    #endregion


    #region PartyCustomer
    public class PartyCustomer : ICustomer
    {
        private string _customerID;
        private string _name;
        private Flex.PriroNex.Mobile.PaymentType[] _allowedPaymentTypes;
        private DateTime _openingDateAndTime;
        private int _transactionID;
        private bool _hasFidelityCard;
        TransactionClosingMethod[] _transactionClosingMethods;

        public PartyCustomer(int transactionID, string customerID, string name, DateTime openingDateAndTime, PaymentType[] allowedPaymentTypes, bool hasFidelityCard, TransactionClosingMethod[] transactionClosingMethods)
        {
            _transactionID = transactionID;
            _customerID = customerID;
            _name = name.Trim();
            _openingDateAndTime = openingDateAndTime;
            _allowedPaymentTypes = allowedPaymentTypes;
            _hasFidelityCard = hasFidelityCard;
            _transactionClosingMethods = transactionClosingMethods;
        }

        /// <summary>
        /// The customer ID is returned under the CardNumber name.
        /// </summary>
        public string CardNumber { get { return _customerID; } }
        public string Name { get { return _name; } }
        /// <summary>
        /// This is evaluated on every read, so a changed configuration takes effect at once. The
        /// value is true for a fidelity cardholder, or for anyone when the setting allows discounts
        /// for anonymous customers.
        /// </summary>
        public bool CanHaveDiscount { get { return this.HasFidelityCard || ServicesFactory.GetService<IConfigurationsService>().AllowDiscountForAnnonymousCustomer; } }

        public PaymentType[] GetAllowedPaymentTypes() { return _allowedPaymentTypes; }
        /// <summary>
        /// The ID is reachable only through an ICustomer reference. It is never null, unlike
        /// ClubMember's.
        /// </summary>
        int? ICustomer.GetTransactionID() { return TransactionID; }

        public DateTime OpeningDateAndTime { get { return _openingDateAndTime; } }
        public int TransactionID { get { return _transactionID; } }
        public bool HasFidelityCard { get { return _hasFidelityCard; } }

        public TransactionClosingMethod[] TransactionClosingMethods { get { return _transactionClosingMethods; } }
    }
    #endregion
}
