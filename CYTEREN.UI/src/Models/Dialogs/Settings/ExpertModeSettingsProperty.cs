/*
 * Wraps one reflected property of SettingsManager.Settings for editing in expert mode. It holds
 * the edited Value, the DefaultValue and the OriginValue read at construction. SetValue converts
 * Value to the property's type and writes it to the settings, while ResetValue writes
 * DefaultValue. Both log failures instead of throwing.
 */
using System;
using System.Reflection;
using CYTEREN.Localization;
using CYTEREN.UI.Various;
using NLog;
using SolvaRia.Utils.Utils;

namespace CYTEREN.UI.Models.Dialogs.Settings;

public class ExpertModeSettingsProperty
{
    private readonly PropertyInfo _propertyInfo;
    public Action<object>? Apply { get; set; }

    public ExpertModeCategory Category { get; set; }

    public object? DefaultValue { get; set; }
    public object? Value { get; set; }
    public object? OriginValue { get; }

    public string Name => _propertyInfo.Name;

    /// <summary>
    /// The resource key is "ExpertModeDescription" plus the property name; a property X is looked
    /// up as "ExpertModeDescriptionX". A missing key gives an empty string.
    /// </summary>
    public string Description => LocalizationResource.ResourceManager.GetString("ExpertModeDescription" + _propertyInfo.Name, LocalizationResource.Culture) ?? string.Empty;

    /// <summary>
    /// A null Value always reports Default. The comparison is against DefaultValue, not
    /// OriginValue.
    /// </summary>
    public ExpertModeStatus Status => Value != null && Value.Equals(DefaultValue) == false ? ExpertModeStatus.Custom : ExpertModeStatus.Default;

    public Type Type => _propertyInfo.PropertyType;

    private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();

    public ExpertModeSettingsProperty(PropertyInfo propertyInfo, object? propertyValue)
    {
        _propertyInfo = propertyInfo;
        // OriginValue is fixed here; later edits change only Value.
        Value = OriginValue = propertyValue;
    }

    public void SetValue()
    {
        try
        {
            if (_propertyInfo.PropertyType.IsEnum)
            {
                try
                {
                    // Enums are parsed from the edited text, ignoring case; a value already of the
                    // enum type is kept, and any other non-string or unknown name falls back to
                    // DefaultValue instead of failing.
                    Value = Value != null && Value.GetType() == _propertyInfo.PropertyType
                        ? Value
                        : Enum.Parse(_propertyInfo.PropertyType, Value as string ?? string.Empty, true) as Enum;
                }
                catch (Exception)
                {
                    Value = DefaultValue;
                }
            }
            else
            {
                // For example, a string "30" for an int property becomes 30. A failed conversion
                // throws, and the catch below logs it without writing anything.
                Value = Convert.ChangeType(Value, Type);
            }
            // Value now holds the converted value, so Status compares the typed value with
            // DefaultValue.
            _propertyInfo.SetValue(SettingsManager.Settings, Value);
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
    }

    public void ResetValue()
    {
        try
        {
            // Only the settings object is reset; Value keeps whatever it held.
            _propertyInfo.SetValue(SettingsManager.Settings, DefaultValue);
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
    }
}
