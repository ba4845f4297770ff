// Stand-in for the phone server's generated REST client: the body of a password change.
namespace IO.Swagger.Model
{
	public class PasswordChange
	{
		public PasswordChange(string newPassword = null)
		{
			NewPassword = newPassword;
		}

		public string NewPassword { get; set; }
	}
}
