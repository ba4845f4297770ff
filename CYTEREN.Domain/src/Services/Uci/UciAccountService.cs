/*
 * Runs the account requests (the password-change flag and user-data search) inside Task.Run so
 * callers can await them, and turns the raw search results into UciUserData models. Each method
 * catches any exception, logs it and returns a fallback (false or null). A null Requests is
 * handled the same way, so for callers a failure, a missing connection and an empty answer look
 * alike.
 */
using java.util;
using System.Collections.Generic;
using System.Threading.Tasks;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Utils;

namespace CYTEREN.Domain.Services.Uci;

public class UciAccountService :
    UciService<IUciPseudoEvents, de.cyteren.integration.uci.java.v30.messages.requests.UciAccountRequests>, IUciAccountService
{
    public UciAccountService(
        IUciConnectionService? uciConnectionService = null,
        IEventService? eventService = null,
        string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
    }

    public async Task<bool> GetPasswordChangeRequiredAsync()
    {
        return await Task.Run(() =>
        {
            try
            {
                // Yields false when Requests is null; a thrown request is logged and also ends in
                // false below.
                return Requests?.getPasswordChangeRequired() ?? false;
            }
            catch (System.Exception e)
            {
                Logger.Error(e);
            }

            return false;
        });
    }

    public async Task<UciUserData?> SearchAccountAsync(UciUserDataSearchType searchType, string searchValue)
    {
        return await Task.Run(() =>
        {
            try
            {
                // Converts the single domain search type into the list form that searchUserData
                // takes.
                var list = UciUtils.ConvertUciUserDataSearchTypesToUserDataSearchTypes(searchType);
                var userList = Requests?.searchUserData(searchValue, list);

                if (userList == null)
                {
                    return null;
                }

                // Only the first match is used: three matches yield the first, zero yield null.
                // The cast assumes each element of the returned java.util list is a UserData.
                return userList.size() > 0 ? new UciUserData((de.cyteren.integration.uci.java.v30.types.UserData)userList.get(0)!) : null;
            }
            catch (System.Exception e)
            {
                Logger.Error(e);
            }

            return null;
        });
    }

    /// <summary>
    /// With no search types passed, params gives an empty array, and that empty array is what gets
    /// converted and sent.
    /// </summary>
    public async Task<List<UciUserData>?> SearchAccountsAsync(
        string searchTerm,
        params UciUserDataSearchType[] uciUserDataSearchTypes)
    {
        return await Task.Run(() =>
        {
            try
            {
                var list = UciUtils.ConvertUciUserDataSearchTypesToUserDataSearchTypes(uciUserDataSearchTypes);
                var userList = Requests?.searchUserData(searchTerm, list);
                var uciUserDataList = new List<UciUserData>();

                // Null here means Requests was null or returned no list at all; a search that ran
                // with zero matches yields an empty list instead.
                if (userList == null)
                {
                    return null;
                }

                for (var i = 0; i < userList.size(); i++)
                {
                    var userData = (de.cyteren.integration.uci.java.v30.types.UserData?)userList.get(i);
                    // Null elements are skipped, so the result can be shorter than size().
                    if (userData != null)
                    {
                        uciUserDataList.Add(new UciUserData(userData));
                    }
                }

                return uciUserDataList;
            }
            catch (System.Exception e)
            {
                Logger.Error(e);
            }

            return null;
        });
    }
}
