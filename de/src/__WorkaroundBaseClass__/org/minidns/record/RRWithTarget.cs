/*
 * Abstract base over Data, hidden from Java and from editor listings; its internal constructor
 * keeps subclasses inside this assembly.
 */
namespace __WorkaroundBaseClass__.org.minidns.@record
{
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	[global::IKVM.Attributes.HideFromJava]
	public abstract class RRWithTarget : global::org.minidns.@record.Data
	{
		[global::IKVM.Attributes.HideFromJava]
		internal RRWithTarget()
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal override void serialize(java.io.DataOutputStream a)
		{
			// Subclasses must override serialize, because reaching this body throws
			// AbstractMethodError.
			throw new global::java.lang.AbstractMethodError();
		}
	}
}
