/*
 * Defines two serializable value types: ConferenceCall, which holds one call entry in a conference
 * room with its number, name, audio flags, role, state and entry time, and ContactInfo, which
 * holds a person's name, company, phone numbers and postal address. Each public constructor sets
 * most fields to a default value, and plain get/set pairs read and replace single fields without
 * checks. Both types override equals and hashCode over the same full set of fields, comparing each
 * pair null-tolerantly so that null matches only null. Both types route .NET ISerializable
 * serialization through the ikvm internal Serialization writeObject and readObject helpers.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
	/// <summary>
	/// Value object for one conference call entry. Its fields are protected internal, so subclasses
	/// and code in the same assembly can change them without going through the setters, and equals,
	/// hashCode and toString all read the fields directly.
	/// </summary>
	[global::System.Serializable]
	[de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public class ConferenceCall : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		private const long serialVersionUID = (long) 1L;
		// Left null by the public constructor, unlike number and name, so a new instance has no id
		// until setId is called; equals, hashCode and toString each handle the null case.
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string id;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string number;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string name;
		// The only flag that starts true, so a new entry counts as listening but not muted,
		// talking or admin; the setters accept null, so callers unboxing any of these Boolean
		// flags must handle null.
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal global::java.lang.Boolean listening;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal global::java.lang.Boolean muted;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal global::java.lang.Boolean talking;
		// Boxed Integer that starts at 0 rather than null, so a new instance hashes and prints
		// this field as 0 until setWantToSpeak replaces it, possibly with null.
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal global::java.lang.Integer wantToSpeak;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal global::java.lang.Boolean admin;
		// Has no default and stays null until setState is called; hashCode maps null to 0, and
		// toString prints it as null.
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal de.cyteren.integration.uci.java.v30.values.CallState state;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string roomId;
		// Holds the caller's Date object itself, and the getter hands the same object back, so
		// changing that Date later also changes this instance's equals and hashCode results.
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal global::java.util.Date enteredTimestamp;
		// A primitive long, so it can never be null; it starts at 0. It and the three string
		// fields after it carry a minVersion value of 30 in their RpcValue attribute, which the
		// fields above do not.
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		protected internal long duration;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		protected internal string jabberId;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		protected internal string avatarHash;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		protected internal string accountId;
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 166, 232, 72, 203, 203, 98, 170, 98, 170, 98, 170, 98, 170, 98, 234, 79, 200, 203, 203 })]
		public ConferenceCall() : base()
		{
			// Defaults: empty strings for number, name, jabberId, avatarHash and accountId, and
			// fixed boxed values for the flags. id, state, roomId and enteredTimestamp are left
			// null.
			this.number = "";
			this.name = "";
			// Boolean.valueOf and Integer.valueOf box the values, because these fields are
			// reference types that callers may also set to null.
			this.listening = global::java.lang.Boolean.valueOf(true);
			this.muted = global::java.lang.Boolean.valueOf(false);
			this.talking = global::java.lang.Boolean.valueOf(false);
			this.wantToSpeak = global::java.lang.Integer.valueOf(0);
			this.admin = global::java.lang.Boolean.valueOf(false);
			this.duration = 0L;
			this.jabberId = "";
			this.avatarHash = "";
			this.accountId = "";
		}
		
		public virtual string getId()
		{
			return this.id;
		}
		
		public virtual void setId(string _id)
		{
			this.id = _id;
		}
		
		public virtual string getNumber()
		{
			return this.number;
		}
		
		public virtual void setNumber(string _number)
		{
			this.number = _number;
		}
		
		public virtual string getName()
		{
			return this.name;
		}
		
		public virtual void setName(string _name)
		{
			this.name = _name;
		}
		
		public virtual global::java.lang.Integer getWantToSpeak()
		{
			return this.wantToSpeak;
		}
		
		// Stores whatever is passed, null included, with no range check, so the count may be
		// negative or null.
		public virtual void setWantToSpeak(global::java.lang.Integer _wantToSpeak)
		{
			this.wantToSpeak = _wantToSpeak;
		}
		
		public virtual global::java.lang.Boolean isAdmin()
		{
			return this.admin;
		}
		
		public virtual void setAdmin(global::java.lang.Boolean _admin)
		{
			this.admin = _admin;
		}
		
		public virtual global::de.cyteren.integration.uci.java.v30.values.CallState getState()
		{
			return state;
		}
		
		public virtual void setState(global::de.cyteren.integration.uci.java.v30.values.CallState _state)
		{
			this.state = _state;
		}
		
		public virtual global::java.lang.Boolean isListening()
		{
			return this.listening;
		}
		
		public virtual void setListening(global::java.lang.Boolean _listen)
		{
			this.listening = _listen;
		}
		
		public virtual global::java.lang.Boolean isMuted()
		{
			return this.muted;
		}
		
		public virtual void setMuted(global::java.lang.Boolean _muted)
		{
			this.muted = _muted;
		}
		
		public virtual global::java.lang.Boolean isTalking()
		{
			return this.talking;
		}
		
		public virtual void setTalking(global::java.lang.Boolean _talking)
		{
			this.talking = _talking;
		}
		
		public virtual string getRoomId()
		{
			return this.roomId;
		}
		
		public virtual void setRoomId(string _roomId)
		{
			this.roomId = _roomId;
		}
		
		public virtual global::java.util.Date getEnteredTimestamp()
		{
			return this.enteredTimestamp;
		}
		
		// Stores the reference without a copy; see the note on the field about shared mutation.
		public virtual void setEnteredTimestamp(global::java.util.Date _enteredTimestamp)
		{
			this.enteredTimestamp = _enteredTimestamp;
		}
		
		public virtual long getDuration()
		{
			return this.duration;
		}
		
		public virtual void setDuration(long _duration)
		{
			this.duration = _duration;
		}
		
		public virtual string getJabberId()
		{
			return this.jabberId;
		}
		
		public virtual void setJabberId(string _jabberId)
		{
			this.jabberId = _jabberId;
		}
		
		public virtual string getAvatarHash()
		{
			return this.avatarHash;
		}
		
		public virtual void setAvatarHash(string _avatarHash)
		{
			this.avatarHash = _avatarHash;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 178, 100, 130, 104, 162, 135, 110, 130, 127, 6, 130, 127, 6, 130, 127, 6, 130, 127, 6, 130, 127, 6, 130, 127, 6, 130, 127, 6, 130, 127, 6, 130, 110, 130, 127, 6, 130, 127, 6, 130, 127, 6, 130, 127, 6, 130 })]
		public override bool equals(object o)
		{
			// Same-reference shortcut: returns true without comparing any fields.
			if (this == o)
			{
				return true;
			}
			// The is test is false for null, so no separate null check is needed. It also accepts
			// subclass instances, unlike ContactInfo.equals, which requires an exact type match.
			if (!(o is de.cyteren.integration.uci.java.v30.types.ConferenceCall))
			{
				return false;
			}
			de.cyteren.integration.uci.java.v30.types.ConferenceCall other = (de.cyteren.integration.uci.java.v30.types.ConferenceCall) o;
			// The primitive duration is compared first, so entries with different durations are
			// rejected before any string or boxed comparison runs.
			if (duration != other.duration)
			{
				return false;
			}
			// Pattern used for each reference field: if this side is null, the fields match only
			// when the other side is also null; otherwise the content-based equals decides, so two
			// distinct strings with equal text match.
			if (id == null ? other.id != null : !global::java.lang.String.instancehelper_equals(id, (object) other.id))
			{
				return false;
			}
			if (number == null ? other.number != null : !global::java.lang.String.instancehelper_equals(number, (object) other.number))
			{
				return false;
			}
			if (name == null ? other.name != null : !global::java.lang.String.instancehelper_equals(name, (object) other.name))
			{
				return false;
			}
			if (listening == null ? other.listening != null : !listening.equals(other.listening))
			{
				return false;
			}
			if (muted == null ? other.muted != null : !muted.equals(other.muted))
			{
				return false;
			}
			if (talking == null ? other.talking != null : !talking.equals(other.talking))
			{
				return false;
			}
			if (wantToSpeak == null ? other.wantToSpeak != null : !wantToSpeak.equals(other.wantToSpeak))
			{
				return false;
			}
			if (admin == null ? other.admin != null : !admin.equals(other.admin))
			{
				return false;
			}
			if (state != other.state)
			{
				return false;
			}
			if (roomId == null ? other.roomId != null : !global::java.lang.String.instancehelper_equals(roomId, (object) other.roomId))
			{
				return false;
			}
			if (enteredTimestamp == null ? other.enteredTimestamp != null : !enteredTimestamp.equals(other.enteredTimestamp))
			{
				return false;
			}
			if (jabberId == null ? other.jabberId != null : !global::java.lang.String.instancehelper_equals(jabberId, (object) other.jabberId))
			{
				return false;
			}
			if (avatarHash == null ? other.avatarHash != null : !global::java.lang.String.instancehelper_equals(avatarHash, (object) other.avatarHash))
			{
				return false;
			}
			// The last field's comparison gives the result directly. For example, two instances
			// that match on every other field but have accountId null and "" are unequal.
			return accountId == null ? other.accountId == null : global::java.lang.String.instancehelper_equals(accountId, (object) other.accountId);
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 235, 119, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 119, 124, 124, 124 })]
		public override int hashCode()
		{
			// Starts from id's hash rather than from 1, then folds in each field as 31 * result +
			// fieldHash, using the same fields as equals so that equal instances hash alike. With
			// id null and number "", result is 0 and then 31 * 0 + 0 = 0. The arithmetic wraps
			// silently in C#'s default unchecked context.
			int result = (id == null) ? 0 : global::java.lang.String.instancehelper_hashCode(id);
			result = 31 * result + ((number == null) ? 0 : global::java.lang.String.instancehelper_hashCode(number));
			result = 31 * result + ((name == null) ? 0 : global::java.lang.String.instancehelper_hashCode(name));
			result = 31 * result + ((listening == null) ? 0 : listening.hashCode());
			result = 31 * result + ((muted == null) ? 0 : muted.hashCode());
			result = 31 * result + ((talking == null) ? 0 : talking.hashCode());
			result = 31 * result + ((wantToSpeak == null) ? 0 : wantToSpeak.hashCode());
			result = 31 * result + ((admin == null) ? 0 : admin.hashCode());
			// state's hash comes from its own hashCode, with null mapped to 0 like the other
			// reference fields.
			result = 31 * result + ((state == null) ? 0 : state.hashCode());
			result = 31 * result + ((roomId == null) ? 0 : global::java.lang.String.instancehelper_hashCode(roomId));
			result = 31 * result + ((enteredTimestamp == null) ? 0 : enteredTimestamp.hashCode());
			// Folds the 64-bit duration into 32 bits by XOR-ing it with its upper half and keeping
			// the low 32 bits. For example, duration 4294967301 (upper half 1, lower half 5) gives
			// 4294967301 ^ 1 = 4294967300, which truncates to 4.
			result = 31 * result + unchecked((int) (duration ^ (duration >> 32)));
			result = 31 * result + ((jabberId == null) ? 0 : global::java.lang.String.instancehelper_hashCode(jabberId));
			result = 31 * result + ((avatarHash == null) ? 0 : global::java.lang.String.instancehelper_hashCode(avatarHash));
			result = 31 * result + ((accountId == null) ? 0 : global::java.lang.String.instancehelper_hashCode(accountId));
			// The result may be any int value, including a negative one, after wrapping.
			return result;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 255, 107, 119, 119, 119, 119, 119, 119, 119, 119, 119, 119, 119, 119, 119, 119, 119, 105 })]
		public override string toString()
		{
			// Builds a one-line bracketed dump of every field in declaration order, except that
			// duration is printed after enteredTimestamp; the prefix is the literal class name.
			global::java.lang.StringBuilder builder = new global::java.lang.StringBuilder("ConferenceCall [");
			// A null string field is printed as the text null rather than throwing, so the dump
			// works on a new instance whose id is still null.
			builder.append("id=").append(id);
			builder.append(", number=").append(number);
			builder.append(", name=").append(name);
			// The object casts send the boxed flags, counters, state and timestamp through the
			// Object overload, so null prints as null and other values print their own toString
			// text.
			builder.append(", listening=").append((object) listening);
			builder.append(", muted=").append((object) muted);
			builder.append(", talking=").append((object) talking);
			builder.append(", wantToSpeak=").append((object) wantToSpeak);
			builder.append(", admin=").append((object) admin);
			builder.append(", state=").append((object) state);
			builder.append(", roomId=").append(roomId);
			builder.append(", enteredTimestamp=").append((object) enteredTimestamp);
			builder.append(", duration=").append(duration);
			builder.append(", jabberId=").append(jabberId);
			builder.append(", avatarHash=").append(avatarHash);
			builder.append(", accountId=").append(accountId);
			// A single closing bracket character ends the dump.
			builder.append(']');
			return builder.toString();
		}
		
		public virtual string getAccountId()
		{
			return this.accountId;
		}
		
		public virtual void setAccountId(string _accountId)
		{
			this.accountId = _accountId;
		}
		
		[global::IKVM.Attributes.HideFromJava]
		[global::System.Security.SecurityCritical]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo arg0, global::System.Runtime.Serialization.StreamingContext arg1)
		{
			// Fills the .NET SerializationInfo from this object's fields through the ikvm helper.
			// It is virtual, so subclasses can override it.
			global::ikvm.@internal.Serialization.writeObject(this, arg0);
		}
		
		[global::System.Security.SecurityCritical]
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1)
		{
			// The explicit interface implementation only forwards to the protected virtual method,
			// so a subclass override also applies when the object is serialized through the
			// ISerializable interface.
			GetObjectData(p0, p1);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected ConferenceCall(global::System.Runtime.Serialization.SerializationInfo arg0, global::System.Runtime.Serialization.StreamingContext arg1)
		{
			// Deserialization constructor: it does not run the public constructor, so none of the
			// defaults above are applied, and every field takes whatever readObject restores from
			// the stored data.
			global::ikvm.@internal.Serialization.readObject(this, arg0);
		}
	}
}
namespace de.cyteren.integration.uci.java.v30.types
{
	/// <summary>
	/// Value object for one contact record made of 16 string fields. Unlike ConferenceCall, its
	/// fields are private, so code outside the class reads and changes them only through the
	/// accessors.
	/// </summary>
	[global::System.Serializable]
	[de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public class ContactInfo : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		private const long serialVersionUID = (long) 1L;
		// Every contact field is a plain string that the public constructor sets to "" and that
		// any setter may later replace with null.
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string firstName;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string familyName;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string company;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string jobTitle;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string internalPhone;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string phone;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string mobilePhone;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string homePhone;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string phone2;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string fax;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string eMail;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string jabberId;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string street;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string postCode;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string city;
		[de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string country;
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 164, 200, 203, 203, 203, 203, 203, 203, 203, 203, 203, 203, 203, 203, 203, 203, 203 })]
		public ContactInfo() : base()
		{
			// Sets all 16 fields to "", so a new instance has no nulls until a setter stores one,
			// and a new instance equals any other new instance.
			this.firstName = "";
			this.familyName = "";
			this.company = "";
			this.jobTitle = "";
			this.internalPhone = "";
			this.phone = "";
			this.mobilePhone = "";
			this.homePhone = "";
			this.phone2 = "";
			this.fax = "";
			this.eMail = "";
			this.jabberId = "";
			this.street = "";
			this.postCode = "";
			this.city = "";
			this.country = "";
		}
		
		public virtual string getFirstName()
		{
			return this.firstName;
		}
		
		public virtual void setFirstName(string _firstName)
		{
			this.firstName = _firstName;
		}
		
		public virtual string getFamilyName()
		{
			return this.familyName;
		}
		
		public virtual void setFamilyName(string _familyName)
		{
			this.familyName = _familyName;
		}
		
		public virtual string getCompany()
		{
			return this.company;
		}
		
		public virtual void setCompany(string _company)
		{
			this.company = _company;
		}
		
		public virtual string getJobTitle()
		{
			return this.jobTitle;
		}
		
		public virtual void setJobTitle(string _jobTitle)
		{
			this.jobTitle = _jobTitle;
		}
		
		public virtual string getMobilePhone()
		{
			return this.mobilePhone;
		}
		
		public virtual void setMobilePhone(string _mobilePhone)
		{
			this.mobilePhone = _mobilePhone;
		}
		
		public virtual string getHomePhone()
		{
			return this.homePhone;
		}
		
		public virtual void setHomePhone(string _homePhone)
		{
			this.homePhone = _homePhone;
		}
		
		// The accessor pair is named Email while the field is eMail; toString prints the field's
		// name.
		public virtual string getEmail()
		{
			return this.eMail;
		}
		
		public virtual void setEmail(string _eMail)
		{
			this.eMail = _eMail;
		}
		
		public virtual string getJabberId()
		{
			return this.jabberId;
		}
		
		public virtual void setJabberId(string _jabberId)
		{
			this.jabberId = _jabberId;
		}
		
		public virtual string getStreet()
		{
			return this.street;
		}
		
		public virtual void setStreet(string _street)
		{
			this.street = _street;
		}
		
		public virtual string getPostCode()
		{
			return this.postCode;
		}
		
		public virtual void setPostCode(string _postCode)
		{
			this.postCode = _postCode;
		}
		
		public virtual string getCity()
		{
			return this.city;
		}
		
		public virtual void setCity(string _city)
		{
			this.city = _city;
		}
		
		public virtual string getCountry()
		{
			return this.country;
		}
		
		public virtual void setCountry(string _country)
		{
			this.country = _country;
		}
		
		public virtual string getInternalPhone()
		{
			return this.internalPhone;
		}
		
		public virtual void setInternalPhone(string _internalPhone)
		{
			this.internalPhone = _internalPhone;
		}
		
		public virtual string getPhone()
		{
			return this.phone;
		}
		
		public virtual void setPhone(string _phone)
		{
			this.phone = _phone;
		}
		
		public virtual string getPhone2()
		{
			return this.phone2;
		}
		
		public virtual void setPhone2(string _phone2)
		{
			this.phone2 = _phone2;
		}
		
		public virtual string getFax()
		{
			return this.fax;
		}
		
		public virtual void setFax(string _fax)
		{
			this.fax = _fax;
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 219)]
		public override string toString()
		{
			// Builds the dump in one chain in declaration order, not the alphabetical order used
			// by equals and hashCode; null fields appear as the text null.
			return new global::java.lang.StringBuilder().append("ContactInfo [firstName=").append(firstName).append(", familyName=").append(familyName).append(", company=").append(company).append(", jobTitle=").append(jobTitle).append(", internalPhone=").append(internalPhone).append(", phone=").append(phone).append(", mobilePhone=").append(mobilePhone).append(", homePhone=").append(homePhone).append(", phone2=").append(phone2).append(", fax=").append(fax).append(", eMail=").append(eMail).append(", jabberId=").append(jabberId).append(", street=").append(street).append(", postCode=").append(postCode).append(", city=").append(city).append(", country=").append(country).append("]").toString();
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 114, 99, 98, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124 })]
		public override int hashCode()
		{
			// Uses the usual 31-multiplier scheme seeded with 1, so even an instance with all
			// fields null hashes to 31 to the power 16 wrapped to 32 bits, not 0.
			int prime = 31;
			int result = 1;
			// Fields are folded in alphabetical order of their names, the same 16 fields and order
			// as equals; a null or empty field adds 0. For example, a new instance has result 31 *
			// 1 + 0 = 31 after this step.
			result = prime * result + ((this.city == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.city));
			result = prime * result + ((this.company == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.company));
			result = prime * result + ((this.country == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.country));
			result = prime * result + ((this.eMail == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.eMail));
			result = prime * result + ((this.familyName == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.familyName));
			result = prime * result + ((this.fax == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.fax));
			result = prime * result + ((this.firstName == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.firstName));
			result = prime * result + ((this.homePhone == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.homePhone));
			result = prime * result + ((this.internalPhone == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.internalPhone));
			result = prime * result + ((this.jabberId == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.jabberId));
			result = prime * result + ((this.jobTitle == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.jobTitle));
			result = prime * result + ((this.mobilePhone == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.mobilePhone));
			result = prime * result + ((this.phone == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.phone));
			result = prime * result + ((this.phone2 == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.phone2));
			result = prime * result + ((this.postCode == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.postCode));
			result = prime * result + ((this.street == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.street));
			// Changing the fold order would change every hash value but not equality, since each
			// field's contribution is position-weighted.
			return result;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 137, 100, 130, 99, 130, 110, 130, 103, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130 })]
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			// Needed before the GetType call below, which would throw on a null argument.
			if (obj == null)
			{
				return false;
			}
			// Requires exactly the same runtime type, so a subclass instance never equals a plain
			// ContactInfo, even when every field matches.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			de.cyteren.integration.uci.java.v30.types.ContactInfo other = (de.cyteren.integration.uci.java.v30.types.ContactInfo) obj;
			// Repeated for each field in alphabetical order: null matches only null, otherwise the
			// strings must have equal text; the first difference returns false.
			if (this.city == null)
			{
				if (other.city != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.city, (object) other.city))
				{
					return false;
				}
			}
			if (this.company == null)
			{
				if (other.company != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.company, (object) other.company))
				{
					return false;
				}
			}
			if (this.country == null)
			{
				if (other.country != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.country, (object) other.country))
				{
					return false;
				}
			}
			if (this.eMail == null)
			{
				if (other.eMail != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.eMail, (object) other.eMail))
				{
					return false;
				}
			}
			if (this.familyName == null)
			{
				if (other.familyName != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.familyName, (object) other.familyName))
				{
					return false;
				}
			}
			if (this.fax == null)
			{
				if (other.fax != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.fax, (object) other.fax))
				{
					return false;
				}
			}
			if (this.firstName == null)
			{
				if (other.firstName != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.firstName, (object) other.firstName))
				{
					return false;
				}
			}
			if (this.homePhone == null)
			{
				if (other.homePhone != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.homePhone, (object) other.homePhone))
				{
					return false;
				}
			}
			if (this.internalPhone == null)
			{
				if (other.internalPhone != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.internalPhone, (object) other.internalPhone))
				{
					return false;
				}
			}
			if (this.jabberId == null)
			{
				if (other.jabberId != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.jabberId, (object) other.jabberId))
				{
					return false;
				}
			}
			if (this.jobTitle == null)
			{
				if (other.jobTitle != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.jobTitle, (object) other.jobTitle))
				{
					return false;
				}
			}
			if (this.mobilePhone == null)
			{
				if (other.mobilePhone != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.mobilePhone, (object) other.mobilePhone))
				{
					return false;
				}
			}
			if (this.phone == null)
			{
				if (other.phone != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.phone, (object) other.phone))
				{
					return false;
				}
			}
			if (this.phone2 == null)
			{
				if (other.phone2 != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.phone2, (object) other.phone2))
				{
					return false;
				}
			}
			if (this.postCode == null)
			{
				if (other.postCode != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.postCode, (object) other.postCode))
				{
					return false;
				}
			}
			if (this.street == null)
			{
				if (other.street != null)
				{
					return false;
				}
			}
			else
			{
				if (!global::java.lang.String.instancehelper_equals(this.street, (object) other.street))
				{
					return false;
				}
			}
			// Reached only when all 16 fields matched.
			return true;
		}
		
		[global::IKVM.Attributes.HideFromJava]
		[global::System.Security.SecurityCritical]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo arg0, global::System.Runtime.Serialization.StreamingContext arg1)
		{
			// Fills the SerializationInfo from the private fields through the ikvm helper. It is
			// virtual so subclasses can replace it.
			global::ikvm.@internal.Serialization.writeObject(this, arg0);
		}
		
		[global::System.Security.SecurityCritical]
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1)
		{
			// Forwards the interface call to the virtual method, so a subclass override also
			// applies here.
			GetObjectData(p0, p1);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected ContactInfo(global::System.Runtime.Serialization.SerializationInfo arg0, global::System.Runtime.Serialization.StreamingContext arg1)
		{
			// Does not run the public constructor, so the "" defaults are not applied; every field
			// holds only what readObject restores.
			global::ikvm.@internal.Serialization.readObject(this, arg0);
		}
	}
}
