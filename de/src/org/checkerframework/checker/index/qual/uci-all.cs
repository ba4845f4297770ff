/*
 * Maps a set of Java annotation interfaces onto .NET attributes, one sealed class per annotation,
 * each deriving from AnnotationAttributeBase and implementing its Java interface. Every class
 * builds its base with the Java class literal of that interface, so the base knows which
 * annotation an instance stands for. An object[] constructor hands a whole definition to
 * setDefinition. Classes whose annotation has elements also offer typed constructors that store
 * each element by name with setValue. Their interface methods read the elements back through
 * getValue under the same name and cast them, so the key strings in setter and getter must match
 * exactly.
 */
namespace org.checkerframework.checker.index.qual {
	/// <summary>
	/// Marker annotation with no elements, so instances differ only by the class literal given to
	/// the base. AttributeUsage(0) sets none of the AttributeTargets flags, so C# cannot place it
	/// on any declaration. The Modifiers and Implements attributes record the Java final modifier
	/// and the Java interface this class stands for.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.index.qual.SameLenBottom"})]
	[global::System.AttributeUsage(0)]
	public sealed class SameLenBottomAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.index.qual.SameLenBottom {
		
		// EditorBrowsable Never keeps this constructor out of editor completion. It chains to the
		// parameterless constructor first, so the base is bound to the class literal before the
		// definition is applied.
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SameLenBottomAttribute(object[] a) : 
				this() {
			// The definition array goes to the base as given. Its layout is whatever
			// AnnotationAttributeBase expects, and nothing here checks its length or contents.
			this.setDefinition(a);
		}
		
		// The class literal is cast to java.lang.Class because the base constructor takes that
		// type. Every other constructor in this class routes through here.
		public SameLenBottomAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.index.qual.SameLenBottom>.Value) {
		}
	}
}

namespace org.checkerframework.framework.qual {
	/// <summary>
	/// Annotation with one element, value, which holds an array of classes. Its AttributeUsage
	/// allows classes, structs, enums, interfaces and delegates, the .NET targets that cover Java
	/// type declarations.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.framework.qual.DefaultQualifierForUse"})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct 
				| global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface 
				| global::System.AttributeTargets.Delegate)]
	public sealed class DefaultQualifierForUseAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.framework.qual.DefaultQualifierForUse {
		
		// Builds the attribute from a raw definition, after the chained parameterless constructor
		// has bound the base.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public DefaultQualifierForUseAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		// Public, so code can also create the annotation with no element set and rely on the base
		// for its contents.
		public DefaultQualifierForUseAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.framework.qual.DefaultQualifierForUse>.Value) {
		}
		
		// Typed constructor for .NET code, which HideFromJava keeps out of the Java view of the
		// class. It stores the array under the key "value", the same key the interface getter
		// below reads.
		[global::IKVM.Attributes.HideFromJava()]
		public DefaultQualifierForUseAttribute(global::System.Type[] value) : 
				this() {
			this.setValue("value", ((object)(value)));
		}
		
		// Explicit interface implementation, so it is reachable only through a
		// DefaultQualifierForUse reference. It returns whatever getValue yields for "value", cast
		// to Class[]; a null result passes the cast unchanged.
		global::java.lang.Class[] global::org.checkerframework.framework.qual.DefaultQualifierForUse.value() {
			return ((global::java.lang.Class[])(this.getValue("value")));
		}
	}
}

namespace org.checkerframework.checker.optional.qual {
	/// <summary>
	/// Marker annotation with no elements and no AttributeTargets flags. It follows the same
	/// construction path as the other markers: class literal first, then an optional definition.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.optional.qual.MaybePresent"})]
	[global::System.AttributeUsage(0)]
	public sealed class MaybePresentAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.optional.qual.MaybePresent {
		
		// Chains to the parameterless constructor before applying the raw definition.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public MaybePresentAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		// Binds the base to the class literal of the MaybePresent interface.
		public MaybePresentAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.optional.qual.MaybePresent>.Value) {
		}
	}
}

namespace org.checkerframework.checker.units.qual {
	/// <summary>
	/// Marker annotation with no elements and an empty AttributeUsage. It behaves exactly like the
	/// other markers, and only its class literal tells them apart.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.units.qual.Area"})]
	[global::System.AttributeUsage(0)]
	public sealed class AreaAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.units.qual.Area {
		
		// Raw-definition constructor, hidden from editor completion.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public AreaAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public AreaAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.units.qual.Area>.Value) {
		}
	}
}

