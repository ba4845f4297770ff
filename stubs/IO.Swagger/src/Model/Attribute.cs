// Stand-in for the phone server's generated REST client: one field of an address book entry.
namespace IO.Swagger.Model
{
	public class Attribute
	{
		/// <summary>What kind of value the field holds, where the server says so.</summary>
		public enum DisplayKeyEnum
		{
			FIRSTNAME,
			LASTNAME,
			COMPANY,
			TELBUSINESS,
			TELMOBILE,
			TELPRIVATE,
			TELFAX,
			EMAIL
		}

		public Attribute(string id = null, DisplayKeyEnum? displayKey = null, string i18nDisplayName = null, string value = null)
		{
			Id = id;
			DisplayKey = displayKey;
			I18nDisplayName = i18nDisplayName;
			Value = value;
		}

		public string Id { get; set; }

		public DisplayKeyEnum? DisplayKey { get; set; }

		/// <summary>Resource key of the field's label, e.g. "contact.phone.business".</summary>
		public string I18nDisplayName { get; set; }

		public string Value { get; set; }
	}
}
