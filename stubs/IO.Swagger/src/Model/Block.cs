// Stand-in for the phone server's generated REST client: a titled group of fields of an address book entry.
using System.Collections.Generic;

namespace IO.Swagger.Model
{
	public class Block
	{
		public Block(List<Attribute> attributes = null, string name = null, string resourceKey = null)
		{
			Attributes = attributes;
			Name = name;
			ResourceKey = resourceKey;
		}

		public List<Attribute> Attributes { get; set; }

		public string Name { get; set; }

		/// <summary>Resource key of the block's title.</summary>
		public string ResourceKey { get; set; }
	}
}
