/*
 * Bundles the outcome of a function key search: a search id, the search term, and a map from
 * strings to FunctionKey results. Values come either from the three-argument constructor or from
 * setters after the empty constructor, which leaves all three fields null. equals and hashCode
 * rely on the map's own equals and hashCode, so two results match when ids, terms and map contents
 * agree. toString gives a header followed by each FunctionKey's toString.
 */
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using java.util;
using System;
using System.Runtime.Serialization;
using System.Security;

namespace de.cyteren.integration.uci.java.v30.types
{
	[global::System.Serializable]
	[global::de.cyteren.com.rpc.annotation.RpcValueObject]
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	public class FunctionKeySearchResult : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string searchId;

		[Signature("Ljava/util/Map<Ljava/lang/String;Lde/cyteren/integration/uci/java/v30/types/FunctionKey;>;")]
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private global::java.util.Map resultList;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string searchTerm;

		private const long serialVersionUID = 1L;

		public virtual string getSearchId()
		{
			return this.searchId;
		}

		[Signature("()Ljava/util/Map<Ljava/lang/String;Lde/cyteren/integration/uci/java/v30/types/FunctionKey;>;")]
		public virtual global::java.util.Map getResultList()
		{
			return this.resultList;
		}

		public virtual string getSearchTerm()
		{
			return this.searchTerm;
		}

		// Arguments come as map, term, id, unlike the field order, so callers passing the two
		// strings must put searchTerm before searchId.
		[Signature("(Ljava/util/Map<Ljava/lang/String;Lde/cyteren/integration/uci/java/v30/types/FunctionKey;>;Ljava/lang/String;Ljava/lang/String;)V"), LineNumberTable(new byte[]
		{
			159,
			174,
			104,
			103,
			103,
			103
		})]
		public FunctionKeySearchResult(global::java.util.Map resultList, string searchTerm, string searchId)
		{
			this.searchId = searchId;
			this.resultList = resultList;
			this.searchTerm = searchTerm;
		}

		// Leaves all three fields null; toString, hashCode and equals each accept that.
		[LineNumberTable(new byte[]
		{
			159,
			181,
			104
		})]
		public FunctionKeySearchResult()
		{
		}

		public virtual void setSearchId(string searchId)
		{
			this.searchId = searchId;
		}

		[Signature("(Ljava/util/Map<Ljava/lang/String;Lde/cyteren/integration/uci/java/v30/types/FunctionKey;>;)V")]
		public virtual void setResultList(global::java.util.Map resultList)
		{
			this.resultList = resultList;
		}

		public virtual void setSearchTerm(string searchTerm)
		{
			this.searchTerm = searchTerm;
		}

		[LineNumberTable(new byte[]
		{
			39,
			191,
			32,
			127,
			6,
			127,
			7,
			98
		})]
		public override string toString()
		{
			// A null resultList lists no FunctionKeys; otherwise its values are iterated directly. Keys
			// are not printed. Keys appear in the map's own iteration order, one per line, each
			// line ending with a newline.
			string text = new StringBuilder().append("Search result: uuid =").append(this.searchId).append(", search term = ").append(this.searchTerm).append("\n List of FunctionKeys:\n").toString();
			global::java.util.Iterator iterator = (this.resultList != null) ? this.resultList.values().iterator() : global::java.util.Collections.emptyList().iterator();
			while (iterator.hasNext())
			{
				// Each map value must be a non-null FunctionKey: another type fails the cast and a
				// null value fails when toString is called on it.
				FunctionKey functionKey = (FunctionKey)iterator.next();
				// With searchId "s1", term "ab" and one key, the text is "Search result: uuid =s1,
				// search term = ab", a newline, " List of FunctionKeys:", a newline, then that
				// key's toString and a newline.
				text = global::java.lang.String.instancehelper_concat(text, new StringBuilder().append(functionKey.toString()).append("\n").toString());
			}
			return text;
		}

		[LineNumberTable(new byte[]
		{
			50,
			99,
			98,
			124,
			124,
			124
		})]
		public override int hashCode()
		{
			int num = 1;
			// Starts from 1 and uses 0 for null; with all three fields null the result is 31*31*31
			// = 29791.
			num = 31 * num + ((this.searchId != null) ? global::java.lang.String.instancehelper_hashCode(this.searchId) : 0);
			num = 31 * num + ((this.searchTerm != null) ? global::java.lang.String.instancehelper_hashCode(this.searchTerm) : 0);
			// The map's hashCode is built from its entries, so it also depends on each
			// FunctionKey's hashCode.
			num = 31 * num + ((this.resultList != null) ? this.resultList.hashCode() : 0);
			return num;
		}

		[LineNumberTable(new byte[]
		{
			64,
			100,
			130,
			99,
			130,
			110,
			130,
			103,
			127,
			14,
			108,
			130
		})]
		public override bool equals(object obj)
		{
			bool result;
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
					if (base.GetType() != obj.GetType())
					{
						result = false;
					}
					else
					{
						FunctionKeySearchResult functionKeySearchResult = (FunctionKeySearchResult)obj;
						// Compares searchId, then the map, then searchTerm, reading the other
						// object through its getters; null matches only null.
						result = ((this.searchId == null) ? (functionKeySearchResult.getSearchId() == null) : global::java.lang.String.instancehelper_equals(this.searchId, functionKeySearchResult.getSearchId()))
							&& ((this.resultList == null) ? (functionKeySearchResult.getResultList() == null) : this.resultList.equals(functionKeySearchResult.getResultList()))
							&& ((this.searchTerm == null) ? (functionKeySearchResult.getSearchTerm() == null) : global::java.lang.String.instancehelper_equals(this.searchTerm, functionKeySearchResult.getSearchTerm()));
					}
				}
			}
			return result;
		}

		[SecurityCritical, HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected FunctionKeySearchResult(SerializationInfo info, StreamingContext context)
		{
			// Deserialization constructor; all fields come from readObject.
			Serialization.readObject(this, info);
		}
	}
}