namespace org.checkerframework.checker.optional.qual {
	/// <summary>
	/// Marker annotation with no elements and no targets. The class literal passed below is what
	/// ties it to the Present interface.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.optional.qual.Present"})]
	[global::System.AttributeUsage(0)]
	public sealed class PresentAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.optional.qual.Present {
		
		// Applies a raw definition after the base has been bound by the chained constructor.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public PresentAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public PresentAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.optional.qual.Present>.Value) {
		}
	}
}

namespace org.checkerframework.checker.index.qual {
	/// <summary>
	/// Marker annotation with no elements and no AttributeTargets flags. Like the other markers, it
	/// adds no state of its own beyond what the base holds.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.index.qual.GTENegativeOne"})]
	[global::System.AttributeUsage(0)]
	public sealed class GTENegativeOneAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.index.qual.GTENegativeOne {
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public GTENegativeOneAttribute(object[] a) : 
				this() {
			// Hands the definition array to the base unchanged.
			this.setDefinition(a);
		}
		
		public GTENegativeOneAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.index.qual.GTENegativeOne>.Value) {
		}
	}
}

namespace org.checkerframework.checker.initialization.qual {
	/// <summary>
	/// Marker annotation with no elements and an empty AttributeUsage. Its only identity is the
	/// FBCBottom class literal passed to the base.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.initialization.qual.FBCBottom"})]
	[global::System.AttributeUsage(0)]
	public sealed class FBCBottomAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.initialization.qual.FBCBottom {
		
		// Chains to the parameterless constructor, then applies the definition.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public FBCBottomAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public FBCBottomAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.initialization.qual.FBCBottom>.Value) {
		}
	}
}

namespace org.checkerframework.checker.nullness.qual {
	/// <summary>
	/// Marker annotation with no elements and no AttributeTargets flags. It is built only by the
	/// two constructors shown below.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.nullness.qual.NonNull"})]
	[global::System.AttributeUsage(0)]
	public sealed class NonNullAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.nullness.qual.NonNull {
		
		// Raw-definition constructor, kept out of editor completion.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public NonNullAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public NonNullAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.nullness.qual.NonNull>.Value) {
		}
	}
}

namespace org.checkerframework.framework.qual {
	/// <summary>
	/// Marker annotation with no elements. Unlike the empty-usage markers, it may be placed on
	/// fields and interfaces.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.framework.qual.IgnoreInWholeProgramInference"})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Field | global::System.AttributeTargets.Interface)]
	public sealed class IgnoreInWholeProgramInferenceAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.framework.qual.IgnoreInWholeProgramInference {
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public IgnoreInWholeProgramInferenceAttribute(object[] a) : 
				this() {
			// Hands the definition to the base after the chained constructor has set the class
			// literal.
			this.setDefinition(a);
		}
		
		public IgnoreInWholeProgramInferenceAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.framework.qual.IgnoreInWholeProgramInference>.Value) {
		}
	}
}

namespace org.checkerframework.checker.propkey.qual {
	/// <summary>
	/// Marker annotation with no elements and no AttributeTargets flags. It follows the same
	/// two-constructor pattern as the other markers.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.propkey.qual.PropertyKeyBottom"})]
	[global::System.AttributeUsage(0)]
	public sealed class PropertyKeyBottomAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.propkey.qual.PropertyKeyBottom {
		
		// Applies a raw definition after binding the base.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyKeyBottomAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public PropertyKeyBottomAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.propkey.qual.PropertyKeyBottom>.Value) {
		}
	}
}

namespace javax.annotation.meta {
	/// <summary>
	/// Marker annotation with no AttributeUsage attribute at all, so the .NET defaults apply: every
	/// target, one use per declaration, inherited by derived types.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"javax.annotation.meta.Exclusive"})]
	public sealed class ExclusiveAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::javax.annotation.meta.Exclusive {
		
		// Chains to the parameterless constructor, then hands the definition to the base.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ExclusiveAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public ExclusiveAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::javax.annotation.meta.Exclusive>.Value) {
		}
	}
}

namespace org.checkerframework.checker.units.qual {
	/// <summary>
	/// Marker annotation with no elements and an empty AttributeUsage. Its name is kept as given,
	/// and it uses the same two constructors as the other markers.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.units.qual.m3"})]
	[global::System.AttributeUsage(0)]
	public sealed class m3Attribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.units.qual.m3 {
		
