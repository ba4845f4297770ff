using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.com.rpc.services.filetransfer
{

	/// <summary>
	/// A single transfer of one RpcFile, with its progress, state and cancellation.
	/// </summary>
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
		/// Java-style enum; MD5 and SHA are the only instances, built in the static constructor.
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
				return new FileTransfer.HashMethod[]{HashMethod.md5, HashMethod.sha};
			}

			public static FileTransfer.HashMethod[] values()
			{
				// Returns a copy so callers cannot reorder or replace the shared array.
				return (FileTransfer.HashMethod[]) HashMethod.enumValues.Clone();
			}

			[MethodParameters(new Modifiers[]{Modifiers.Mandated})]
			public static FileTransfer.HashMethod valueOf(string value)
			{
				// Name must match exactly, "MD5" or "SHA"; any other string makes
				// java.lang.Enum.valueOf throw.
				return (FileTransfer.HashMethod) global::java.lang.Enum.valueOf(ClassLiteral<FileTransfer.HashMethod>.Value, value);
			}

			/// <summary>
			/// Mirrors the Java constants for .NET callers; keep names and order in step with the
			/// static constructor.
			/// </summary>
			[Serializable]
			[HideFromJava]
			public enum __Enum {
				MD5,
					SHA
			}
			static HashMethod() {
				md5 = new FileTransfer.HashMethod("MD5", 0);
				sha = new FileTransfer.HashMethod("SHA", 1);
				// Must run after both instances exist, or the array would hold nulls.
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
		/// Transfer lifecycle; NEW and IN_PROGRESS are not final, the other four end a transfer.
		/// </summary>
		[Serializable]
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum), InnerClass(null, Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum), Signature("Ljava/lang/Enum<Lde/cyteren/com/rpc/services/filetransfer/FileTransfer$State;>;")]
		public sealed class State : global::java.lang.Enum
		{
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
				// Order here defines values() and must match the ordinals 0 to 5 given below.
				return new FileTransfer.State[]{State.newState, State.inProgress, State.cancelled, State.timeout, State.failed, State.completed};
			}

			public static FileTransfer.State[] values()
			{
				return (FileTransfer.State[]) State.enumValues.Clone();
			}

			[MethodParameters(new Modifiers[]{Modifiers.Mandated})]
			public static FileTransfer.State valueOf(string value)
			{
				return (FileTransfer.State) global::java.lang.Enum.valueOf(ClassLiteral<FileTransfer.State>.Value, value);
			}

			/// <summary>
			/// Keep in the same order as the ordinals so conversions between the two forms line up.
			/// </summary>
			[Serializable]
			[HideFromJava]
			public enum __Enum {
				NEW,
					IN_PROGRESS,
					CANCELLED,
					TIMEOUT,
					FAILED,
					COMPLETED
			}
			static State() {
				newState = new FileTransfer.State("NEW", 0);
				inProgress = new FileTransfer.State("IN_PROGRESS", 1);
				cancelled = new FileTransfer.State("CANCELLED", 2);
				timeout = new FileTransfer.State("TIMEOUT", 3);
				failed = new FileTransfer.State("FAILED", 4);
				completed = new FileTransfer.State("COMPLETED", 5);
				// Runs last so every entry is already set.
				enumValues = createValues();
			}
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static State NEW
			{
				[HideFromJava]
				get
				{
					return newState;
				}
			}

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static State IN_PROGRESS
			{
				[HideFromJava]
				get
				{
					return inProgress;
				}
			}

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
			public static State CANCELLED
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
		}
	}
}
