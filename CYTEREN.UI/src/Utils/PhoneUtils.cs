/*
 * Converts phone ids into display labels and back. The softphone's id is wrapped as "<softphone
 * label> (id)", and GetPhoneId recovers it from the parentheses.
 */
using System.Text.RegularExpressions;
using CYTEREN.Localization;

namespace CYTEREN.UI.Utils;

public static class PhoneUtils
{
   public static string GetFriendlyPhoneId(string phoneId, string softPhoneId)
   {
        if (string.IsNullOrEmpty(phoneId))
        {
            return string.Empty;
        }

        if (phoneId.Equals(softPhoneId))
        {
            return LocalizationResource.CommonSoftphone + " (" + phoneId + ")";
        }

        // The "SIP/default" id shows as the no-telephone label, which GetPhoneId returns unchanged
        // unless it contains parentheses.
        if (phoneId.Equals("SIP/default"))
        {
            return LocalizationResource.CommonNoTelephone;
        }

        return phoneId;
   }

   public static string GetPhoneId(string friendlyPhoneId)
   {
      if (string.IsNullOrEmpty(friendlyPhoneId))
      {
         return string.Empty;
      }

      var regEx = new Regex("\\(([^)]+)\\)");

      // Retrieve the text inside the first pair of parentheses
      var match = regEx.Match(friendlyPhoneId).Groups[1];

      // Input without parenthesised text is already a plain id.
      if (!match.Success)
      {
          return friendlyPhoneId;
      }

      return match.Value;
   }
}
