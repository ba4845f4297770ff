/*
 * Backs a dialog for creating or editing a workspace's title and frame layout. The constructor
 * binds three lists of attachables (the service's defaults, widget web views and UCI queue
 * settings), then loads the workspace: a fresh one if no id is given, otherwise the stored one,
 * with its frames converted to setup frames. Edits stay in WorkspaceTitle and WorkspaceSetupFrames
 * until submit calls Save to write them back. Cancel compares them with the workspace and offers
 * to save, and Reset reloads them from the workspace.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Aggregation;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Extensions;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Factories.Interfaces;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Models.Workspace.Info;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.UI.ViewModels.Dialogs.Messages;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls;
using CYTEREN.UI.ViewModels.Workspace;

namespace CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup
{
#pragma warning disable S3881
	public class WorkspaceSetupViewModel : DialogViewModel
	{
		private readonly IWorkspaceService _workspaceService;
		private readonly IDialogService _dialogService;

		/// <summary>
		/// Keeps the cleanup in Dispose from running twice.
		/// </summary>
		private bool _disposed;

		private readonly IDisposable _defaultAttachablesSubscribe;
		private readonly IDisposable? _webViewAttachablesSubscribe;
		private readonly IDisposable? _isQueueAssignedSubscribe;

		/// <summary>
		/// Workspace being edited. It is only written in Save, so until then it is the baseline
		/// that IsWorkspaceChanged compares against and ResetAsync restores from.
		/// </summary>
		private WorkspaceViewModel _workspace;
		/// <summary>
		/// Frame list that Save replaced, kept so Dispose can dispose those frames.
		/// </summary>
		private List<WorkspaceFrameViewModel> _oldWorkspaceFrames;

		/// <summary>
		/// Fixed at construction and decides whether Save also adds the workspace to the service.
		/// </summary>
		private readonly bool _isNewWorkspace;

		private readonly ReadOnlyObservableCollection<WorkspaceSetupAttachableViewModel> _defaultAttachables;
		private readonly ReadOnlyObservableCollection<WorkspaceSetupAttachableViewModel>? _webViewAttachables;
		private ReadOnlyObservableCollection<WorkspaceSetupAttachableViewModel>? _queueAttachables;

		[Reactive] public string WorkspaceTitle { get; set; }

		[Reactive] public List<IExtendedGridFrame> WorkspaceSetupFrames { get; set; }

		// Placeholder
		public Uri Placeholder { get; } = ImageManager.GetImageUri("workspace", "empty_workspace_placeholder.svg");

		public ReadOnlyObservableCollection<WorkspaceSetupAttachableViewModel> DefaultAttachables => _defaultAttachables;
		/// <summary>
		/// The null-forgiving operator hides that the backing field stays null when no service was
		/// resolved.
		/// </summary>
		public ReadOnlyObservableCollection<WorkspaceSetupAttachableViewModel> WebViewAttachables => _webViewAttachables!;
		public ReadOnlyObservableCollection<WorkspaceSetupAttachableViewModel> QueueAttachables => _queueAttachables!;

		[ObservableAsProperty] public bool IsQueueAssigned { get; }

		public string? WorkspaceId { get; private set; }

		// Workspace Reset Button
		public ReactiveCommand<Unit, Unit> ResetCommand { get; }

		// Confirm close dialog
		public Interaction<Func<IDialogOwner?, Task<DialogResult>>, DialogResult> ConfirmClosing { get; } = new();

		// Confirm reset dialog
		public Interaction<Func<IDialogOwner?, Task<DialogResult>>, DialogResult> ConfirmReset { get; } = new();

		public WorkspaceSetupViewModel(string? workspaceId, IWorkspaceService? workspaceService = null, IWebViewService? webViewService = null, IDialogService? dialogService = null, IUciQueueService? uciQueueService = null)
		{
			WorkspaceId = workspaceId;

			// Null or empty means a workspace is being created; any other value is looked up.
			_isNewWorkspace = string.IsNullOrEmpty(workspaceId);

			_workspaceService = workspaceService ?? Locator.Current.GetService<IWorkspaceService>()!;
			_dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;
			webViewService ??= Locator.Current.GetService<IWebViewService>();
			uciQueueService ??= Locator.Current.GetService<IUciQueueService>();

			// These subscriptions are set up before CollectWorkspaceInfos, because
			// GetGridAttachable reads the bound collections to match frames. 25 is the reset
			// threshold passed to Bind.
			_defaultAttachablesSubscribe = _workspaceService?.ConnectAttachable()
				.Bind(out _defaultAttachables, 25)
				.Subscribe();

			// Only web views shown as widgets can be attached to a frame.
			_webViewAttachablesSubscribe = webViewService?.Connect()
				.Filter(webView => webView.DisplayType == WebViewDisplayType.Widget)
				.Transform(webView => new WorkspaceSetupAttachableViewModel(webView))
				.Bind(out _webViewAttachables, 25)
				.Subscribe();

			// Each queue setting becomes an attachable; the item count drives IsQueueAssigned, for
			// example 0 settings gives false and 2 gives true.
			_isQueueAssignedSubscribe = uciQueueService?.GetUciQueueSettings()
				.AsObservableChangeSet()
				.Transform(queueSetting => new WorkspaceSetupAttachableViewModel(queueSetting.Id, queueSetting.AccountId, queueSetting.Name))
				.Bind(out _queueAttachables, 25)
				.Count()
				.Select(assignedQueues => assignedQueues > 0)
				.ToPropertyEx(this, x => x.IsQueueAssigned);

			// Clears active flags on the attachables before the workspace's frames are loaded.
			_workspaceService?.ResetAttachableActiveState();

			CollectWorkspaceInfos(workspaceId);

			ResetCommand = ReactiveCommand.CreateFromTask(ResetAsync);
		}

		protected override bool SubmitEx()
		{
			// Writes the edits into the workspace before the base submit logic runs.
			Save();

			return base.SubmitEx();
		}

		protected override async Task<bool> CancelAsyncEx()
		{
			// Without changes the dialog cancels through the base logic with no prompt.
			if (IsWorkspaceChanged())
			{
				var result = await ConfirmClosing.Handle(async dialogOwner =>
				{
					var message = LocalizationResource.SaveChangesMessage;
					var primary = LocalizationResource.CommonSave;

					// No cancel text is passed, and the primary button reads Save.
					var vm = new MessageViewModel(message, string.Empty, cancelText: null, submitText: primary);

					return await _dialogService.OpenDialogAsync(vm, dialogOwner);
				});

				// Primary saves by executing SubmitCommand and returns false; Secondary returns
				// true straight away and drops the edits; any other result falls back to the base
				// cancel.
				switch (result)
				{
					case Models.Dialogs.DialogResult.Primary:
						await SubmitCommand.Execute();
						return false;
					case Models.Dialogs.DialogResult.Secondary:
						return true;
					default:
						return await base.CancelAsyncEx();
				}
			}

			return await base.CancelAsyncEx();
		}

		private void CollectWorkspaceInfos(string? workspaceId)
		{
			// A new workspace is only created here; it reaches the service's list in Save.
			if (string.IsNullOrEmpty(workspaceId))
			{
				_workspace = _workspaceService.CreateWorkspace();

				WorkspaceId = _workspace.Id;
				WorkspaceTitle = _workspace.Title;
				WorkspaceSetupFrames = [];
			}
			else
			{
				// Assumes the id exists; the result is used without a null check.
				_workspace = _workspaceService.SearchWorkspaceViewModel(workspaceId)!;

				WorkspaceTitle = _workspace.Title;
				WorkspaceSetupFrames = ConvertWorkspaceFrames(_workspace.WorkspaceFrames);
			}
		}

		private async Task ResetAsync()
		{
			var result = await ConfirmReset.Handle(async dialogOwner =>
			{
				var message = LocalizationResource.WorkspaceSetupResetDialogText;
				var primary = LocalizationResource.CommonReset;

				var vm = new MessageViewModel(message, string.Empty, submitText: primary);

				return await _dialogService.OpenDialogAsync(vm, dialogOwner);
			});

			// The Reset caption is on the primary (submit) button.
			if (result is Models.Dialogs.DialogResult.Primary)
			{
				// Restores the values from the workspace as it was last saved, dropping unsaved
				// edits.
				WorkspaceTitle = _workspace.Title;
				WorkspaceSetupFrames = ConvertWorkspaceFrames(_workspace.WorkspaceFrames);
			}
		}

		private void Save()
		{
			_workspace.Title = WorkspaceTitle;

			// Keeps the replaced frames so Dispose can dispose them later.
			_oldWorkspaceFrames = _workspace.WorkspaceFrames;
			_workspace.WorkspaceFrames = ConvertWorkspaceSetupFrames(WorkspaceSetupFrames!);

			if (_isNewWorkspace)
			{
				_workspaceService.AddWorkspace(_workspace);
			}
		}

		/// <summary>
		/// Checks if one or more values has been changed
		/// </summary>
		private bool IsWorkspaceChanged()
		{
			if (!WorkspaceTitle.Equals(_workspace.Title))
			{
				return true;
			}

			// A frame added or removed shows up as a count difference.
			if (WorkspaceSetupFrames!.Count != _workspace.WorkspaceFrames.Count)
			{
				return true;
			}

			var checkResult = CheckWorkspaceSetupFrameSizes();

			// -1 means a frame with a matching id moved or was resized. Otherwise the result
			// counts id matches. For example, with 3 frames on each side, one of them replaced by
			// a new id, it returns 2, which is not 3, so a change is reported.
			if (checkResult == -1 || checkResult != WorkspaceSetupFrames!.Count)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Retrieves the sizes of both workspace frames and checks if changes have occurred
		/// </summary>
		/// <returns>WorkspaceFrame sizes match the values of the workspace frame count</returns>
		private int CheckWorkspaceSetupFrameSizes()
		{
			// Counts every pair of frames that share an id, so duplicate ids add more than one
			// match per frame.
			var matchedCount = 0;
			foreach (var workspaceSetupFrame in WorkspaceSetupFrames!)
			{
				foreach (var workspaceFrame in _workspace.WorkspaceFrames)
				{
					// Frames are paired by id, not by position in the list.
					if (workspaceSetupFrame.Id != workspaceFrame.Id)
					{
						continue;
					}

					if (workspaceSetupFrame.Row != workspaceFrame.Row)
					{
						return -1;
					}

					if (workspaceSetupFrame.Column != workspaceFrame.Column)
					{
						return -1;
					}

					if (workspaceSetupFrame.Height != workspaceFrame.Height)
					{
						return -1;
					}

					if (workspaceSetupFrame.Width != workspaceFrame.Width)
					{
						return -1;
					}

					matchedCount++;
				}
			}

			return matchedCount;
		}

		private List<WorkspaceFrameViewModel> ConvertWorkspaceSetupFrames(List<IExtendedGridFrame> workspaceSetupFrames)
		{
			// Every element must be a WorkspaceSetupFrameViewModel, or the cast throws
			// InvalidCastException.
			return workspaceSetupFrames.Select(workspaceFrame => new WorkspaceFrameViewModel((WorkspaceSetupFrameViewModel)workspaceFrame)).ToList();
		}

		private List<IExtendedGridFrame> ConvertWorkspaceFrames(List<WorkspaceFrameViewModel> workspaceFrames)
		{
			var workspaceSetupFrames = new List<IExtendedGridFrame>();

			foreach (var workspaceFrame in workspaceFrames)
			{
				var contentInfo = workspaceFrame.WorkspaceFrameContentInfo;

				// Frames whose content has no matching attachable are left out. The lists then
				// differ in count, so IsWorkspaceChanged reports a change even before any edit.
				var gridAttachable = GetGridAttachable(workspaceFrame.ContentType, contentInfo);

				if (gridAttachable is not null)
				{
					WorkspaceSetupFrameViewModel workspaceSetupFrame = new(workspaceFrame)
					{
						GridAttachable = gridAttachable,
					};

					workspaceSetupFrames.Add(workspaceSetupFrame);
				}
			}

			return workspaceSetupFrames;
		}

		private WorkspaceSetupAttachableViewModel? GetGridAttachable(Type workspaceFrameType, WorkspaceFrameContentInfo workspaceFrameContentInfo)
		{
			// Tries the default attachables first; SingleOrDefault throws if more than one has
			// this content type.
			var gridAttachable = _defaultAttachables?.SingleOrDefault(attachable => attachable.ContentType == workspaceFrameType);

			switch (gridAttachable)
			{
				// A web view frame falls back to the widget attachable with the same type and
				// WebViewId.
				case null when workspaceFrameContentInfo is WebViewWorkspaceFrameContentInfo webViewWorkspaceFrameContentInfo:
					return _webViewAttachables?.SingleOrDefault(attachable => attachable.ContentType == workspaceFrameType &&
					                                                          ((WebViewWorkspaceFrameContentInfo)attachable.WorkspaceFrameContentInfo!)
					                                                          .WebViewId.Equals(webViewWorkspaceFrameContentInfo.WebViewId));
				// A queue frame falls back to the queue attachable with the same type and
				// QueueAccountId.
				case null when workspaceFrameContentInfo is QueueWorkspaceFrameContentInfo queueWorkspaceFrameContentInfo:
					return _queueAttachables?.SingleOrDefault(attachable => attachable.ContentType == workspaceFrameType &&
					                                                        ((QueueWorkspaceFrameContentInfo)attachable.WorkspaceFrameContentInfo!)
					                                                        .QueueAccountId.Equals(queueWorkspaceFrameContentInfo.QueueAccountId));
				default:
					// Either a default match or null, when no list has a match.
					return gridAttachable;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					// Ends the DynamicData subscriptions so the bound collections stop updating.
					_defaultAttachablesSubscribe?.Dispose();
					_webViewAttachablesSubscribe?.Dispose();
					_isQueueAssignedSubscribe?.Dispose();
					ResetCommand?.Dispose();

					// Only frames replaced by Save are disposed here; the workspace's current
					// frames are left alone.
					_oldWorkspaceFrames?.ForEach(workspaceFrame => workspaceFrame.Dispose());

					// Drops references so the workspace and frame lists can be collected.
					_workspace = null!;
					_oldWorkspaceFrames = null!;
					WorkspaceSetupFrames = null!;
				}

				_disposed = true;
			}

			base.Dispose(disposing);
		}
	}
}
