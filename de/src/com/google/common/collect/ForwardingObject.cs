/*
 * Serves as a base for wrappers that pass work to a wrapped object. A subclass supplies that
 * object through the abstract delegate method, and toString reports that object's text rather than
 * the wrapper's own.
 */
namespace com.google.common.collect
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Public)]
	[global::com.google.common.collect.ElementTypesAreNonnullByDefaultAttribute(new object[] { (byte)64, "Lcom/google/common/collect/ElementTypesAreNonnullByDefault;" })]
	[global::IKVM.Attributes.SourceFileAttribute("ForwardingObject.java")]
	public abstract class ForwardingObject : global::java.lang.Object
	{
		
		[global::IKVM.Attributes.LineNumberTableAttribute(51)]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Protected)]
		protected internal ForwardingObject()
		{
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute(64)]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public)]
		public override string toString()
		{
			// Calls delegate anew on each call, so the text follows whatever object the subclass
			// returns at that moment.
			return global::java.lang.Object.instancehelper_toString(this.@delegate());
		}
		
		// Each subclass must return the wrapped instance here, since toString relies on it.
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Protected)]
		protected internal abstract object @delegate();
	}
}