		// Raw-definition constructor, hidden from editor completion.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public m3Attribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public m3Attribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.units.qual.m3>.Value) {
		}
	}
}

namespace org.checkerframework.checker.index.qual {
	/// <summary>
	/// Annotation for constructors and methods with three string-array elements: value, targetValue
	/// and offset. Only value and targetValue have a typed constructor. offset is supplied through
	/// the write-only property below.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.index.qual.EnsuresLTLengthOf"})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method)]
	public sealed class EnsuresLTLengthOfAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.index.qual.EnsuresLTLengthOf {
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public EnsuresLTLengthOfAttribute(object[] a) : 
				this() {
			// The definition array goes to the base without checks. This is the only public path
			// that can leave all three elements to the definition.
			this.setDefinition(a);
		}
		
		// Private, so outside code must either give a definition array or call the typed
		// constructor with both value and targetValue.
		private EnsuresLTLengthOfAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.index.qual.EnsuresLTLengthOf>.Value) {
		}
		
		// Typed constructor, hidden from Java. It writes two independent keys, and the order
		// between them does not matter because each key is stored separately.
		[global::IKVM.Attributes.HideFromJava()]
		public EnsuresLTLengthOfAttribute(string[] value, string[] targetValue) : 
				this() {
			this.setValue("value", ((object)(value)));
			this.setValue("targetValue", ((object)(targetValue)));
		}
		
		// Reads the "value" key and casts it to string[]; a null result passes the cast unchanged.
		string[] global::org.checkerframework.checker.index.qual.EnsuresLTLengthOf.value() {
			return ((string[])(this.getValue("value")));
		}
		
		// Reads the "targetValue" key, which the typed constructor wrote alongside value.
		string[] global::org.checkerframework.checker.index.qual.EnsuresLTLengthOf.targetValue() {
			return ((string[])(this.getValue("targetValue")));
		}
		
		// Reads the "offset" key, which only the offset setter or a definition array fills in.
		string[] global::org.checkerframework.checker.index.qual.EnsuresLTLengthOf.offset() {
			return ((string[  ])(this.getValue("offset")));
		}
		
		// Only a setter is provided. Reading offset goes through the interface method above, which
		// looks up the same "offset" key.
		[global::IKVM.Attributes.HideFromJava()]
		public string[] offset {
			[global::IKVM.Attributes.HideFromJava()]
			set {
				this.setValue("offset", ((object)(value)));
			}
		}
	}
}

namespace org.checkerframework.checker.signature.qual {
	/// <summary>
	/// Marker annotation with no elements and no AttributeTargets flags. Only its class literal
	/// distinguishes it from the other markers.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.signature.qual.FieldDescriptor"})]
	[global::System.AttributeUsage(0)]
	public sealed class FieldDescriptorAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.signature.qual.FieldDescriptor {
		
		// Raw-definition constructor, chained through the parameterless one.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public FieldDescriptorAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public FieldDescriptorAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.signature.qual.FieldDescriptor>.Value) {
		}
	}
}

namespace org.apache.commons.lang3.builder {
	/// <summary>
	/// Marker annotation with no elements that may be placed on fields only.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.apache.commons.lang3.builder.EqualsExclude"})]
	[global::System.AttributeUsage((global::System.AttributeTargets.Field))]
	public sealed class EqualsExcludeAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.apache.commons.lang3.builder.EqualsExclude {
		
		// Hidden from editor completion; it applies the definition after binding the base.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public EqualsExcludeAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public EqualsExcludeAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.apache.commons.lang3.builder.EqualsExclude>.Value) {
		}
	}
}

namespace org.checkerframework.checker.i18nformatter.qual {
	/// <summary>
	/// Marker annotation with no elements that may be placed on methods only.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.i18nformatter.qual.I18nValidFormat"})]
	[global::System.AttributeUsage((global::System.AttributeTargets.Method))]
	public sealed class I18nValidFormatAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.i18nformatter.qual.I18nValidFormat {
		
		// Chains to the parameterless constructor, then hands the definition to the base.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public I18nValidFormatAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public I18nValidFormatAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.i18nformatter.qual.I18nValidFormat>.Value) {
		}
	}
}

namespace org.checkerframework.checker.interning.qual {
	/// <summary>
	/// Marker annotation with no elements and an empty AttributeUsage. It follows the same
	/// construction path as the other markers.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.interning.qual.PolyInterned"})]
	[global::System.AttributeUsage(0)]
	public sealed class PolyInternedAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.interning.qual.PolyInterned {
		
