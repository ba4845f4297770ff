// Stand-in for the phone server's generated REST client: an address book entry with all its fields.
using System.Collections.Generic;

namespace IO.Swagger.Model
{
	public class AddressBookEntry
	{
		public string Id { get; set; }

		public string Name { get; set; }

		/// <summary>The server account the entry belongs to, for user entries.</summary>
		public int? AccountId { get; set; }

		public string JabberId { get; set; }

		public bool? Editable { get; set; }

		/// <summary>Set on a prefilled new entry when the server already holds a contact for its number.</summary>
		public bool? IsExistingContact { get; set; }

		public List<Tag> Tags { get; set; }

		public List<Block> Blocks { get; set; }
	}
}
