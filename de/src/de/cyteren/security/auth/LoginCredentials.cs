/*
 * Holds a login id and password that cannot change after construction. The constructor rejects
 * null for either value with a NullPointerException, but empty strings are accepted.
 */
using System;
using java.util;

namespace de.cyteren.security.auth
{
	public class LoginCredentials : Object
	{
		private string loginId;

		private string password;

		public LoginCredentials(string loginId, string password)
		{
			java.util.Objects.requireNonNull(loginId, "loginId=empty");
			java.util.Objects.requireNonNull(password, "password=null");
			this.loginId = loginId;
			this.password = password;
		}

		public virtual string getLoginId() => this.loginId;

		public virtual string getPassword() => this.password;
	}
}
