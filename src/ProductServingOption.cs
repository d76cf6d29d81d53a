/*
 * One way a product can be served, identified by an option ID together with a kind and read-only
 * after construction. Two options are equal when they share runtime type, OptionID and Kind.
 * ToString returns Description, so list controls that display items through ToString show the
 * description.
 */
using System;

namespace Flex.PriroNex.Mobile
{
    public class ProductServingOption
    {
        private int _optionID;

        private string _kind;
        private string _description;
        private bool _isSelectedByDefault;


        public ProductServingOption(int optionID, string kind, string description, bool isSelectedByDefault)
        {
            _optionID = optionID;
            _kind = kind;

            _description = description;
            _isSelectedByDefault = isSelectedByDefault;
        }

        public int OptionID
        {
            get
            {
                return _optionID;
            }
        }

        public string Kind
        {
            get
            {
                return _kind;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
        }

        public bool IsSelectedByDefault
        {
            get
            {
                return _isSelectedByDefault;
            }
        }

        public override bool Equals(object obj)
        {
            if(obj == null)
                return false;

            // Requiring the exact runtime type means a subclass instance never equals a base
            // instance, even with the same ID and kind.
            if(!this.GetType().Equals(obj.GetType()))
                return false;

            ProductServingOption otherOption = (ProductServingOption)obj;

            // Kind is compared with string ==, which is ordinal and case-sensitive, and two null
            // kinds count as equal.
            return this.OptionID == otherOption.OptionID &&
                this.Kind == otherOption.Kind;
        }

        /// <summary>
        /// Hashing on OptionID alone agrees with Equals, because equal options always share an ID.
        /// Options of different kinds with the same ID only share a hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return OptionID.GetHashCode();
        }

        public override string ToString()
        {
            return this.Description;
        }
    }
}
