/*
 * Turns an enum value into its display string through the TypeDescriptor converter for its type.
 * Any conversion failure is logged and returns an empty string instead of throwing.
 */
using System;
using System.ComponentModel;
using NLog;
using SolvaRia.Utils.Utils;

namespace CYTEREN.UI.Utils;

public static class EnumUtils {
	private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

	public static string TryGetEnumDescription<T>(T enumValue) where T : Enum {
		try {
			var converter = TypeDescriptor.GetConverter(enumValue);
			return converter.ConvertToString(enumValue);
		}
		catch (Exception exception) {
			Logger.Error(exception);
		}
		return string.Empty;
	}
}
