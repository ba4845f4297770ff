/*
 * Identifies a target or callback server by name, with an optional auth string. Public
 * constructors reject empty values, while the internal no-argument constructor leaves both fields
 * null. Equality and hashing use both fields, so tokens with the same name but different auth are
 * different keys. The string forms use only the name.
 */
using IKVM.Attributes;
using java.lang;
using org.apache.commons.lang3;
using System;

namespace de.cyteren.com.rpc.direct {
    public class DirectTransportToken : java.lang.Object, de.cyteren.com.rpc.common.RpcTransportToken {
        /// <summary>
        /// Null only for tokens made by the no-argument constructor.
        /// </summary>
        private string serverName;
        /// <summary>
        /// Null unless the two-argument constructor set it.
        /// </summary>
        private string auth;

        [LineNumberTable(new byte[] { 159, 171, 104, 127, 16, 103 })]
        public DirectTransportToken(string serverName) {
            string message = "serverName=empty";
            object[] values = new object[0];
            Validate.notEmpty(java.lang.CharSequence.Cast(serverName), message, values);
            this.serverName = serverName;
        }

        [LineNumberTable(new byte[] { 159, 167, 136 })]
        internal DirectTransportToken() {
        }

        public virtual string getServerName() {
            return this.serverName;
        }

        /// <summary>
        /// The name is validated first through the chained constructor, so a token with an empty
        /// name and empty auth reports the name error.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 177, 105, 127, 16, 103 })]
        public DirectTransportToken(string serverName, string auth) : this(serverName) {
            string message = "auth=empty";
            object[] values = new object[0];
            Validate.notEmpty(java.lang.CharSequence.Cast(auth), message, values);
            this.auth = auth;
        }

        public virtual string getAuth() {
            return this.auth;
        }

        /// <summary>
        /// Both fields are mixed with the factor 31, auth first. When both are null, the result is
        /// 31 * (31 * 1 + 0) + 0 = 961.
        /// </summary>
        [LineNumberTable(new byte[] { 5, 99, 98, 124, 124 })]
        public override int hashCode() {
            int result = 1;
            result = 31 * result + (this.auth != null ? java.lang.String.instancehelper_hashCode(this.auth) : 0);
            result = 31 * result + (this.serverName != null ? java.lang.String.instancehelper_hashCode(this.serverName) : 0);
            return result;
        }

        /// <summary>
        /// Compares exact runtime types, so an instance of a subclass never equals a plain
        /// DirectTransportToken. Null fields are equal only to null.
        /// </summary>
        [LineNumberTable(new byte[] { 19, 100, 130, 99, 130, 110, 130, 103, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130 })]
        public override bool equals(object obj) {
            if ((object)this == obj) {
                return true;
            }
            if (obj == null) {
                return false;
            }
            if ((object)this.GetType() != (object)obj.GetType()) {
                return false;
            }
            DirectTransportToken other = (DirectTransportToken)obj;
            if (this.auth == null) {
                if (other.auth != null) {
                    return false;
                }
            }
            else if (!java.lang.String.instancehelper_equals(this.auth, (object)other.auth)) {
                return false;
            }
            if (this.serverName == null) {
                if (other.serverName != null) {
                    return false;
                }
            }
            else if (!java.lang.String.instancehelper_equals(this.serverName, (object)other.serverName)) {
                return false;
            }
            return true;
        }

        [LineNumberTable(103)]
        public override string toString() {
            return new StringBuilder().append("direct://").append(this.serverName).toString();
        }

        /// <summary>
        /// Returns the same text as toString, so two tokens that differ only in auth have the same
        /// identifier while being unequal.
        /// </summary>
        [LineNumberTable(108)]
        public virtual string getIdentifierString() {
            return new StringBuilder().append("direct://").append(this.serverName).toString();
        }
    }
}
