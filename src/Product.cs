/*
 * Models a product identified by an integer ID, with a name, serving options and optional
 * components. Equality and hashing use only the ID, and optional components are looked up by their
 * component ID.
 */
using System;

namespace Flex.PriroNex.Mobile
{
	public class Product
	{
		private int _id;
		private string _name;
		private ProductServingOption[] _servingOptions = new ProductServingOption[0];
		private ProductOptionalComponent[] _optionalComponents = new ProductOptionalComponent[0];

		public Product(int id, string name, ProductServingOption[] servingOptions, ProductOptionalComponent[] optionalComponents)
		{
			_id = id;
			_name = name;
			_servingOptions = servingOptions;
			// A null optionalComponents becomes an empty array, so OptionalComponents is never
			// null and GetOptionalComponent can loop without a check.
			if (optionalComponents == null)
				_optionalComponents = new ProductOptionalComponent[0];
			else
				_optionalComponents = optionalComponents;
		}

		public int ID
		{
			get { return _id; }
		}

		public string Name
		{
			get { return _name; }
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			else if (!typeof(Product).Equals(obj.GetType()))
				return false;
			else
				return this.ID.Equals(((Product)obj).ID);
		}

		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

		public override string ToString()
		{
			return Name;
		}

		public ProductServingOption[] ServingOptions
		{
			get { return _servingOptions; }
		}

		/// <summary>
		/// (Non-null) array of <see cref="ProductOptionalComponent"/> items that this Product has.
		/// </summary>
		public ProductOptionalComponent[] OptionalComponents
		{
			get { return _optionalComponents; }
		}

		/// <summary>
		/// Returns the first component whose ComponentID matches; if none matches ID 5, it throws
		/// "Invalid optional componentID 5".
		/// </summary>
		public ProductOptionalComponent GetOptionalComponent(int componentID)
		{
			foreach (ProductOptionalComponent x in this.OptionalComponents)
				if (componentID == x.ComponentID)
					return x;
			throw new ApplicationException("Invalid optional componentID " + componentID.ToString());
		}
	}
}
