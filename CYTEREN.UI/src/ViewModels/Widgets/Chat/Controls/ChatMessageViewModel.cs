using ReactiveUI;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Chat;
using CYTEREN.UI.Various;
using CYTEREN.Utils;
using System;
using System.IO;
using System.Reactive;

namespace CYTEREN.UI.ViewModels.Widgets.Chat.Controls;

public class ChatMessageViewModel : DisposableReactiveObject
{
    private bool _disposed;
    public string Name { get; }
    public string MessageText { get; }
    public DateTime Timestamp { get; }
    public bool Outbound { get; }
    public ChatMessageTextType ChatMessageTextType { get; private set; }
    public Uri? ImageUri { get; private set; }
    public ReactiveCommand<Unit, Unit> CommandExecuteChatMessageAction { get; }
    public ReactiveCommand<Unit, Unit> CommandOpenFileLocation { get; }

    public ChatMessageViewModel(ChatMessage chatMessage)
    {
        Name = chatMessage.DisplayName;
        MessageText = chatMessage.MessageText;
        Timestamp = chatMessage.Timestamp;
        Outbound = chatMessage.Outbound;

        SetChatMessageType(chatMessage.MessageText);

        CommandExecuteChatMessageAction = ReactiveCommand.Create(ExecuteChatMessageAction);
        CommandOpenFileLocation = ReactiveCommand.Create(OpenFileLocation);
    }

    /// <summary>
    /// ImageUri is set only on the image branch and otherwise stays null.
    /// </summary>
    private void SetChatMessageType(string text)
    {
        if (!text.StartsWith("file:///"))
        {
            ChatMessageTextType = ChatMessageTextType.Default;
            return;
        }

        if (!text.IsImageFilename())
        {
            ChatMessageTextType = ChatMessageTextType.File;
            return;
        }

        ChatMessageTextType = ChatMessageTextType.Image;
        ImageUri = CommonUtils.CreateUri(text);
    }

    /// <summary>
    /// Plain text does nothing. Outbound links always open. Inbound links also need their folder to
    /// equal the received-files folder, compared ignoring case and a trailing separator, so a
    /// setting of C:\Files\ compares as C:\Files. A null setting compares as an empty string.
    /// </summary>
    private void ExecuteChatMessageAction()
    {
        if (ChatMessageTextType == ChatMessageTextType.Default)
        {
            return;
        }

        // A link that came in opens only from the folder that received files are saved to.
        if (!Outbound && !string.Equals(CommonUtils.GetFolderPathFromUri(MessageText), Path.TrimEndingDirectorySeparator(SettingsManager.Settings.ReceivedFilesFolder ?? string.Empty), StringComparison.OrdinalIgnoreCase))
        {
            return;
        }

        ProcessUtils.TryOpenProcess(MessageText);
    }

    /// <summary>
    /// Opens the link's folder without the folder check that ExecuteChatMessageAction applies.
    /// </summary>
    private void OpenFileLocation()
    {
        ProcessUtils.OpenExplorer(CommonUtils.GetFolderPathFromUri(MessageText));
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                CommandExecuteChatMessageAction?.Dispose();
                CommandOpenFileLocation?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
