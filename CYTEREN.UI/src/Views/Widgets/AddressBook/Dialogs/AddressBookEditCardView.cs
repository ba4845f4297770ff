/*
 * Edits an address-book entry in a window. On activation it binds the entry name, anchors, tags
 * and the save and cancel commands to the view model. It then builds one section per entry block
 * in code, and each attribute in a section becomes a label above a watermark text box bound to
 * that attribute's Value. A public/private radio pair decides whether the tag list is visible and
 * which tag is selected. Tags are told apart only by whether their names contain "private" or
 * "users". When the view model sets a non-null DialogResult the window closes, and the IDialogView
 * members pass straight through to the Window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using ReactiveUI;
using ReactiveUI.Validation.States;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Localization;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Converter.Uci;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Resources;
using CYTEREN.UI.ViewModels.Widgets.AddressBook.Dialogs;
using CYTEREN.UI.Views.Dialogs.Base;
using Binding = System.Windows.Data.Binding;
using Border = System.Windows.Controls.Border;
using Brush = System.Windows.Media.Brush;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using ComboBox = System.Windows.Controls.ComboBox;
using Color = System.Windows.Media.Color;
using DialogResult = CYTEREN.UI.Models.Dialogs.DialogResult;
using Label = System.Windows.Controls.Label;
using RadioButton = System.Windows.Controls.RadioButton;
using TextBlock = System.Windows.Controls.TextBlock;
using TextBox = System.Windows.Controls.TextBox;

namespace CYTEREN.UI.Views.Widgets.AddressBook.Dialogs;

public partial class AddressBookEditCardView : ReactiveWindow<AddressBookEditCardViewModel>, IDialogView
{
    public AddressBookEditCardView()
    {
        InitializeComponent();

        // Everything registered here is disposed on deactivation, so each activation sets up fresh
        // bindings and subscriptions.
        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.AddressBookEntryDetails.Name, view => view.TextBlockName.Text)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.Anchors, view => view.ListBoxAnchors.ItemsSource)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.AddressBookTags, view => view.ListBoxPublicTags.ItemsSource)
                .DisposeWith(disposable);
            // This is a two-way binding, so picking a list item changes the view model's tag, and
            // code that sets SelectedItem later also updates the view model.
            this.Bind(ViewModel, viewModel => viewModel.SelectedAddressBookTag, view => view.ListBoxPublicTags.SelectedItem)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.SubmitAsyncCommand, view => view.ButtonSave)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CancelAsyncCommand, view => view.ButtonCancel)
                .DisposeWith(disposable);

            RadioButtonPublic.Events().Click
                .Subscribe(HandleRadioButtonPublicClick)
                .DisposeWith(disposable);
            // Choosing private selects the private tag, which the hidden list cannot show.
            RadioButtonPrivate.Events().Click
                .Subscribe(e =>
                {
                    HandleRadioButtonPrivateClick(e);
                    // If no tag name contains "private", the previous selection is kept even
                    // though the list is now hidden.
                    if (ViewModel != null && HandleRadioButtonPrivateLoaded(e) is { } privateTag)
                    {
                        ViewModel.SelectedAddressBookTag = privateTag;
                    }
                })
                .DisposeWith(disposable);

            // An entry with a private tag opens with the private choice.
            RadioButtonPrivate.IsChecked = ViewModel?.SelectedAddressBookTag?.Name?.Contains("private") == true;
            // Public is checked whenever private is not, including when the view model or its
            // selected tag is null, so exactly one radio starts checked.
            RadioButtonPublic.IsChecked = RadioButtonPrivate.IsChecked != true;
            ListBoxPublicTags.Visibility = RadioButtonPublic.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;

            // The editable blocks are built once, for the details the dialog was opened with.
            ItemsControlContent.Items.Clear();
            // With no view model or no details, the content stays empty.
            CreateDetails(ViewModel?.AddressBookEntryDetails);

            // WhereNotNull skips the initial null result, so the window closes only once the view
            // model assigns a result.
            this.WhenAnyValue(x => x.ViewModel!.DialogResult)
                .WhereNotNull()
                .Subscribe(CloseDialog)
                .DisposeWith(disposable);
        });
    }

    private void CreateDetails(AddressBookEntryDetails? addressBookEntryDetails)
    {
        if (addressBookEntryDetails == null)
        {
            return;
        }

        // Blocks for which CreateBlock returns null are dropped, so a block with no attributes
        // gets no heading or frame.
        foreach (var stackPanel in addressBookEntryDetails.Blocks
                     .Select(CreateBlock)
                     .Where(stackPanel => stackPanel != null))
        {
            ItemsControlContent.Items.Add(stackPanel);
        }
    }

    /// <summary>
    /// Both resource lookups turn dots into underscores, so a key such as "a.b" is looked up as
    /// "a_b". The returned panel holds the heading and a rounded frame around the attribute rows.
    /// </summary>
    private StackPanel? CreateBlock(AddressBookEntryBlock addressBookEntryBlock)
    {
        var contentStackPanel = new StackPanel();
        var blockStackPanel = new StackPanel
        {
            Children =
            {
                new TextBlock
                {
                    Text =
                        LocalizationResource.ResourceManager.GetString(
                            addressBookEntryBlock.BlockResourceKey.Replace('.', '_'), LocalizationResource.Culture),
                    Style = FindResource("TextBlockH3") as Style,
                    Margin = new Thickness(0, 0, 0, 20)
                },
                new Border
                {
                    Background = FindResource(ResourceKeys.Base500) as Brush,
                    CornerRadius = new CornerRadius(4),
                    Padding = new Thickness(13),
                    Child = contentStackPanel,
                    Margin = new Thickness(0, 0, 0, 41)
                }
            }
        };

        // The attribute rows are built separately and then added to the panel already inside the
        // frame.
        var blockAttributeContent =
            CreateBlockContainer(addressBookEntryBlock.BlockAttributes, out var hasFilledAttributes);

        blockAttributeContent.ForEach(blockAttribute => { contentStackPanel.Children.Add(blockAttribute); });

        // Returns null when the block produced no attribute rows.
        return !hasFilledAttributes ? null : blockStackPanel;
    }

    /// <summary>
    ///     Create an attribute container that is a vertical stack of a label and a textbox.
    /// </summary>
    private List<UIElement> CreateBlockContainer(IEnumerable<AddressBookAttribute> blockAttributes,
        out bool hasFilledAttributes)
    {
        var uiElements = new List<UIElement>();
        hasFilledAttributes = false;
        foreach (var addressBookAttribute in blockAttributes)
        {
            // This is set for every element, so it only reports whether the sequence yielded any
            // attribute, whatever the attribute values are.
            hasFilledAttributes = true;
            var attributeHeader = CreateAttributeHeader(addressBookAttribute.I18nDisplayName);
            var attributeContent = CreateAttributeContent(addressBookAttribute);
            // Each row is built as header first, then editor, and wrapped in its own padded
            // border.
            var attributeContainer = CreateAttributeContainer(attributeHeader, attributeContent);
            uiElements.Add(attributeContainer);
        }

        return uiElements;
    }

    private UIElement CreateAttributeContainer(UIElement attributeHeader, UIElement attributeContent)
    {
        // The padding has no bottom edge, so rows sit closer together vertically than
        // horizontally.
        var attributeContainer = new Border
        {
            Padding = new Thickness(7, 7, 7, 0),
            Child = new StackPanel
            {
                Children =
                {
                    attributeHeader,
                    attributeContent
                }
            }
        };

        return attributeContainer;
    }

    private UIElement CreateAttributeHeader(string attributeIdentifier)
    {
        // ResourceManager.GetString returns null for an unknown key, which leaves the label empty.
        var attributeHeader = new Label
        {
            Content = LocalizationResource.ResourceManager.GetString(
                attributeIdentifier.Replace('.', '_'), LocalizationResource.Culture)
        };

        return attributeHeader;
    }

    private UIElement CreateAttributeContent(AddressBookAttribute addressBookAttribute)
    {
        var textBoxTextProperty = TextBox.TextProperty;

        // The attribute's Value is written on every keystroke rather than on focus loss.
        // ValidatesOnNotifyDataErrors lets errors reported through INotifyDataErrorInfo on the
        // attribute show on the box.
        var textBoxTextBinding = new Binding
        {
            Source = addressBookAttribute,
            Path = new PropertyPath("Value"),
            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            ValidatesOnNotifyDataErrors = true
        };

        // The watermark uses the same localized text as the row's header.
        var attributeContent = new WatermarkTextBox
        {
            Watermark = LocalizationResource.ResourceManager.GetString(
                addressBookAttribute.I18nDisplayName.Replace('.', '_'), LocalizationResource.Culture)
        };

        // The binding is set in code because the box is created at runtime and has no XAML.
        BindingOperations.SetBinding(attributeContent, textBoxTextProperty, textBoxTextBinding);

        return attributeContent;
    }

    #region IDialogView
    /// <summary>
    /// Explicit implementations let dialog services drive this window through IDialogView while the
    /// Window members stay unchanged.
    /// </summary>
    Window IDialogView.Owner
    {
        get => Owner;
        set => Owner = value;
    }

    WindowState IDialogView.WindowState
    {
        get => WindowState;
        set => WindowState = value;
    }

    WindowStartupLocation IDialogView.WindowStartupLocation
    {
        get => WindowStartupLocation;
        set => WindowStartupLocation = value;
    }

    void IDialogView.Show()
    {
        Show();
    }

    bool? IDialogView.ShowDialog()
    {
        return ShowDialog();
    }

    void IDialogView.Close()
    {
        Close();
    }

    void IDialogView.Hide()
    {
        Hide();
    }

    #endregion

    /// <summary>
    ///     Closes the dialog
    /// </summary>
    private void CloseDialog(DialogResult? dialogResult)
    {
        // WPF accepts Window.DialogResult only on a window opened with ShowDialog, which is why
        // the assignment depends on IsDialog.
        if (ViewModel == null || ViewModel.IsDialog)
        {
            // Primary maps to true and every other result maps to false.
            DialogResult = dialogResult == CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
        }

        Close();
    }

    /// <summary>
    ///     Show ListBoxPublicTags and select the matching public tag
    /// </summary>
    private void HandleRadioButtonPublicClick(RoutedEventArgs e)
    {
        ListBoxPublicTags.Visibility = Visibility.Visible;

        if (ViewModel != null)
        {
            // If the current tag's name is empty or lacks "private", the same tag is reselected by
            // Id. Otherwise the first tag whose name is non-empty and contains neither "private"
            // nor "users" is picked. So switching from a private tag selects the first ordinary
            // public tag, or null if there is none. Through the two-way binding, this choice also
            // reaches the view model.
            ListBoxPublicTags.SelectedItem = string.IsNullOrEmpty(ViewModel.SelectedAddressBookTag.Name) ||
                                             !ViewModel.SelectedAddressBookTag.Name.Contains("private")
                ? ViewModel.AddressBookTags.FirstOrDefault(x =>
                    x.Id.Equals(ViewModel.SelectedAddressBookTag.Id))
                : ViewModel.AddressBookTags.FirstOrDefault(x =>
                    !string.IsNullOrEmpty(x.Name) && !x.Name.Contains("private") && !x.Name.Contains("users"));
        }
    }

    /// <summary>
    ///     Hide ListBoxPublicTags
    /// </summary>
    private void HandleRadioButtonPrivateClick(RoutedEventArgs e)
    {
        // The selected tag is left unchanged here; the click handler in the constructor assigns
        // the private tag after this runs.
        ListBoxPublicTags.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    ///     Returns the element that should be selected by default
    /// </summary>
    private AddressBookTag? HandleRadioButtonPrivateLoaded(RoutedEventArgs e)
    {
        // Returns null when there is no view model or when no tag name contains "private".
        return ViewModel?.AddressBookTags.FirstOrDefault(x =>
            !string.IsNullOrEmpty(x.Name) && x.Name.Contains("private"));
    }
}
