using System;
using System.ComponentModel;
using System.Globalization;

namespace CYTEREN.Localization;

/// <summary>
/// Type converter for enums whose values are shown to the user: an enum marked
/// [TypeConverter(typeof(LocalizedEnumConverter))] converts to the text "Enum" + type name +
/// member name of <see cref="LocalizationResource"/> in its current culture, e.g.
/// TelephonyUserState.Available to EnumTelephonyUserStateAvailable. A value without a text
/// converts to its member name.
/// </summary>
public class LocalizedEnumConverter : EnumConverter
{
    public LocalizedEnumConverter(Type type) : base(type)
    {
    }

    public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value, Type destinationType)
    {
        if (destinationType == typeof(string) && value is Enum enumValue)
        {
            var text = LocalizationResource.ResourceManager.GetString("Enum" + EnumType.Name + enumValue, LocalizationResource.Culture);
            if (text != null)
            {
                return text;
            }
        }

        return base.ConvertTo(context, culture, value, destinationType);
    }
}
