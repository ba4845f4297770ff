/*
 * Shows one address book entry as a card in a WPF dialog window. The card holds a name, a presence
 * status and detail rows that are built in code from the view model's AddressBookEntryDetails. On
 * activation the window binds the edit, call, chat and email buttons to view model commands,
 * closes itself once DialogResult gets a value, and rebuilds the detail panel whenever the details
 * object changes. Phone and email values become buttons that run the same call or email command
 * with the value as parameter. Those buttons share one copy context menu, whose item copies the
 * clicked button's text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Controls;
using ReactiveUI;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.ViewModels.Widgets.AddressBook.Dialogs;
using CYTEREN.UI.Views.Dialogs.Base;
using CYTEREN.Utils;

namespace CYTEREN.UI.Views.Widgets.AddressBook.Dialogs
{
	/// <summary>
	/// Interaction logic for AddressBookCardView.xaml
	/// </summary>
	public partial class AddressBookCardView : ReactiveWindow<AddressBookCardViewModel>, IDialogView
	{
		/// <summary>
		/// Phone and email buttons share this single menu instance. It is created in the
		/// constructor so the menu item exists before activation subscribes to its Click event.
		/// </summary>
		private ContextMenu _copyToClipboardContextMenu;
		private MenuItem _copyToClipboardMenuItem;

		public AddressBookCardView()
		{
			InitializeComponent();
			// Must run before WhenActivated, because the activation block reads
			// _copyToClipboardMenuItem.
			CreateCopyToClipboardContextMenu();

			this.WhenActivated(disposable =>
			{
				ViewModel.WhenAnyValue(x => x.DialogResult)
					.WhereNotNull()
					.Subscribe(dialogResult =>
					{
						// Any non-null result closes the window, but only Primary maps to true for
						// the window's own DialogResult; every other value maps to false.
						DialogResult = dialogResult == global::CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
						Close();
					})
					.DisposeWith(disposable);

				this._copyToClipboardMenuItem.Events()
					.Click.Subscribe(CopyToClipboard)
					.DisposeWith(disposable);

				this.BindCommand(ViewModel, viewModel => viewModel.OpenEditModeCommand, view => view.ButtonOpenEditMode)
					.DisposeWith(disposable);

				// The header call button passes the entry's DefaultPhoneNumber as the command
				// parameter, whereas detail-row buttons pass their own value.
				this.BindCommand(ViewModel, viewModel => viewModel.PlaceCallCommand, view => view.ButtonCall, viewModel => viewModel.AddressBookEntryDetails!.DefaultPhoneNumber)
					.DisposeWith(disposable);

				this.BindCommand(ViewModel, viewModel => viewModel.ShowRelatedChatCommand, view => view.ButtonChat)
					.DisposeWith(disposable);

				this.BindCommand(ViewModel, viewModel => viewModel.SendEmailCommand, view => view.ButtonEmail, viewModel => viewModel.AddressBookEntryDetails!.DefaultEmailAddress)
					.DisposeWith(disposable);

				this.OneWayBind(ViewModel, viewModel => viewModel.EntityStatus, view => view.ContentControlUserStatus.ViewModel)
					.DisposeWith(disposable);
				this.OneWayBind(ViewModel, viewModel => viewModel.AddressBookEntryDetails.Name, view => view.TextBlockName.Text)
					.DisposeWith(disposable);
				this.OneWayBind(ViewModel, viewModel => viewModel.EntityStatus.ChatPresenceMessage, view => view.TextBlockChatPresenceMessage.Text)
					.DisposeWith(disposable);

				// Each time the details object is replaced, the rows are rebuilt. A null value is
				// ignored by CreateDetails, so the previous rows stay visible.
				this.WhenAnyValue(x => x.ViewModel.AddressBookEntryDetails)
					.Subscribe(CreateDetails)
					.DisposeWith(disposable);
				// Makes the view model the DataContext, so bindings declared in markup resolve
				// against it.
				this.WhenAnyValue(x => x.ViewModel)
					.BindTo(this, x => x.DataContext)
					.DisposeWith(disposable);
			});
		}

		/// <summary>
		/// The explicit IDialogView members forward to the matching Window methods.
		/// </summary>
		void IDialogView.Show()
		{
			base.Show();
		}

		bool? IDialogView.ShowDialog()
		{
			return base.ShowDialog();
		}

		void IDialogView.Close()
		{
			base.Close();
		}

		void IDialogView.Hide()
		{
			base.Hide();
		}

		private void CreateDetails(AddressBookEntryDetails? addressBookEntryDetails)
		{
			if (addressBookEntryDetails == null)
			{
				return;
			}

			// Clearing first keeps a repeated details change from stacking duplicate rows.
			StackPanelAddressBookEntryDetails.Children.Clear();

			// Blocks without any filled attribute yield null from CreateBlock and are dropped
			// here.
			foreach (var stackPanel in addressBookEntryDetails.Blocks
				         .Select(CreateBlock)
				         .Where(x => x != null))
			{
				StackPanelAddressBookEntryDetails.Children.Add(stackPanel!);
			}
		}

		/// <summary>
		/// Builds a separator followed by a left-padded panel that holds the block header and its
		/// attribute rows. Returns null when no attribute has a value, so an empty block shows
		/// nothing, not even its separator.
		/// </summary>
		private StackPanel? CreateBlock(AddressBookEntryBlock addressBookEntryBlock)
		{
			var stackPanel = new StackPanel();
			var blockBorder = new Border
			{
				Padding = new Thickness(9, 0, 0, 0)
			};
			var blockContainerContent = new StackPanel();

			stackPanel.Children.Add(CreateSeparator());
			blockBorder.Child = blockContainerContent;

			stackPanel.Children.Add(blockBorder);

			blockContainerContent.Children.Add(CreateBlockHeader(addressBookEntryBlock.BlockResourceKey, addressBookEntryBlock.BlockName));
			CreateBlockContainer(addressBookEntryBlock.BlockAttributes, out var hasFilledAttributes).ForEach(blockAttribute => blockContainerContent.Children.Add(blockAttribute));

			return hasFilledAttributes ? stackPanel : null;
		}

		private UIElement CreateSeparator()
		{
			return new Separator
			{
				Style = FindResource("SeparatorStyle") as Style
			};
		}

		private UIElement CreateBlockHeader(string blockIdentifier, string blockName)
		{
			// The resource key is the identifier with dots replaced by underscores, so "a.b" looks
			// up "a_b". If no resource matches, GetString returns null and the label stays blank.
			// The block name is kept only in Tag.
			var blockHeaderLabel = new Label
			{
				Content = LocalizationResource.ResourceManager.GetString(blockIdentifier.Replace('.', '_'), LocalizationResource.Culture),
				Tag = blockName,
				Style = FindResource("BlockHeaderLabelStyle") as Style
			};

			return blockHeaderLabel;
		}

		private List<UIElement> CreateBlockContainer(IEnumerable<AddressBookAttribute> blockAttributes, out bool hasFilledAttributes)
		{
			List<UIElement> attributeContainers = new();
			hasFilledAttributes = false;

			// Attributes whose Value is null or empty are skipped, and hasFilledAttributes becomes
			// true at the first kept one.
			foreach (var addressBookAttribute in blockAttributes.Where(addressBookAttribute => !String.IsNullOrEmpty(addressBookAttribute.Value)))
			{
				hasFilledAttributes = true;
				var attributeHeader = CreateAttributeHeader(addressBookAttribute.I18nDisplayName);
				var attributeContent = CreateAttributeContent(addressBookAttribute);
				var attributeContainer = CreateAttributeContainer(attributeHeader, attributeContent);

				attributeContainers.Add(attributeContainer);
			}

			return attributeContainers;
		}

		private UIElement CreateAttributeContainer(UIElement attributeHeader, UIElement attributeContent)
		{
			var resultGrid = new Grid();

			// The shared size group lines up the header column across rows that sit within the
			// same shared-size scope; the value column takes the remaining width.
			resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto, SharedSizeGroup = "Description" });
			resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

			Grid.SetColumn(attributeHeader, 0);
			Grid.SetColumn(attributeContent, 1);

			resultGrid.Children.Add(attributeHeader);
			resultGrid.Children.Add(attributeContent);

			return resultGrid;
		}

		private UIElement CreateAttributeHeader(string attributeIdentifier)
		{
			var attributeHeaderLabel = new Label
			{
				Content = LocalizationResource.ResourceManager.GetString(attributeIdentifier.Replace('.', '_'), LocalizationResource.Culture),
				Style = FindResource("AttributeHeaderLabelStyle") as Style
			};

			return attributeHeaderLabel;
		}

		private UIElement CreateAttributeContent(AddressBookAttribute addressBookAttribute)
		{
			UIElement result;

			// The four telephone keys produce a call button and EMAIL produces an email button;
			// any other key produces a plain label.
			switch (addressBookAttribute.DisplayKey)
			{
				case IO.Swagger.Model.Attribute.DisplayKeyEnum.TELBUSINESS:
				case IO.Swagger.Model.Attribute.DisplayKeyEnum.TELFAX:
				case IO.Swagger.Model.Attribute.DisplayKeyEnum.TELMOBILE:
				case IO.Swagger.Model.Attribute.DisplayKeyEnum.TELPRIVATE:
				{
					var attributeButton = new Button
					{
						Content = addressBookAttribute.Value,
						Command = ViewModel?.PlaceCallCommand,
						CommandParameter = addressBookAttribute.Value,
						ContextMenu = _copyToClipboardContextMenu,
						Style = FindResource("AttributeContentButtonStyle") as Style
					};
					result = attributeButton;
					break;
				}
				case IO.Swagger.Model.Attribute.DisplayKeyEnum.EMAIL:
				{
					var attributeButton = new Button
					{
						Content = addressBookAttribute.Value,
						Command = ViewModel?.SendEmailCommand,
						CommandParameter = addressBookAttribute.Value,
						ContextMenu = _copyToClipboardContextMenu,
						Style = FindResource("AttributeContentButtonStyle") as Style
					};
					result = attributeButton;
					break;
				}
				default:
				{
					var attributeContentLabel = new Label
					{
						Content = addressBookAttribute.Value,
						Style = FindResource("AttributeContentLabelStyle") as Style
					};
					result = attributeContentLabel;
					break;
				}
			}

			return result;
		}

		private void CreateCopyToClipboardContextMenu()
		{
			_copyToClipboardContextMenu = new ContextMenu();
			_copyToClipboardMenuItem = new MenuItem();
			_copyToClipboardMenuItem.Header = LocalizationResource.CommonCopy;

			_copyToClipboardContextMenu.Items.Add(_copyToClipboardMenuItem);
		}

		/// <summary>
		/// Because the context menu is shared, its PlacementTarget identifies which button it was
		/// opened on. The pattern walks from the menu item to that button and copies only when the
		/// button's content is a string.
		/// </summary>
		private void CopyToClipboard(RoutedEventArgs e)
		{
			if (e.Source is MenuItem { Parent: ContextMenu { PlacementTarget: Button { Content: string content } } })
			{
				ClipboardUtils.PutClipboardText(content);
			}
		}
	}
}
