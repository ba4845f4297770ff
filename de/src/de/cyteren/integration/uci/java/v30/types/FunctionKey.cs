/*
 * Holds the data behind one function key: an id and display name, state and type objects, contact
 * addresses and phone numbers, a user state, an image hash and an integer position. equals and
 * hashCode both cover all fifteen fields, giving the class value semantics, and toString prints
 * every field. The class declares Positionable alongside Java and .NET serialization, and its
 * ISerializable members hand the work to IKVM's Serialization helper. The contact fields carry
 * RpcValue with minVersion 30, while id, name, state, type, userState, imageHash and position
 * carry RpcValue with no minimum version.
 */
using de.cyteren.integration.uci.java.v30.values;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using System;
using System.Runtime.Serialization;
using System.Security;

namespace de.cyteren.integration.uci.java.v30.types
{
	[global::System.Serializable]
	[global::de.cyteren.com.rpc.annotation.RpcValueObject]
	[Implements(new string[]
	{
		"de.cyteren.integration.uci.java.v30.types.Positionable",
		"java.io.Serializable"
	})]
	public class FunctionKey : global::java.lang.Object, Positionable, global::java.io.Serializable.__Interface, ISerializable
	{
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string id;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string name;

		// state and type may be null; equals, hashCode and toString each handle a null here.
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private FunctionKeyState state;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private FunctionKeyType type;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private string chatId;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private string email;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private string phoneNumber;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private string phoneNumber2;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private string mobilePhoneNumber;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private string homePhoneNumber;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private string internalPhoneNumber;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private string fax;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private UserState userState;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string imageHash;

		// Plain int that defaults to 0; unlike the string fields it can never be null.
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private int position;

		// Java serialization stream identifier; any change to it makes previously written streams
		// unreadable as this class.
		private const long serialVersionUID = 1L;

