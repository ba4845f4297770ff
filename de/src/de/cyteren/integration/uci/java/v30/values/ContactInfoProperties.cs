/*
 * Names sixteen contact detail fields as a Java-style enum, covering name parts, company data,
 * phone numbers, e-mail, Jabber id and postal address. The static constructor creates each
 * constant with its name and ordinal, then collects them in a private array in ordinal order.
 * values() returns a copy of that array, and valueOf finds a constant by exact name. Unlike the
 * conference call properties, these constants carry only a name and an ordinal, with no value
 * class. Static properties and the nested __Enum expose the same set to .NET code.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;

	[Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/ContactInfoProperties;>;")]
	[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
	[Serializable]
	public sealed class ContactInfoProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Constant firstName, ordinal 0, the first entry in values().
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties firstNameConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties familyNameConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties companyConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties jobTitleConstant;

		/// <summary>
		/// Ordinal 4. The phone-number constants internalPhone, phone, mobilePhone, homePhone,
		/// phone2 and fax sit together at ordinals 4 to 9.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties internalPhoneConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties phoneConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties mobilePhoneConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties homePhoneConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties phone2Constant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties faxConstant;

		/// <summary>
		/// Ordinal 10. The name keeps its capital M, so valueOf accepts only "eMail", not "email".
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties eMailConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties jabberIdConstant;

		/// <summary>
		/// Ordinals 12 to 15 hold the address parts street, postCode, city and country, in that
		/// order.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties streetConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties postCodeConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties cityConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ContactInfoProperties countryConstant;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static ContactInfoProperties[] valuesArray;

		[SpecialName]
		public static void InitializeClass()
		{
		}

		[Signature("()V")]
		[MethodParameters(new Modifiers[]
		{
			Modifiers.Synthetic,
			Modifiers.Synthetic
		})]
		[LineNumberTable(17)]
		private ContactInfoProperties(string a, int b) : base(a, b)
		{
			GC.KeepAlive(this);
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(17)]
		private static ContactInfoProperties[] createValues()
		{
			// Relies on every constant field being assigned first, otherwise the array holds
			// nulls. The order here must follow ordinals 0 to 15.
			return new ContactInfoProperties[]
			{
				firstNameConstant,
				familyNameConstant,
				companyConstant,
				jobTitleConstant,
				internalPhoneConstant,
				phoneConstant,
				mobilePhoneConstant,
				homePhoneConstant,
				phone2Constant,
				faxConstant,
				eMailConstant,
				jabberIdConstant,
				streetConstant,
				postCodeConstant,
				cityConstant,
				countryConstant
			};
		}

		[LineNumberTable(17)]
		public static ContactInfoProperties[] values()
		{
			// Clones on each call, so a caller changing the returned array cannot alter what other
			// callers receive.
			return (ContactInfoProperties[])valuesArray.Clone();
		}

		[MethodParameters(new Modifiers[]
		{
			Modifiers.Mandated
		})]
		[LineNumberTable(17)]
		public static ContactInfoProperties valueOf(string a)
		{
			// Exact, case-sensitive lookup. "phone2" gives phone2Constant, while "Phone2" throws
			// IllegalArgumentException and a null name throws NullPointerException.
			return (ContactInfoProperties)global::java.lang.Enum.valueOf(ClassLiteral<ContactInfoProperties>.Value, a);
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties firstName
		{
			// Hidden from Java, where the static field is the public constant. .NET callers read
			// the constant through this getter.
			[HideFromJava]
			get
			{
				return firstNameConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties familyName
		{
			[HideFromJava]
			get
			{
				return familyNameConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties company
		{
			[HideFromJava]
			get
			{
				return companyConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties jobTitle
		{
			[HideFromJava]
			get
			{
				return jobTitleConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties internalPhone
		{
			[HideFromJava]
			get
			{
				return internalPhoneConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties phone
		{
			[HideFromJava]
			get
			{
				return phoneConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties mobilePhone
		{
			[HideFromJava]
			get
			{
				return mobilePhoneConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties homePhone
		{
			[HideFromJava]
			get
			{
				return homePhoneConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties phone2
		{
			[HideFromJava]
			get
			{
				return phone2Constant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties fax
		{
			[HideFromJava]
			get
			{
				return faxConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties eMail
		{
			[HideFromJava]
			get
			{
				return eMailConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties jabberId
		{
			[HideFromJava]
			get
			{
				return jabberIdConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties street
		{
			[HideFromJava]
			get
			{
				return streetConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties postCode
		{
			[HideFromJava]
			get
			{
				return postCodeConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties city
		{
			[HideFromJava]
			get
			{
				return cityConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ContactInfoProperties country
		{
			[HideFromJava]
			get
			{
				return countryConstant;
			}
		}

		[LineNumberTable(new byte[]
		{
			159, 161, 176, 176, 176, 176, 176, 176,
			176, 176, 176, 177, 177, 177, 177, 177,
			177, 241, 17
		})]
		static ContactInfoProperties()
		{
			// Ordinals run 0 to 15 without gaps in declaration order. Inserting a constant means
			// renumbering those after it and updating createValues and __Enum to match.
			firstNameConstant = new ContactInfoProperties("firstName", 0);
			familyNameConstant = new ContactInfoProperties("familyName", 1);
			companyConstant = new ContactInfoProperties("company", 2);
			jobTitleConstant = new ContactInfoProperties("jobTitle", 3);
			internalPhoneConstant = new ContactInfoProperties("internalPhone", 4);
			phoneConstant = new ContactInfoProperties("phone", 5);
			mobilePhoneConstant = new ContactInfoProperties("mobilePhone", 6);
			homePhoneConstant = new ContactInfoProperties("homePhone", 7);
			phone2Constant = new ContactInfoProperties("phone2", 8);
			faxConstant = new ContactInfoProperties("fax", 9);
			eMailConstant = new ContactInfoProperties("eMail", 10);
			jabberIdConstant = new ContactInfoProperties("jabberId", 11);
			streetConstant = new ContactInfoProperties("street", 12);
			postCodeConstant = new ContactInfoProperties("postCode", 13);
			cityConstant = new ContactInfoProperties("city", 14);
			countryConstant = new ContactInfoProperties("country", 15);
			// Must stay after all sixteen assignments because createValues reads those fields.
			valuesArray = createValues();
		}

		/// <summary>
		/// .NET enum declared in the same order as the constants, so its default values equal their
		/// ordinals. For example, country is 15 in both.
		/// </summary>
		[Serializable]
		[HideFromJava]
		public enum __Enum
		{firstName,
		familyName,
		company,
		jobTitle,
		internalPhone,
		phone,
		mobilePhone,
		homePhone,
		phone2,
		fax,
		eMail,
		jabberId,
		street,
		postCode,
		city,
		country}
	}
}