		// Raw-definition constructor, kept out of editor completion.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public PolyInternedAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public PolyInternedAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.interning.qual.PolyInterned>.Value) {
		}
	}
}

namespace org.checkerframework.framework.qual {
	/// <summary>
	/// Marker annotation with no elements that accepts type declarations as well as constructors
	/// and methods, the widest explicit target set here apart from Exclusive's default.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.framework.qual.FromByteCode"})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct 
				| global::System.AttributeTargets.Enum | global::System.AttributeTargets.Constructor 
				| global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface 
				| global::System.AttributeTargets.Delegate)]
	public sealed class FromByteCodeAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.framework.qual.FromByteCode {
		
		// Applies the raw definition after the chained constructor has set the class literal.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public FromByteCodeAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public FromByteCodeAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.framework.qual.FromByteCode>.Value) {
		}
	}
}

namespace org.checkerframework.dataflow.qual {
	/// <summary>
	/// Marker annotation for constructors and methods. Its outer cast to AttributeTargets changes
	/// nothing, because the OR of two AttributeTargets values already has that type.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.dataflow.qual.Deterministic"})]
	[global::System.AttributeUsage((global::System.AttributeTargets)((global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method)))]
	public sealed class DeterministicAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.dataflow.qual.Deterministic {
		
		// Chains to the parameterless constructor, then hands the definition to the base.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public DeterministicAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public DeterministicAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.dataflow.qual.Deterministic>.Value) {
		}
	}
}

namespace org.checkerframework.checker.calledmethods.qual {
	/// <summary>
	/// Annotation with one string element, value, and an empty AttributeUsage. Its parameterless
	/// constructor is private, so instances come only from a definition array or from the string
	/// constructor.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.calledmethods.qual.CalledMethodsPredicate"})]
	[global::System.AttributeUsage(0)]
	public sealed class CalledMethodsPredicateAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.calledmethods.qual.CalledMethodsPredicate {
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public CalledMethodsPredicateAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		// Private, so it serves only as the chaining target that binds the class literal.
		private CalledMethodsPredicateAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.calledmethods.qual.CalledMethodsPredicate>.Value) {
		}
		
		// Typed constructor, hidden from Java. It stores the string under "value" for the getter
		// below.
		[global::IKVM.Attributes.HideFromJava()]
		public CalledMethodsPredicateAttribute(string value) : 
				this() {
			this.setValue("value", ((object)(value)));
		}
		
		// Returns the stored "value" cast to string; a null result passes the cast unchanged.
		string global::org.checkerframework.checker.calledmethods.qual.CalledMethodsPredicate.value() {
			return ((string)(this.getValue("value")));
		}
	}
}

namespace de.cyteren.com.rpc.annotation {
	/// <summary>
	/// Annotation with one element, value, holding a single class. It can be placed on type
	/// declarations and on methods.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"de.cyteren.com.rpc.annotation.RpcAuthRequired"})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct 
				| global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method 
				| global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	public sealed class RpcAuthRequiredAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::de.cyteren.com.rpc.annotation.RpcAuthRequired {
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public RpcAuthRequiredAttribute(object[] a) : 
				this() {
			// Hands the definition array to the base after binding the class literal.
			this.setDefinition(a);
		}
		
		// Public, so the annotation can also be created without a value element.
		public RpcAuthRequiredAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcAuthRequired>.Value) {
		}
		
		// Typed constructor for .NET code, hidden from Java. It stores the Type under the key
		// "value".
		[global::IKVM.Attributes.HideFromJava()]
		public RpcAuthRequiredAttribute(global::System.Type value) : 
				this() {
			this.setValue("value", ((object)(value)));
		}
		
		// Explicit interface implementation that reads the "value" key and casts it to
		// java.lang.Class.
		global::java.lang.Class global::de.cyteren.com.rpc.annotation.RpcAuthRequired.value() {
			return ((global::java.lang.Class)(this.getValue("value")));
		}
	}
}

namespace org.checkerframework.checker.i18nformatter.qual {
	/// <summary>
	/// Marker annotation with no elements that may be placed on methods only.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.i18nformatter.qual.I18nMakeFormat"})]
	[global::System.AttributeUsage((global::System.AttributeTargets.Method))]
	public sealed class I18nMakeFormatAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.i18nformatter.qual.I18nMakeFormat {
		
		// Raw-definition constructor, chained through the parameterless one.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public I18nMakeFormatAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public I18nMakeFormatAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.i18nformatter.qual.I18nMakeFormat>.Value) {
		}
	}
}