		[LineNumberTable(new byte[]
		{
			159,
			166,
			232,
			160,
			78
		})]
		public FunctionKey()
		{
			// Only imageHash gets a default; every other reference field starts null and position
			// starts at 0, so the other getters return null on a new key.
			this.imageHash = "";
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual string getName()
		{
			return this.name;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual FunctionKeyState getState()
		{
			return this.state;
		}

		public virtual void setState(FunctionKeyState state)
		{
			this.state = state;
		}

		public virtual FunctionKeyType getType()
		{
			return this.type;
		}

		public virtual void setType(FunctionKeyType type)
		{
			this.type = type;
		}

		public virtual UserState getUserState()
		{
			return this.userState;
		}

		public virtual void setUserState(UserState userState)
		{
			this.userState = userState;
		}

		public virtual string getImageHash()
		{
			return this.imageHash;
		}

		public virtual void setImageHash(string imageHash)
		{
			// No null check: storing null makes hashCode use 0 for this term and makes equals
			// require the other key's imageHash to be null too.
			this.imageHash = imageHash;
		}

		public virtual int getPosition()
		{
			return this.position;
		}

		public virtual void setPosition(int position)
		{
			// position takes part in equals and hashCode, so changing it on a key already held in
			// a hash-based collection leaves the key filed under its old hash.
			this.position = position;
		}

		public virtual string getChatId()
		{
			return this.chatId;
		}

		public virtual void setChatId(string chatId)
		{
			this.chatId = chatId;
		}

		public virtual string getEmail()
		{
			return this.email;
		}

		public virtual void setEmail(string email)
		{
			this.email = email;
		}

		public virtual string getPhoneNumber()
		{
			return this.phoneNumber;
		}

		public virtual void setPhoneNumber(string phoneNumber)
		{
			this.phoneNumber = phoneNumber;
		}

		public virtual string getPhoneNumber2()
		{
			return this.phoneNumber2;
		}

		public virtual void setPhoneNumber2(string phoneNumber2)
		{
			this.phoneNumber2 = phoneNumber2;
		}

		public virtual string getMobilePhoneNumber()
		{
			return this.mobilePhoneNumber;
		}

		public virtual void setMobilePhoneNumber(string mobilePhoneNumber)
		{
			this.mobilePhoneNumber = mobilePhoneNumber;
		}

		public virtual string getHomePhoneNumber()
		{
			return this.homePhoneNumber;
		}

		public virtual void setHomePhoneNumber(string homePhoneNumber)
		{
			this.homePhoneNumber = homePhoneNumber;
		}

		public virtual string getInternalPhoneNumber()
		{
			return this.internalPhoneNumber;
		}

		public virtual void setInternalPhoneNumber(string internalPhoneNumber)
		{
			this.internalPhoneNumber = internalPhoneNumber;
		}

		public virtual string getFax()
		{
			return this.fax;
		}

		public virtual void setFax(string fax)
		{
			this.fax = fax;
		}

		[LineNumberTable(new byte[]
		{
			160,
			180,
			99,
			98,
			124,
			124,
			124,
			124,
			124,
			124,
			124,
			124,
			124,
			124,
			124,
			108,
			124,
			124,
			124
		})]
		public override int hashCode()
		{
			// Combines the fields in alphabetical order with the multiply-by-31 scheme, using 0
			// for any null; from 1, a null chatId gives 31 and a null email then gives 31*31 =
			// 961. The int arithmetic wraps on overflow, and reordering these lines changes every
			// hash value.
			int num = 1;
			num = 31 * num + ((this.chatId != null) ? global::java.lang.String.instancehelper_hashCode(this.chatId) : 0);
			num = 31 * num + ((this.email != null) ? global::java.lang.String.instancehelper_hashCode(this.email) : 0);
			num = 31 * num + ((this.fax != null) ? global::java.lang.String.instancehelper_hashCode(this.fax) : 0);
			num = 31 * num + ((this.homePhoneNumber != null) ? global::java.lang.String.instancehelper_hashCode(this.homePhoneNumber) : 0);
			num = 31 * num + ((this.id != null) ? global::java.lang.String.instancehelper_hashCode(this.id) : 0);
			num = 31 * num + ((this.imageHash != null) ? global::java.lang.String.instancehelper_hashCode(this.imageHash) : 0);
			num = 31 * num + ((this.internalPhoneNumber != null) ? global::java.lang.String.instancehelper_hashCode(this.internalPhoneNumber) : 0);
			num = 31 * num + ((this.mobilePhoneNumber != null) ? global::java.lang.String.instancehelper_hashCode(this.mobilePhoneNumber) : 0);
			num = 31 * num + ((this.name != null) ? global::java.lang.String.instancehelper_hashCode(this.name) : 0);
			num = 31 * num + ((this.phoneNumber != null) ? global::java.lang.String.instancehelper_hashCode(this.phoneNumber) : 0);
			num = 31 * num + ((this.phoneNumber2 != null) ? global::java.lang.String.instancehelper_hashCode(this.phoneNumber2) : 0);
			// position is added as its raw value: with num at 100 and position 2 this step gives
			// 3102.
			num = 31 * num + this.position;
			// The three object-typed fields use their own hashCode, with 0 for null.
			num = 31 * num + ((this.state != null) ? this.state.hashCode() : 0);
			num = 31 * num + ((this.type != null) ? this.type.hashCode() : 0);
			num = 31 * num + ((this.userState != null) ? this.userState.hashCode() : 0);
			return num;
		}

		[LineNumberTable(new byte[]
		{
			160,
			207,
			100,
			130,
			99,
			130,
			110,
			130,
			103,
			104,
			104,
			130,
			115,
			130,
			104,
			104,
			130,
			115,
			130,
			104,
			104,
			130,
			115,
			130,
			104,
			104,
			130,
			115,
			130,
			104,
			104,
			130,
			115,
			130,
			104,
			104,
			130,
			115,
			130,
			104,
			104,
			130,
			115,
			130,
			104,
			104,
			130,
			115,
			130,
			104,
			104,
			130,
			115,
			130,
			104,
			104,
			130,
			115,
			130,
			104,
			104,
			130,
			115,
			130,
			110,
			130,
			110,
			130,
			110,
			130,
			104,
			104,
			130,
			115,
			130
		})]
		public override bool equals(object obj)
		{
			bool result;
			// The same reference returns true before any field is read.
			if (this == obj)
			{
				result = true;
			}
			else
			{
				if (obj == null)
				{
					result = false;
				}
				else
				{
					// Requires exactly the same runtime type, so a subclass instance never equals
					// a plain FunctionKey even with identical fields.
					if (base.GetType() != obj.GetType())
					{
						result = false;
					}
					else
					{
						FunctionKey functionKey = (FunctionKey)obj;
						// Each string field is checked in the same alphabetical order as hashCode:
						// two nulls match, a single null does not, and otherwise String equals
						// decides; the first mismatch returns false at once.
						if (this.chatId == null)
						{
							if (functionKey.chatId != null)
							{
								result = false;
								return result;
							}
						}
						else
						{
							if (!global::java.lang.String.instancehelper_equals(this.chatId, functionKey.chatId))
							{
								result = false;
								return result;
							}
						}
						if (this.email == null)
						{
							if (functionKey.email != null)
							{
								result = false;
								return result;
							}
						}
						else
						{
							if (!global::java.lang.String.instancehelper_equals(this.email, functionKey.email))
							{
								result = false;
								return result;
							}
						}
						if (this.fax == null)
						{
							if (functionKey.fax != null)
							{
								result = false;
								return result;
							}
						}
						else
						{
							if (!global::java.lang.String.instancehelper_equals(this.fax, functionKey.fax))
							{
								result = false;
								return result;
							}
						}
						if (this.homePhoneNumber == null)
						{
							if (functionKey.homePhoneNumber != null)
							{
								result = false;
								return result;
							}
						}
						else
						{
							if (!global::java.lang.String.instancehelper_equals(this.homePhoneNumber, functionKey.homePhoneNumber))
							{
								result = false;
								return result;
							}
						}
						if (this.id == null)
						{
							if (functionKey.id != null)
							{
								result = false;
								return result;
							}
						}
						else
						{
							if (!global::java.lang.String.instancehelper_equals(this.id, functionKey.id))
							{
								result = false;
								return result;
							}
						}
						if (this.imageHash == null)
						{
							if (functionKey.imageHash != null)
							{
								result = false;
								return result;
							}
						}
						else
						{
							if (!global::java.lang.String.instancehelper_equals(this.imageHash, functionKey.imageHash))
							{
								result = false;
								return result;
							}
						}
						if (this.internalPhoneNumber == null)
						{
							if (functionKey.internalPhoneNumber != null)
							{
								result = false;
								return result;
							}
						}
						else
						{
							if (!global::java.lang.String.instancehelper_equals(this.internalPhoneNumber, functionKey.internalPhoneNumber))
							{
								result = false;
								return result;
							}
						}
						if (this.mobilePhoneNumber == null)
						{
							if (functionKey.mobilePhoneNumber != null)
							{
								result = false;
								return result;
							}
						}
						else
						{
							if (!global::java.lang.String.instancehelper_equals(this.mobilePhoneNumber, functionKey.mobilePhoneNumber))
							{
								result = false;
								return result;
							}
						}
						if (this.name == null)
						{
							if (functionKey.name != null)
							{
								result = false;
								return result;
							}
						}
						else
						{
							if (!global::java.lang.String.instancehelper_equals(this.name, functionKey.name))
							{
								result = false;
								return result;
							}
						}
						if (this.phoneNumber == null)
						{
							if (functionKey.phoneNumber != null)
							{
								result = false;
								return result;
							}
						}
						else
						{
							if (!global::java.lang.String.instancehelper_equals(this.phoneNumber, functionKey.phoneNumber))
							{
								result = false;
								return result;
							}
						}
						if (this.phoneNumber2 == null)
						{
							if (functionKey.phoneNumber2 != null)
							{
								result = false;
								return result;
							}
						}
						else
						{
							if (!global::java.lang.String.instancehelper_equals(this.phoneNumber2, functionKey.phoneNumber2))
							{
								result = false;
								return result;
							}
						}
						// position is compared by value.
						if (this.position != functionKey.position)
						{
							result = false;
						}
						else
						{
							// state and type are compared by reference identity with != rather
							// than through equals.
							if (this.state != functionKey.state)
							{
								result = false;
							}
							else
							{
								if (this.type != functionKey.type)
								{
									result = false;
								}
								else
								{
									// userState is compared through its equals, with null matching
									// only null.
									if (this.userState == null)
									{
										if (functionKey.userState != null)
										{
											result = false;
											return result;
										}
									}
									else
									{
										if (!this.userState.equals(functionKey.userState))
										{
											result = false;
											return result;
										}
									}
									// Reached only when all fifteen fields have matched.
									result = true;
								}
							}
						}
					}
				}
			}
			return result;
		}

		[LineNumberTable(434)]
		public override string toString()
		{
			// Prints every field in declaration order; a new key prints id=null, name=null and so
			// on, with imageHash= empty and position=0.
			return new StringBuilder().append("FunctionKey [id=").append(this.id).append(", name=").append(this.name).append(", state=").append(this.state).append(", type=").append(this.type).append(", chatId=").append(this.chatId).append(", email=").append(this.email).append(", phoneNumber=").append(this.phoneNumber).append(", phoneNumber2=").append(this.phoneNumber2).append(", mobilePhoneNumber=").append(this.mobilePhoneNumber).append(", homePhoneNumber=").append(this.homePhoneNumber).append(", internalPhoneNumber=").append(this.internalPhoneNumber).append(", fax=").append(this.fax).append(", userState=").append((object)this.userState).append(", imageHash=").append(this.imageHash).append(", position=").append(this.position).append("]").toString();
		}

		[SecurityCritical, HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Writes the fields into info through the Serialization helper.
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			// Routes the interface call to the protected virtual method so subclasses can override
			// it.
			this.GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected FunctionKey(SerializationInfo info, StreamingContext context)
		{
			// Skips the public constructor, so imageHash is not preset to an empty string before
			// readObject runs.
			Serialization.readObject(this, info);
		}
	}
}
