/*
 * Keeps one observable list of chat status presets. The constructor puts the defaults first, one
 * for each state in DefaultPresenceStates, and then the user's presets read from the XML file.
 * Adding and removing presets change only the in-memory list. Nothing reaches the file until
 * SaveChatStatusPresets writes the non-default presets, and the next construction reads them back
 * behind the defaults.
 */
using System.Xml.Serialization;
using DynamicData;
using NLog;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Various.Interfaces;

namespace CYTEREN.Domain.Services.Various;

/// <summary>
/// Holds the default presets of the presence states a preset can be made for, followed by the
/// presets the user added, which are read from and written to chatstatuspresets.xml in the
/// application's folder of the local application data.
/// </summary>
public class ChatStatusPresetsService : IChatStatusPresetsService
{
    private const string XmlRoot = "ChatStatusPresets";

    private static readonly string FilePath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CYTEREN", "chatstatuspresets.xml");

    /// <summary>
    /// Saving and loading share this serializer, so both expect the same root element. Renaming
    /// XmlRoot makes files written earlier fail to deserialize, and loading turns that into an
    /// empty list.
    /// </summary>
    private static readonly XmlSerializer Serializer = new(typeof(List<ChatStatusPreset>), new XmlRootAttribute(XmlRoot));

    private static readonly XmppPresenceState[] DefaultPresenceStates =
    {
        XmppPresenceState.Available,
        XmppPresenceState.Chat,
        XmppPresenceState.DoNotDisturb
    };

    private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
    private readonly ISourceList<ChatStatusPreset> _chatStatusPresets = new SourceList<ChatStatusPreset>();

    public ChatStatusPresetsService()
    {
        // The defaults are added before the loaded presets, so they always lead the list.
        _chatStatusPresets.AddRange(DefaultPresenceStates.Select(state => new ChatStatusPreset(state)));
        _chatStatusPresets.AddRange(LoadChatStatusPresets());
    }

    public IObservable<IChangeSet<ChatStatusPreset>> Connect() => _chatStatusPresets.Connect();

    /// <summary>
    /// A preset of the same state and message is not added twice.
    /// </summary>
    public void AddChatStatusPreset(XmppPresenceState xmppPresenceState, string message)
    {
        // Edit runs the check and the add as one batch, so subscribers see a single change set.
        // Only user presets count as duplicates; a default with the same state does not block an
        // add.
        _chatStatusPresets.Edit(presets =>
        {
            if (!presets.Any(preset => !preset.IsDefault && preset.XmppPresenceState == xmppPresenceState && preset.Message == message))
            {
                presets.Add(new ChatStatusPreset { XmppPresenceState = xmppPresenceState, Message = message });
            }
        });
    }

    public void RemoveChatStatusPreset(ChatStatusPreset chatStatusPreset)
    {
        // This pattern fails for null as well as for defaults, so neither is ever removed.
        if (chatStatusPreset is { IsDefault: false })
        {
            _chatStatusPresets.Remove(chatStatusPreset);
        }
    }

    public void SaveChatStatusPresets()
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
            using var stream = File.Create(FilePath);
            // File.Create overwrites the previous file. The defaults are left out because the
            // constructor rebuilds them. Any failure is logged and leaves the in-memory list as it
            // was.
            Serializer.Serialize(stream, _chatStatusPresets.Items.Where(preset => !preset.IsDefault).ToList());
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
    }

    private List<ChatStatusPreset> LoadChatStatusPresets()
    {
        try
        {
            if (!File.Exists(FilePath))
            {
                return new List<ChatStatusPreset>();
            }

            using var stream = File.OpenRead(FilePath);
            // A file that cannot be read or parsed gives an empty list after logging, so the
            // service still starts with its defaults.
            return Serializer.Deserialize(stream) as List<ChatStatusPreset> ?? new List<ChatStatusPreset>();
        }
        catch (Exception e)
        {
            _logger.Error(e);
            return new List<ChatStatusPreset>();
        }
    }
}
