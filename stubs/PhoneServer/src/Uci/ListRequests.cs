// Plain stand-in for the phone server: the group, module, queue, function key, list and fax requests of one user's session.
using System.Collections.Generic;
using System.Linq;
using de.cyteren.integration.uci.java.v30.exceptions;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using Date = java.util.Date;
using static PhoneServer.Calls.CallRequests;

namespace PhoneServer.Uci;

/// <summary>The requests on the user's lists and settings; requests that the client never sends are refused.</summary>
internal sealed class ListRequests : UciGroupRequests, UciModuleInstanceRequests, UciQueueRequests, UciFunctionKeyRequests,
    UciCallListRequests, UciVoicemailListRequests, UciFaxRequests, UciFaxListRequests, UciMonitorListRequests
{
    private readonly UciLists _server;
    private readonly UserAccount _user;

    public ListRequests(UciLists server, UserAccount user)
    {
        _server = server;
        _user = user;
    }

    private UciLists.Lists Own => _server.Of(_user);

    // Groups

    public java.util.List getGroupSettings() => _server.Do(() => ToList(new[] { _server.Group(_user) }));

    public void setGroupSetting(GroupSetting gs) => _server.Do(() => _server.LogOn(_user, gs.getId(), gs.isLoggedOn()));

    public void setGroupSettings(java.util.List gs) => throw Unsupported();

    // Modules

    public java.util.List getModuleInstances() => _server.Do(() => ToList(new[] { _server.Module(_user) }));

    public void setModuleInstanceState(java.util.List uuid, java.lang.Boolean state) =>
        _server.Do(() => UciLists.Strings(uuid).ForEach(id => _server.SetModule(_user, id, state.booleanValue())));

    /// <summary>The current states of the modules; each change of the user's module reaches the user anyway.</summary>
    public java.util.List subscribeForModuleInstanceState(java.util.List uuid) => _server.Do(() =>
        ToList(UciLists.Strings(uuid).Select(id => id == Own.ModuleId ? _server.Module(_user) : throw new UciException($"No module {id}"))));

    public java.util.List getSubscribedModuleInstanceUuids() => throw Unsupported();

    public void unsubscribeFromModuleInstanceState(java.util.List uuid) => throw Unsupported();

    public void unsubscribeFromAllModuleInstanceState() => throw Unsupported();

    // The queue

    public java.util.List getQueueSettings() => _server.Do(() => ToList(new[] { _server.Queue() }));

    public QueueSetting getQueueSetting(int queueId) => _server.Do(() => Queue(queueId, _server.Queue));

    public java.util.List getQueueAgents(int queueId) => _server.Do(() => Queue(queueId, () => ToList(_server.Users.Select(_server.Agent))));

    public java.util.List getQueueCalls() => ToList(new object[0]);

    public void grabQueueCaller(int queueId, string callId, string phoneId) => throw new UciException($"No call {callId} in queue {queueId}");

    public QueueStatistics getQueueStatistics(int queueId) => _server.Do(() => Queue(queueId, _server.Statistics));

    private static T Queue<T>(int queueId, System.Func<T> answer) => queueId == UciLists.QueueId ? answer() : throw new UciException($"No queue {queueId}");

    // Function keys

    public java.util.List getFunctionKeys() => _server.Do(() => ToList(new[] { _server.GroupKey(_user), _server.ModuleKey(_user) }));

    /// <summary>The group key logs the user on to the group or off it, the module key switches the module.</summary>
    public void pressKey(string key, params object[] dataSeq) => _server.Do(() =>
    {
        if (key == _server.GroupKey(_user).getId())
        {
            _server.LogOn(_user, UciLists.GroupId, !Own.LoggedOn);
        }
        else if (key == Own.ModuleId)
        {
            _server.SetModule(_user, key, !Own.ModuleActive);
        }
        else
        {
            throw new UciException($"No key {key}");
        }
    });

    /// <summary>Neither key redirects calls.</summary>
    public java.util.List getRedirectSettingsForKey(string key) => ToList(new object[0]);

    /// <summary>Neither key shows calls.</summary>
    public java.util.List getCallInfoForKey(string key) => ToList(new object[0]);

    public FunctionKeySearchResult getAllFunctionKeys() => throw Unsupported();

    public FunctionKeySearchResult searchFunctionKeys(string query, string searchId) => throw Unsupported();

    public FunctionKeySearchResult searchFunctionKeysByJabberId(string jabberId, string searchId) => throw Unsupported();

    public FunctionKeySearchResult searchFunctionKeysByEmail(string email, string searchId) => throw Unsupported();

    public FunctionKeySearchResult searchFunctionKeysByAccountId(java.lang.Integer aid, string searchId) => throw Unsupported();

    public void terminateSearchRequest(string searchId) => throw Unsupported();

    public ContactInfo getContactInfoForKey(string key) => throw Unsupported();

    public Image getImageForKey(string key) => throw Unsupported();

    // The call list

    public CallList getCallList(Date af, Date ef, CallListEntryDirection ds, CallListEntryResult fs, string query,
        CallListEntryProperties pl, OrderDirection od, int os, int c) => _server.Do(() =>
    {
        var entries = Own.Calls.Where(e => UciLists.Within(e.getStartTime(), af, ef) && UciLists.InGroup(query, e.getGroupId())
                                           && (ds == null || ds == CallListEntryDirection.BOTH || ds == e.getDirection()) && HasResult(e, fs)).ToList();
        var list = new CallList();
        list.setEntries(UciLists.Page(entries, e => e.getStartTime(), od, os, c));
        list.setTotalCount(entries.Count);
        return list;
    });

    private static bool HasResult(CallListEntry e, CallListEntryResult? result) => result?.name() switch
    {
        "ANSWERED" or "MISSED" => e.getResult() == result,
        "WITH_COMMENT" => !string.IsNullOrEmpty(e.getComment()),
        "WITHOUT_COMMENT" => string.IsNullOrEmpty(e.getComment()),
        "CALLED_BACK" => e.isCalledBack(),
        "NOT_CALLED_BACK" => !e.isCalledBack(),
        _ => true
    };

    public void deleteCallListEntries(java.util.List uuid) => _server.Do(() =>
    {
        var deleted = UciLists.Strings(uuid).Where(id => Own.Calls.RemoveAll(e => e.getId() == id) > 0).ToList();
        _server.Events<UciCallListEvents>(_user).deletedCallListEntries(ToList(deleted));
    });

    public void setCallListEntryComment(string uuid, string comment) => ChangeCall(uuid, e =>
    {
        e.setComment(comment);
        e.setCommentAuthor(_user.Name);
        e.setCommentModified(new Date());
    });

    public void clearCallListEntryComment(string uuid) => ChangeCall(uuid, e =>
    {
        e.setComment("");
        e.setCommentAuthor("");
        e.setCommentModified(new Date());
    });

    public void setCallListEntryCalledBack(string uuid, bool v) => ChangeCall(uuid, e =>
    {
        e.setCalledBack(v);
        e.setCalledBackAuthor(_user.Name);
        e.setCalledBackModified(new Date());
    });

    public void clearCallListEntryCalledBack(string uuid) => setCallListEntryCalledBack(uuid, false);

    private void ChangeCall(string uuid, System.Action<CallListEntry> change) => _server.Do(() =>
    {
        var entry = Own.Calls.FirstOrDefault(e => e.getId() == uuid) ?? throw new UciException($"No call list entry {uuid}");
        change(entry);
        _server.Events<UciCallListEvents>(_user).updatedCallListEntry(entry);
    });

    public java.util.List getRedialList() => throw Unsupported();

    public void deleteCallListEntry(string uuid) => throw Unsupported();

    public string placeCallbackCallWithPhone(string uuid, string phone, string calledNumber) => throw Unsupported();

    // The voicemail list

    public VoicemailList getVoicemailList(Date from, Date to, string mailboxId, VoicemailListEntryFolder folder,
        VoicemailListEntryProperties orderBy, OrderDirection orderDirection, int offset, int count) => _server.Do(() =>
    {
        var entries = Own.Voicemails.Where(e => UciLists.Within(e.getStartTime(), from, to) && UciLists.InGroup(mailboxId, e.getMailboxId())
                                                && (folder == null || folder == e.getFolder())).ToList();
        var list = new VoicemailList();
        list.setEntries(UciLists.Page(entries, e => e.getStartTime(), orderDirection, offset, count));
        list.setTotalCount(entries.Count);
        return list;
    });

    public void deleteVoicemailListEntry(string entryId) => deleteVoicemailListEntries(ToList(new[] { entryId }));

    public void deleteVoicemailListEntries(java.util.List entryIds) => _server.Do(() =>
    {
        var deleted = UciLists.Strings(entryIds).Where(id => Own.Voicemails.RemoveAll(e => e.getId() == id) > 0).ToList();
        _server.Events<UciVoicemailListEvents>(_user).deletedVoicemailListEntries(ToList(deleted));
    });

    public void moveVoicemailListEntry(string entryId, VoicemailListEntryFolder folder) => moveVoicemailListEntries(ToList(new[] { entryId }), folder);

    public void moveVoicemailListEntries(java.util.List entryIds, VoicemailListEntryFolder folder) => _server.Do(() =>
    {
        var moved = new List<VoicemailListEntryMovedData>();
        foreach (var entry in Own.Voicemails.Where(e => UciLists.Strings(entryIds).Contains(e.getId())))
        {
            entry.setFolder(folder);
            var data = new VoicemailListEntryMovedData();
            data.setOldVoicemailId(entry.getId());
            data.setVoicemailListEntry(entry);
            moved.Add(data);
        }

        _server.Events<UciVoicemailListEvents>(_user).movedVoicemailListEntries(ToList(moved));
    });

    /// <summary>The user's own mailbox, named by the internal number (as the call switch takes it).</summary>
    public java.util.List getMailboxes()
    {
        var mailbox = new Mailbox();
        mailbox.setId(_user.Number);
        mailbox.setName(_user.Name);
        return ToList(new[] { mailbox });
    }

    /// <summary>The stand-in carries no media, so no message has a recording.</summary>
    public java.io.File getVoicemailFile(string entryId) => throw new UciException($"No recording of voicemail {entryId}");

    public string getVoicemailFileUrl(string entryId) => throw Unsupported();

    public void callMailboxWithNumber(string mailboxId, string number) => throw Unsupported();

    public void callMailboxWithPhone(string mailboxId, string phoneId) => throw Unsupported();

    public void callVoicemailWithNumber(string voicemailId, string number) => throw Unsupported();

    public void callVoicemailWithPhone(string voicemailId, string phoneId) => throw Unsupported();

    // Faxes

    /// <summary>
    /// A fax to a user's internal number is sent at once: it ends in the sender's sent folder and the
    /// receiver's new faxes; any other number has no fax.
    /// </summary>
    public string sendFax(string number, string sender, java.io.File coverFile, java.io.File faxFile) => _server.Do(() =>
    {
        var fax = new Fax();
        fax.setId(_server.NextId("fax"));
        fax.setCalledNumber(number);
        fax.setTimestamp(new Date());
        var receiver = _server.Users.FirstOrDefault(u => u.Number == number);
        fax.setState(receiver == null ? FaxState.NOFAX : FaxState.SENT);
        Own.SentFaxes[fax.getId()] = fax;
        _server.Events<UciFaxEvents>(_user).receiveFaxState(fax);
        if (receiver != null)
        {
            AddFax(_user, receiver, FaxListEntryFolder.SENT, faxFile);
            AddFax(receiver, _user, FaxListEntryFolder.NEW, faxFile);
        }

        return fax.getId();
    });

    private void AddFax(UserAccount owner, UserAccount other, FaxListEntryFolder folder, java.io.File file)
    {
        var incoming = folder == FaxListEntryFolder.NEW;
        var entry = new FaxListEntry();
        entry.setId(_server.NextId("faxentry"));
        entry.setFolder(folder);
        entry.setCallerNumber(incoming ? other.Number : owner.Number);
        entry.setCalledNumber(incoming ? owner.Number : other.Number);
        entry.setCallDescription(other.Name);
        entry.setReceptionTime(new Date());
        var lists = _server.Of(owner);
        lists.Faxes.Add(entry);
        lists.FaxFiles[entry.getId()] = file;
        _server.Events<UciFaxListEvents>(owner).newFaxListEntry(entry);
    }

    public Fax getFaxState(string id) => _server.Do(() => Own.SentFaxes.TryGetValue(id, out var fax) ? fax : throw new UciException($"No fax {id}"));

    public java.util.List getFaxIds() => throw Unsupported();

    public void sendFaxAsync(string number, string sender, java.io.File coverFile, java.io.File faxFile) => throw Unsupported();

    public FaxList getFaxList(Date af, Date ef, FaxListEntryFolder flf, string query, FaxListEntryProperties fl, OrderDirection od, int os, int c) => _server.Do(() =>
    {
        var entries = Own.Faxes.Where(e => UciLists.Within(e.getReceptionTime(), af, ef) && UciLists.InGroup(query, e.getGroupId())
                                           && (flf == null || flf == e.getFolder())).ToList();
        var list = new FaxList();
        list.setEntries(UciLists.Page(entries, e => e.getReceptionTime(), od, os, c));
        list.setTotalCount(entries.Count);
        return list;
    });

    /// <summary>The document as it was sent.</summary>
    public java.io.File getFaxFile(string uuid) => _server.Do(() => Own.FaxFiles.TryGetValue(uuid, out var file) ? file : throw new UciException($"No fax {uuid}"));

    public void deleteFaxListEntry(string uuid) => _server.Do(() =>
    {
        Fax(uuid);
        Own.Faxes.RemoveAll(e => e.getId() == uuid);
        Own.FaxFiles.Remove(uuid);
        _server.Events<UciFaxListEvents>(_user).deletedFaxListEntries(ToList(new[] { uuid }));
    });

    public void moveFaxListEntry(string uuid, FaxListEntryFolder fl) => _server.Do(() =>
    {
        var entry = Fax(uuid);
        entry.setFolder(fl);
        var data = new FaxListEntryMovedData();
        data.setFaxListEntry(entry);
        _server.Events<UciFaxListEvents>(_user).movedFaxListEntries(ToList(new[] { data }));
    });

    private FaxListEntry Fax(string uuid) => Own.Faxes.FirstOrDefault(e => e.getId() == uuid) ?? throw new UciException($"No fax {uuid}");

    public string getFaxFileUrl(string id) => throw Unsupported();

    public void deleteFaxListEntries(java.util.List uuid) => throw Unsupported();

    public void moveFaxListEntries(java.util.List uuid, FaxListEntryFolder fl) => throw Unsupported();

    // The recorded calls: the stand-in records no call, so the list stays empty.

    public MonitorList getMonitorList(Date from, Date to, MonitorListEntryProperties orderBy, OrderDirection orderDirection, int offset, int count)
    {
        var list = new MonitorList();
        list.setEntries(ToList(new object[0]));
        return list;
    }

    public void deleteMonitorListEntry(string entryId) => throw new UciException($"No recorded call {entryId}");

    public java.io.File getMonitorFile(string entryId) => throw new UciException($"No recorded call {entryId}");

    public void deleteMonitorListEntries(java.util.List entryIds) => throw Unsupported();

    public string getMonitorFileUrl(string entryId) => throw Unsupported();
}
