/*
 * Binds one redial entry to its view model while active: name, number and date are shown one way,
 * and the three context menu items run the call, chat and memo commands.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.Localization;
using CYTEREN.UI.ViewModels;

namespace CYTEREN.UI.Views;

/// <summary>
/// One row of the redial list: name, number and time; its context menu calls, opens the chat or
/// writes a call memo.
/// </summary>
public partial class RedialView : ReactiveUserControl<RedialViewModel>
{
    public RedialView()
    {
        InitializeComponent();

        // The menu headers are set from the localization resources in the constructor because they
        // are not bound to the view model; place call reuses the shared common text.
        MenuItemPlaceCall.Header = LocalizationResource.CommonPlaceCall;
        MenuItemShowRelatedChat.Header = LocalizationResource.CommonStartChat;
        MenuItemSendCallMemoAsEmail.Header = LocalizationResource.CommonSendEmail;

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.Name, view => view.TextBlockName.Text)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.Number, view => view.TextBlockNumber.Text)
                .DisposeWith(disposable);

            // The general "g" format gives the short date and the short time of the current
            // culture, so the time is shown without seconds.
            this.OneWayBind(ViewModel, viewModel => viewModel.Date, view => view.TextBlockDate.Text,
                    date => date.ToString("g"))
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.PlaceCallCommand, view => view.MenuItemPlaceCall)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.ShowRelatedChatCommand, view => view.MenuItemShowRelatedChat)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.SendCallMemoAsEmailCommand, view => view.MenuItemSendCallMemoAsEmail)
                .DisposeWith(disposable);
        });
    }
}
