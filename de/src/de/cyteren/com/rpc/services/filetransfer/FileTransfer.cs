/*
 * Defines the view of one file transfer: its id, hash method, the RpcFile being moved, bytes done,
 * progress, state, and a way to cancel it. HashMethod and State are Java-style enums. Each
 * constant is a singleton built in a static constructor with a name and an ordinal, and all are
 * gathered into a private array. values() hands out a copy of that array, and valueOf finds a
 * constant by its exact name through java.lang.Enum.valueOf. Public properties named after each
 * constant return the internal fields, and __Enum lists the same names in the same order.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.com.rpc.services.filetransfer
{

	public interface FileTransfer
	{
		string getId();

		FileTransfer.HashMethod getHashMethod();

		RpcFile getRpcFile();

		long getTransferredBytes();

		bool allBytesTransferred();

		double getProgress();

		FileTransfer.State getState();

		void cancel();

		/// <summary>
		/// Codes of FileTransferFailedException besides the fixed ones: 1 the transfer was not
		/// accepted, 2 cancelled by the client, 3 cancelled or failed on the server, 5 an RPC call
		/// failed, 7 timed out.
		/// </summary>
		public static class ErrorCode
		{
			// Reading, writing or hashing the local file failed.
			public const int COMMON_IO_ERROR = 4;

			// The data did not match the declared size or digest.
			public const int VALIDATION_ERROR = 6;
		}

		/// <summary>
		/// Two constants, MD5 with ordinal 0 and SHA with ordinal 1.
		/// </summary>
		[Serializable]
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum), InnerClass(null, Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum), Signature("Ljava/lang/Enum<Lde/cyteren/com/rpc/services/filetransfer/FileTransfer$HashMethod;>;")]
		public sealed class HashMethod : global::java.lang.Enum
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			internal static FileTransfer.HashMethod md5;
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			internal static FileTransfer.HashMethod sha;
			[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
			private static FileTransfer.HashMethod[] enumValues;

			[Signature("()V"), MethodParameters(new Modifiers[]{Modifiers.Synthetic, Modifiers.Synthetic})]
			private HashMethod(string name, int ordinal) : base(name, ordinal)
			{
				GC.KeepAlive(this);
			}

			[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
			private static FileTransfer.HashMethod[] createValues()
			{
				// The array order must follow the ordinals given in the static constructor.
				return new FileTransfer.HashMethod[]{HashMethod.md5, HashMethod.sha};
			}

			public static FileTransfer.HashMethod[] values()
			{
				// Clones the array so a caller that changes the returned array cannot change what
				// later callers receive.
				return (FileTransfer.HashMethod[]) HashMethod.enumValues.Clone();
			}

			[MethodParameters(new Modifiers[]{Modifiers.Mandated})]
			public static FileTransfer.HashMethod valueOf(string value)
			{
				// The lookup matches the exact constant name, so "SHA" returns sha, while "sha" or
				// an unknown name throws IllegalArgumentException.
				return (FileTransfer.HashMethod) global::java.lang.Enum.valueOf(ClassLiteral<FileTransfer.HashMethod>.Value, value);
			}

			[Serializable]
			[HideFromJava]
			public enum __Enum {
				MD5,
					SHA
			}
			/// <summary>
			/// The constants must be created before createValues runs; if the order were reversed,
			/// the array would hold nulls.
			/// </summary>
			static HashMethod() {
				md5 = new FileTransfer.HashMethod("MD5", 0);
				sha = new FileTransfer.HashMethod("SHA", 1);
				enumValues = createValues();
			}
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static HashMethod MD5
			{
				[HideFromJava]
				get
				{
					return md5;
				}
			}

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static HashMethod SHA
			{
				[HideFromJava]
				get
				{
					return sha;
				}
			}
		}

		/// <summary>
		/// Transfer lifecycle; INITIALIZING and RUNNING are not final, the others end a transfer.
		/// REJECTED, TRANSFER_NOT_FOUND and FILE_NOT_FOUND are answers of the serving side to a
		/// request it cannot take.
		/// </summary>
		[Serializable]
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum), InnerClass(null, Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum), Signature("Ljava/lang/Enum<Lde/cyteren/com/rpc/services/filetransfer/FileTransfer$State;>;")]
		public sealed class State : global::java.lang.Enum
		{
			/// <summary>
			/// Field names differ from constant names: newState is "INITIALIZING", inProgress is
			/// "RUNNING" and cancelled is "CANCELED".
			/// </summary>
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			internal static FileTransfer.State newState;
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			internal static FileTransfer.State inProgress;
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			internal static FileTransfer.State cancelled;
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			internal static FileTransfer.State timeout;
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			internal static FileTransfer.State failed;
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			internal static FileTransfer.State completed;
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			internal static FileTransfer.State rejected;
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			internal static FileTransfer.State transferNotFound;
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			internal static FileTransfer.State fileNotFound;
			[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
			private static FileTransfer.State[] enumValues;

			[Signature("()V"), MethodParameters(new Modifiers[]{Modifiers.Synthetic, Modifiers.Synthetic})]
			private State(string name, int ordinal) : base(name, ordinal)
			{
				GC.KeepAlive(this);
			}

			[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
			private static FileTransfer.State[] createValues()
			{
				// Order here defines values() and must match the ordinals 0 to 8 given below.
				return new FileTransfer.State[]{State.newState, State.inProgress, State.cancelled, State.timeout, State.failed, State.completed, State.rejected, State.transferNotFound, State.fileNotFound};
			}

			public static FileTransfer.State[] values()
			{
				// Returns a fresh copy each call, listing the nine states in ordinal order.
				return (FileTransfer.State[]) State.enumValues.Clone();
			}

			[MethodParameters(new Modifiers[]{Modifiers.Mandated})]
			public static FileTransfer.State valueOf(string value)
			{
				// Matches the constant names, not the field names: "CANCELED" (one L) works, while
				// "cancelled" or "inProgress" throw IllegalArgumentException.
				return (FileTransfer.State) global::java.lang.Enum.valueOf(ClassLiteral<FileTransfer.State>.Value, value);
			}

			[Serializable]
			[HideFromJava]
			public enum __Enum {
				INITIALIZING,
					RUNNING,
					CANCELED,
					TIMEOUT,
					FAILED,
					COMPLETED,
					REJECTED,
					TRANSFER_NOT_FOUND,
					FILE_NOT_FOUND
			}
			/// <summary>
			/// All nine constants must exist before enumValues is filled.
			/// </summary>
			static State() {
				newState = new FileTransfer.State("INITIALIZING", 0);
				inProgress = new FileTransfer.State("RUNNING", 1);
				cancelled = new FileTransfer.State("CANCELED", 2);
				timeout = new FileTransfer.State("TIMEOUT", 3);
				failed = new FileTransfer.State("FAILED", 4);
				completed = new FileTransfer.State("COMPLETED", 5);
				rejected = new FileTransfer.State("REJECTED", 6);
				transferNotFound = new FileTransfer.State("TRANSFER_NOT_FOUND", 7);
				fileNotFound = new FileTransfer.State("FILE_NOT_FOUND", 8);
				enumValues = createValues();
			}
			/// <summary>
			/// Each property returns the same singleton as its field, so states can be compared by
			/// reference.
			/// </summary>
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static State INITIALIZING
			{
				[HideFromJava]
				get
				{
					return newState;
				}
			}

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static State RUNNING
			{
				[HideFromJava]
				get
				{
					return inProgress;
				}
			}

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static State CANCELED
			{
				[HideFromJava]
				get
				{
					return cancelled;
				}
			}

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static State TIMEOUT
			{
				[HideFromJava]
				get
				{
					return timeout;
				}
			}

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static State FAILED
			{
				[HideFromJava]
				get
				{
					return failed;
				}
			}

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static State COMPLETED
			{
				[HideFromJava]
				get
				{
					return completed;
				}
			}

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static State REJECTED
			{
				[HideFromJava]
				get
				{
					return rejected;
				}
			}

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static State TRANSFER_NOT_FOUND
			{
				[HideFromJava]
				get
				{
					return transferNotFound;
				}
			}

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static State FILE_NOT_FOUND
			{
				[HideFromJava]
				get
				{
					return fileNotFound;
				}
			}
		}
	}
}
