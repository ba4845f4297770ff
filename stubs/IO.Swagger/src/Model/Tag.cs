// Stand-in for the phone server's generated REST client: a tag (address book) that entries are filed under.
namespace IO.Swagger.Model
{
	public class Tag
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public string Alias { get; set; }
	}
}
