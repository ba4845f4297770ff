// Stand-in for the phone server's generated REST client: a user account's profile.
namespace IO.Swagger.Model
{
	public class User
	{
		public int? Id { get; set; }

		public string LoginId { get; set; }

		public string FirstName { get; set; }

		public string FamilyName { get; set; }

		public string Email { get; set; }
	}
}
