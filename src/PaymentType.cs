/*
 * Describes a payment method identified by its priority number, with a display text, whether it
 * may be combined with other methods, and optional confirmation texts. Equality and hashing use
 * the priority alone. Two instances with the same priority but different descriptions therefore
 * count as the same type in lists and dictionaries.
 */
using System;

namespace Flex.PriroNex.Mobile
{
     public class PaymentType
     {
         private int _prioritate;
         private string _description;
         private bool _allowedInMixedPayments;
         private string _confirmationMessage;
         private string _confirmationQuestion;

         /// <summary>
         /// This constructor leaves both confirmation texts null, so RequireConfirmation is false.
         /// </summary>
         public PaymentType(int prioritate, string description, bool allowedInMixedPayments) :
             this(prioritate, description, allowedInMixedPayments, null, null) { }
         
         public PaymentType(int prioritate, string description, bool allowedInMixedPayments,string confirmationMessage,string confirmationQuestion)
         {
             _prioritate = prioritate;
             _description = description;
             _allowedInMixedPayments = allowedInMixedPayments;
             _confirmationMessage = confirmationMessage;
             _confirmationQuestion = confirmationQuestion;
         }

         public int Prioritate
         {
             get { return _prioritate; }
         }

         public string Description
         {
             get { return _description; }
         }

         public bool AllowedInMixedPayments
         {
             get { return _allowedInMixedPayments; }
         }

         public string ConfirmationMessage
         {
             get { return _confirmationMessage; }
         }

         public string ConfirmationQuestion
         {
             get { return _confirmationQuestion; }
         }

         public bool RequireConfirmation
         {
             // Depends only on the question; a message without a question does not require
             // confirmation.
             get { return ConfirmationQuestion != null; }
         }

        #region Overriden methods

        public override int GetHashCode()
        {
            return Prioritate.GetHashCode(); 
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // An exact type match is required, so a subclass instance never equals a PaymentType,
            // even with the same priority.
            if (!obj.GetType().Equals(typeof(PaymentType)))
                return false;
            return this.Prioritate == ((PaymentType)obj).Prioritate;
        }

        public override string ToString()
        {
            return Description;
        }

        #endregion
     }
}
