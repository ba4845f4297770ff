// Stand-in for Microsoft.Xaml.Behaviors' Behavior and Behavior<T>: a piece of logic that is attached to one element and told when it is attached and detached.
using System;
using System.Windows;

namespace Microsoft.Xaml.Behaviors;

public abstract class Behavior : DependencyObject
{
    private readonly Type _associatedType;

    internal Behavior(Type associatedType)
    {
        _associatedType = associatedType;
    }

    protected DependencyObject AssociatedObject { get; private set; }

    /// <summary>
    /// Attaches the behaviour to an element of its type; a behaviour serves one element at a time.
    /// </summary>
    public void Attach(DependencyObject dependencyObject)
    {
        if (dependencyObject == AssociatedObject)
        {
            return;
        }

        if (AssociatedObject != null)
        {
            throw new InvalidOperationException("The behaviour is already attached to another element.");
        }

        if (dependencyObject != null && !_associatedType.IsInstanceOfType(dependencyObject))
        {
            throw new InvalidOperationException($"{GetType().Name} can only be attached to a {_associatedType.Name}.");
        }

        AssociatedObject = dependencyObject;
        OnAttached();
    }

    public void Detach()
    {
        if (AssociatedObject == null)
        {
            return;
        }

        OnDetaching();
        AssociatedObject = null;
    }

    protected virtual void OnAttached()
    {
    }

    protected virtual void OnDetaching()
    {
    }
}

public abstract class Behavior<T> : Behavior
    where T : DependencyObject
{
    protected Behavior()
        : base(typeof(T))
    {
    }

    protected new T AssociatedObject => (T)base.AssociatedObject;
}