namespace org.checkerframework.common.value.qual {
	/// <summary>
	/// Marker annotation for constructors and methods. It uses the same redundant cast of the
	/// target flags as Deterministic.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.common.value.qual.StaticallyExecutable"})]
	[global::System.AttributeUsage((global::System.AttributeTargets)((global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method)))]
	public sealed class StaticallyExecutableAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.common.value.qual.StaticallyExecutable {
		
		// Applies the definition after the base is bound.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public StaticallyExecutableAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public StaticallyExecutableAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.common.value.qual.StaticallyExecutable>.Value) {
		}
	}
	
	/// <summary>
	/// Marker annotation with no elements and no AttributeTargets flags. It is declared in the same
	/// namespace block as StaticallyExecutable.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.common.value.qual.PolyValue"})]
	[global::System.AttributeUsage(0)]
	public sealed class PolyValueAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.common.value.qual.PolyValue {
		
		// Chains to the parameterless constructor, then hands the definition to the base.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public PolyValueAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public PolyValueAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.common.value.qual.PolyValue>.Value) {
		}
	}
}

namespace org.checkerframework.checker.calledmethods.qual {
	/// <summary>
	/// Marker annotation with no elements and an empty AttributeUsage. Only its class literal tells
	/// it apart from the other markers.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.calledmethods.qual.CalledMethodsBottom"})]
	[global::System.AttributeUsage(0)]
	public sealed class CalledMethodsBottomAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.calledmethods.qual.CalledMethodsBottom {
		
		// Raw-definition constructor, hidden from editor completion.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public CalledMethodsBottomAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public CalledMethodsBottomAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.calledmethods.qual.CalledMethodsBottom>.Value) {
		}
	}
}

namespace org.checkerframework.checker.units.qual {
	/// <summary>
	/// Marker annotation with no elements and no AttributeTargets flags. Its name is kept as given,
	/// and it uses the same two constructors as the other markers.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.units.qual.kg"})]
	[global::System.AttributeUsage(0)]
	public sealed class kgAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.units.qual.kg {
		
		// Hands the definition array to the base unchanged.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public kgAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public kgAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.units.qual.kg>.Value) {
		}
	}
	
	/// <summary>
	/// Marker annotation with no elements and an empty AttributeUsage. It follows the same
	/// construction path as the other markers.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.units.qual.Acceleration"})]
	[global::System.AttributeUsage(0)]
	public sealed class AccelerationAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.units.qual.Acceleration {
		
		// Chains to the parameterless constructor before applying the definition.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public AccelerationAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public AccelerationAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.units.qual.Acceleration>.Value) {
		}
	}
}

namespace org.checkerframework.checker.index.qual {
	/// <summary>
	/// Annotation for methods with one string-array element, value. Its parameterless constructor
	/// is private, so a value or a definition must always be supplied.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.index.qual.LengthOf"})]
	[global::System.AttributeUsage((global::System.AttributeTargets.Method))]
	public sealed class LengthOfAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.index.qual.LengthOf {
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public LengthOfAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		// Private chaining target that binds the class literal.
		private LengthOfAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.index.qual.LengthOf>.Value) {
		}
		
		// Typed constructor, hidden from Java. It stores the array under "value".
		[global::IKVM.Attributes.HideFromJava()]
		public LengthOfAttribute(string[] value) : 
				this() {
			this.setValue("value", ((object)(value)));
		}
		
		// Reads the "value" key and casts it to string[]; a null result passes the cast unchanged.
		string[] global::org.checkerframework.checker.index.qual.LengthOf.value() {
			return ((string[])(this.getValue("value")));
		}
	}
}

namespace org.checkerframework.checker.i18nformatter.qual {
	/// <summary>
	/// Marker annotation with no elements and no AttributeTargets flags. It ends the set of markers
	/// with the same two-constructor pattern.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"org.checkerframework.checker.i18nformatter.qual.I18nUnknownFormat"})]
	[global::System.AttributeUsage(0)]
	public sealed class I18nUnknownFormatAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.i18nformatter.qual.I18nUnknownFormat {
		
		// Raw-definition constructor; it chains to the parameterless one so the class literal is
		// set before setDefinition runs.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public I18nUnknownFormatAttribute(object[] a) : 
				this() {
			this.setDefinition(a);
		}
		
		public I18nUnknownFormatAttribute() : 
				base((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.i18nformatter.qual.I18nUnknownFormat>.Value) {
		}
	}
}
