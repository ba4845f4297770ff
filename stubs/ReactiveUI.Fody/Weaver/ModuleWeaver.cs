// Stand-in for the ReactiveUI.Fody weaver: [Reactive] setters raise change notifications, [ObservableAsProperty] getters read the ToPropertyEx helper.
using System.Collections.Generic;
using System.Linq;
using Fody;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Mono.Cecil.Rocks;

namespace ReactiveUI.Fody
{
	public class ModuleWeaver : BaseModuleWeaver
	{
		private const string ReactiveAttributeName = "ReactiveUI.Fody.Helpers.ReactiveAttribute";
		private const string ObservableAsPropertyAttributeName = "ReactiveUI.Fody.Helpers.ObservableAsPropertyAttribute";

		public override IEnumerable<string> GetAssembliesForScanning()
		{
			yield return "ReactiveUI";
		}

		/// <summary>
		/// Only [Reactive] and [ObservableAsProperty] properties are rewritten by this stub,
		/// whereas the ReactiveUI.Fody weaver also rewrites [ReactiveDependency] properties.
		/// </summary>
		public override void Execute()
		{
			foreach (var type in ModuleDefinition.GetTypes().ToList())
			{
				foreach (var property in type.Properties.ToList())
				{
					if (HasAttribute(property, ReactiveAttributeName))
						WeaveReactive(type, property);
					if (HasAttribute(property, ObservableAsPropertyAttributeName))
						WeaveObservableAsProperty(type, property);
				}
			}
		}

		private static bool HasAttribute(PropertyDefinition property, string name) =>
			property.CustomAttributes.Any(a => a.AttributeType.FullName == name);

		/// <summary>
		/// The setter of an auto-property becomes
		/// <c>this.RaiseAndSetIfChanged(ref backingField, value, "Name")</c>. A property with a
		/// hand-written setter, or none, is left as it is.
		/// </summary>
		private void WeaveReactive(TypeDefinition type, PropertyDefinition property)
		{
			var setter = property.SetMethod;
			var backingField = type.Fields.FirstOrDefault(f => f.Name == $"<{property.Name}>k__BackingField");
			// A [Reactive] property without a compiler-generated backing field is skipped here
			// without any message, whereas the ReactiveUI.Fody weaver reports an error that the
			// property is not an auto property.
			if (setter == null || backingField == null || setter.IsStatic)
				return;
			if (!ImplementsReactiveObject(type))
			{
				WriteError($"{type.FullName}.{property.Name}: [Reactive] needs a type that implements ReactiveUI.IReactiveObject.", setter);
				return;
			}

			var self = SelfReference(type);
			var raiseDefinition = FindTypeDefinition("ReactiveUI.IReactiveObjectExtensions").Methods
				.Single(m => m.Name == "RaiseAndSetIfChanged" && m.Parameters.Count == 4);
			var raise = new GenericInstanceMethod(ModuleDefinition.ImportReference(raiseDefinition));
			raise.GenericArguments.Add(self);
			raise.GenericArguments.Add(property.PropertyType);

			var il = ResetBody(setter);
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldflda, FieldOf(backingField, self));
			il.Emit(OpCodes.Ldarg_1);
			il.Emit(OpCodes.Ldstr, property.Name);
			il.Emit(OpCodes.Call, raise);
			il.Emit(OpCodes.Pop);
			il.Emit(OpCodes.Ret);
		}

		/// <summary>
		/// Adds the field <c>$Name</c> of type ObservableAsPropertyHelper&lt;T&gt;, which ToPropertyEx
		/// fills, and makes the getter return its Value, or default(T) while it is not set.
		/// </summary>
		private void WeaveObservableAsProperty(TypeDefinition type, PropertyDefinition property)
		{
			var getter = property.GetMethod;
			if (getter == null || getter.IsStatic)
			{
				WriteError($"{type.FullName}.{property.Name}: [ObservableAsProperty] needs an instance property with a getter.");
				return;
			}

			var helperDefinition = FindTypeDefinition("ReactiveUI.ObservableAsPropertyHelper`1");
			var helperType = new GenericInstanceType(ModuleDefinition.ImportReference(helperDefinition));
			helperType.GenericArguments.Add(property.PropertyType);
			var valueGetter = ModuleDefinition.ImportReference(helperDefinition.Methods.Single(m => m.Name == "get_Value"));
			var helperValue = new MethodReference(valueGetter.Name, valueGetter.ReturnType, helperType) { HasThis = true };

			var field = new FieldDefinition("$" + property.Name, FieldAttributes.Private, helperType);
			type.Fields.Add(field);
			var fieldReference = FieldOf(field, SelfReference(type));

			var result = new VariableDefinition(property.PropertyType);
			var il = ResetBody(getter);
			getter.Body.Variables.Add(result);
			getter.Body.InitLocals = true;
			var hasHelper = il.Create(OpCodes.Callvirt, helperValue);
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldfld, fieldReference);
			il.Emit(OpCodes.Dup);
			il.Emit(OpCodes.Brtrue_S, hasHelper);
			il.Emit(OpCodes.Pop);
			il.Emit(OpCodes.Ldloca_S, result);
			il.Emit(OpCodes.Initobj, property.PropertyType);
			il.Emit(OpCodes.Ldloc, result);
			il.Emit(OpCodes.Ret);
			il.Append(hasHelper);
			il.Emit(OpCodes.Ret);
		}

		private static ILProcessor ResetBody(MethodDefinition method)
		{
			method.Body.Instructions.Clear();
			method.Body.Variables.Clear();
			method.Body.ExceptionHandlers.Clear();
			method.DebugInformation.SequencePoints.Clear();
			method.DebugInformation.Scope = null;
			return method.Body.GetILProcessor();
		}

		/// <summary>The type as seen from its own members: Foo&lt;T&gt; for a generic Foo.</summary>
		private static TypeReference SelfReference(TypeDefinition type) =>
			type.HasGenericParameters ? type.MakeGenericInstanceType(type.GenericParameters.ToArray()) : type;

		private static FieldReference FieldOf(FieldDefinition field, TypeReference self) =>
			self == field.DeclaringType ? field : new FieldReference(field.Name, field.FieldType, self);

		private static bool ImplementsReactiveObject(TypeDefinition type)
		{
			for (var current = type; current != null; current = current.BaseType?.Resolve())
			{
				if (current.Interfaces.Any(i => i.InterfaceType.FullName == "ReactiveUI.IReactiveObject"))
					return true;
			}
			return false;
		}

		public override bool ShouldCleanReference => false;
	}
}
