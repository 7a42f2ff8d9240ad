// Stand-in for UnityEngine.Purchasing (in-app billing): the store's product records; no store is reached
using System;

namespace UnityEngine.Purchasing
{
	// The store a purchase service holds once the store has answered; the stand-in billing has none.
	public interface IStoreController
	{
		ProductCollection products { get; }
	}

	public class ProductCollection
	{
		readonly Product[] m_Products;

		public ProductCollection (Product[] products) { m_Products = products ?? new Product[0]; }

		public Product[] all { get { return m_Products; } }

		public Product WithStoreSpecificID (string id) { return Array.Find (m_Products, p => p.definition.storeSpecificId == id); }
	}

	public class Product
	{
		public Product (ProductDefinition definition, ProductMetadata metadata)
		{
			this.definition = definition;
			this.metadata = metadata;
		}

		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
	}

	public class ProductDefinition
	{
		public ProductDefinition (string id, string storeSpecificId)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
		}

		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
	}

	public class ProductMetadata
	{
		public ProductMetadata (decimal localizedPrice, string isoCurrencyCode)
		{
			this.localizedPrice = localizedPrice;
			this.isoCurrencyCode = isoCurrencyCode;
		}

		public decimal localizedPrice { get; private set; }
		public string isoCurrencyCode { get; private set; }
	}
}
