using System.Windows;
using System.Windows.Controls;

namespace CYTEREN.UI.Helper.Properties;

/// <summary>
/// PasswordBox.Password is not a dependency property, so this pair of attached properties carries
/// it into and out of bindings.
/// </summary>
public static class PropertyPassword
{
    public static readonly DependencyProperty BoundPassword = DependencyProperty.RegisterAttached(
        "BoundPassword", typeof(string), typeof(PropertyPassword),
        new PropertyMetadata(null, OnBoundPasswordChanged));

    public static string GetBoundPassword(DependencyObject dependencyObject)
    {
        return (string) dependencyObject.GetValue(BoundPassword);
    }

    public static void SetBoundPassword(DependencyObject dependencyObject, string value)
    {
        dependencyObject.SetValue(BoundPassword, value);
    }

    private static void OnBoundPasswordChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
    {
        if (dependencyObject is not PasswordBox passwordBox) return;
            
            
        // only handle this event when the property is attached to a PasswordBox
        // and when the BindPassword attached property has been set to true
        if (GetBindPassword(dependencyObject) == false)
        {
            return;
        }
            
            
        // avoid recursive updating by detaching the handler
        passwordBox.PasswordChanged -= HandlePasswordChanged;

        var newPassword = (string) e.NewValue;
            
        // When the change came from the box itself the value already matches; writing it again
        // would reset the caret.
        if (GetUpdatingPassword(passwordBox) == false)
        {
            passwordBox.Password = newPassword;
        }
            
            
        // set the handler up again
        passwordBox.PasswordChanged += HandlePasswordChanged;
    }
        
        
        
        
    // BindPassword
        
        
    // indicates whether attached to a bound or unbound password property
    public static readonly DependencyProperty BindPassword = DependencyProperty.RegisterAttached(
        "BindPassword", typeof(bool), typeof(PropertyPassword), new PropertyMetadata(false, OnBindPasswordChanged));


    // get and set methods for the BindPassword attached property
    public static void SetBindPassword(DependencyObject dependencyObject, bool value)
    {
        dependencyObject.SetValue(BindPassword, value);
    }

    public static bool GetBindPassword(DependencyObject dependencyObject)
    {
        return (bool) dependencyObject.GetValue(BindPassword);
    }



    // event raised when the value of BindPassword is changed (usually at startup)
    private static void OnBindPasswordChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
    {
        if (dependencyObject is not PasswordBox passwordBox) return;
            
        var oldValue = (bool) e.OldValue;
        var newValue = (bool) e.NewValue;
            
        // Removing before adding keeps one handler attached when the value toggles.
        if (oldValue)
        {
            passwordBox.PasswordChanged -= HandlePasswordChanged;
        }

        if (newValue)
        {
            passwordBox.PasswordChanged += HandlePasswordChanged;
        }
    }



    // UpdatingPassword


    // a flag to indicate that the update is internal
    private static readonly DependencyProperty UpdatingPassword = DependencyProperty.RegisterAttached(
        "UpdatingPassword", typeof (bool), typeof (PropertyPassword), new PropertyMetadata(false));

    // get and set methods for the UpdatingPassword attached property
    private static bool GetUpdatingPassword(DependencyObject dependencyObject)
    {
        return (bool) dependencyObject.GetValue(UpdatingPassword);
    }
        
    private static void SetUpdatingPassword(DependencyObject dependencyObject, bool value)
    {
        dependencyObject.SetValue(UpdatingPassword, value);
    }

    // when the PasswordBox control fires the PasswordChanged event
    private static void HandlePasswordChanged(object sender, RoutedEventArgs e)
    {
        if (sender is not PasswordBox passwordBox) return;
            
        // set a flag to indicate that we are updating the password
        SetUpdatingPassword(passwordBox, true);
        // push the new password into the BoundPassword property
        SetBoundPassword(passwordBox, passwordBox.Password);
        // Must be reset after the push, or later changes from the source would be ignored.
        SetUpdatingPassword(passwordBox, false);
    }
}
