/*
 * Builds the application's Splat dependency container for a ReactiveUI interface. The constructor
 * runs six steps in a fixed order: it configures NLog logging, installs a custom view locator,
 * registers domain and UI services and one factory, registers the view models that can be
 * resolved, and maps each view model type to its view. Three lifetimes appear. RegisterConstant
 * builds the instance immediately and gives the same one to every caller. Register with a lambda
 * builds a new instance on each resolve. RegisterLazySingleton builds one instance on its first
 * resolve. Several constructors receive values read from SettingsManager.Settings at bootstrap
 * time, so those values are fixed into the instances created here.
 */
using NLog;
using ReactiveUI;
using Splat;
using Splat.NLog;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Audio;
using CYTEREN.Domain.Services.Audio.Interfaces;
using CYTEREN.Domain.Services.Chat;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Headsets;
using CYTEREN.Domain.Services.Headsets.Interfaces;
using CYTEREN.Domain.Services.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Rest;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.SIP;
using CYTEREN.Domain.Services.SIP.Interfaces;
using CYTEREN.Domain.Services.TAPI;
using CYTEREN.Domain.Services.TAPI.Interfaces;
using CYTEREN.Domain.Services.Uci;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.Domain.WCF.Services;
using CYTEREN.Domain.WCF.Services.Interfaces;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Factories;
using CYTEREN.UI.Factories.Interfaces;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Services;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;
using CYTEREN.UI.ViewModels.Dialogs.Messages;
using CYTEREN.UI.ViewModels.Dialogs.SendFax;
using CYTEREN.UI.ViewModels.Dialogs.Settings;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Browser;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Browser.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Chat;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Chat.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.ExpertMode;
using CYTEREN.UI.ViewModels.Dialogs.Settings.FunctionKeyEditor;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Overview;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Overview.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Personalization;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Personalization.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.UserAccount;
using CYTEREN.UI.ViewModels.Dialogs.Settings.UserAccount.Controls;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls;
using CYTEREN.UI.ViewModels.FocusArea;
using CYTEREN.UI.ViewModels.FocusArea.Controls;
using CYTEREN.UI.ViewModels.Widgets.AddressBook;
using CYTEREN.UI.ViewModels.Widgets.AddressBook.Dialogs;
using CYTEREN.UI.ViewModels.Widgets.AlwaysRedirects;
using CYTEREN.UI.ViewModels.Widgets.AlwaysRedirects.Controls;
using CYTEREN.UI.ViewModels.Widgets.CallList;
using CYTEREN.UI.ViewModels.Widgets.CallList.Dialogs;
using CYTEREN.UI.ViewModels.Widgets.Chat;
using CYTEREN.UI.ViewModels.Widgets.Chat.Controls;
using CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs;
using CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs.Controls;
using CYTEREN.UI.ViewModels.Widgets.Conferences;
using CYTEREN.UI.ViewModels.Widgets.Conferences.Dialogs;
using CYTEREN.UI.ViewModels.Widgets.Favorites;
using CYTEREN.UI.ViewModels.Widgets.FaxList;
using CYTEREN.UI.ViewModels.Widgets.FmcPhones;
using CYTEREN.UI.ViewModels.Widgets.FmcPhones.Controls;
using CYTEREN.UI.ViewModels.Widgets.FunctionKeys;
using CYTEREN.UI.ViewModels.Widgets.FunctionKeys.Controls;
using CYTEREN.UI.ViewModels.Widgets.Groups;
using CYTEREN.UI.ViewModels.Widgets.Groups.Controls;
using CYTEREN.UI.ViewModels.Widgets.Modules;
using CYTEREN.UI.ViewModels.Widgets.Queue;
using CYTEREN.UI.ViewModels.Widgets.Queue.Controls;
using CYTEREN.UI.ViewModels.Widgets.VoiceList;
using CYTEREN.UI.ViewModels.Widgets.WebViews;
using CYTEREN.UI.ViewModels.Workspace;
using CYTEREN.UI.Views;
using CYTEREN.UI.Views.Controls;
using CYTEREN.UI.Views.Dialogs;
using CYTEREN.UI.Views.Dialogs.FloatingCallManager;
using CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls;
using CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls.CallActions;
using CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls.OtherActions;
using CYTEREN.UI.Views.Dialogs.Messages;
using CYTEREN.UI.Views.Dialogs.SendFax;
using CYTEREN.UI.Views.Dialogs.Settings;
using CYTEREN.UI.Views.Dialogs.Settings.Browser;
using CYTEREN.UI.Views.Dialogs.Settings.Browser.Controls;
using CYTEREN.UI.Views.Dialogs.Settings.Chat;
using CYTEREN.UI.Views.Dialogs.Settings.Chat.Controls;
using CYTEREN.UI.Views.Dialogs.Settings.ExpertMode;
using CYTEREN.UI.Views.Dialogs.Settings.FunctionKeyEditor;
using CYTEREN.UI.Views.Dialogs.Settings.Overview;
using CYTEREN.UI.Views.Dialogs.Settings.Overview.Controls;
using CYTEREN.UI.Views.Dialogs.Settings.Personalization;
using CYTEREN.UI.Views.Dialogs.Settings.Personalization.Controls;
using CYTEREN.UI.Views.Dialogs.Settings.Redirection;
using CYTEREN.UI.Views.Dialogs.Settings.Redirection.Controls;
using CYTEREN.UI.Views.Dialogs.Settings.Telephony;
using CYTEREN.UI.Views.Dialogs.Settings.Telephony.Controls;
using CYTEREN.UI.Views.Dialogs.Settings.UserAccount;
using CYTEREN.UI.Views.Dialogs.Settings.UserAccount.Controls;
using CYTEREN.UI.Views.Dialogs.WorkspaceSetup;
using CYTEREN.UI.Views.Dialogs.WorkspaceSetup.Controls;
using CYTEREN.UI.Views.FocusArea;
using CYTEREN.UI.Views.FocusArea.Controls;
using CYTEREN.UI.Views.Widgets.AddressBook;
using CYTEREN.UI.Views.Widgets.AddressBook.Dialogs;
using CYTEREN.UI.Views.Widgets.AlwaysRedirects;
using CYTEREN.UI.Views.Widgets.AlwaysRedirects.Controls;
using CYTEREN.UI.Views.Widgets.CallList;
using CYTEREN.UI.Views.Widgets.CallList.Dialogs;
using CYTEREN.UI.Views.Widgets.Chat;
using CYTEREN.UI.Views.Widgets.Chat.Controls;
using CYTEREN.UI.Views.Widgets.Chat.Dialogs;
using CYTEREN.UI.Views.Widgets.Chat.Dialogs.Controls;
using CYTEREN.UI.Views.Widgets.Conferences;
using CYTEREN.UI.Views.Widgets.Conferences.Dialogs;
using CYTEREN.UI.Views.Widgets.Favorites;
using CYTEREN.UI.Views.Widgets.FaxList;
using CYTEREN.UI.Views.Widgets.FmcPhones;
using CYTEREN.UI.Views.Widgets.FmcPhones.Controls;
using CYTEREN.UI.Views.Widgets.FunctionKeys;
using CYTEREN.UI.Views.Widgets.FunctionKeys.Controls;
using CYTEREN.UI.Views.Widgets.Groups;
using CYTEREN.UI.Views.Widgets.Groups.Controls;
using CYTEREN.UI.Views.Widgets.Modules;
using CYTEREN.UI.Views.Widgets.Modules.Controls;
using CYTEREN.UI.Views.Widgets.Queue;
using CYTEREN.UI.Views.Widgets.Queue.Controls;
using CYTEREN.UI.Views.Widgets.VoiceList;
using CYTEREN.UI.Views.Widgets.WebViews;
using CYTEREN.UI.Views.Workspace;

namespace CYTEREN.UI;

/// <summary>
/// All registration runs inside the constructor. Constructing a second instance against the same
/// resolver therefore registers everything again and builds a fresh copy of every constant service.
/// With Splat's default resolver, GetService returns the most recent registration for a type.
/// </summary>
public class Bootstrapper
{
    /// <summary>
    /// This is the target of every registration except the custom view locator. It is the global
    /// Locator.CurrentMutable unless a caller passes its own resolver.
    /// </summary>
    private readonly IMutableDependencyResolver _mutableResolver;
    /// <summary>
    /// This field is public, so callers can resolve from the same container the bootstrapper was
    /// given. The class never reads it itself; RegisterViewLocator resolves through Locator.Current
    /// instead.
    /// </summary>
    public  readonly IReadonlyDependencyResolver Resolver;
    
    /// <summary>
    /// Both parameters are optional, and each one falls back to Splat's global locator
    /// independently, so passing only one mixes a custom container with the global one. The
    /// registration steps run synchronously, so every constant service below already exists when
    /// the constructor returns.
    /// </summary>
    public Bootstrapper(IMutableDependencyResolver? mutableResolver = null, IReadonlyDependencyResolver? resolver = null)
    {
        // By default, Locator.CurrentMutable and Locator.Current front the same Splat container,
        // so the two fallbacks write to and read from one store.
        _mutableResolver = mutableResolver ?? Locator.CurrentMutable;
        Resolver         = resolver       ?? Locator.Current;

        // Logging comes first so that NLog is configured, and its Splat logger registered, before
        // RegisterServices constructs any service instance. The later steps only add
        // registrations. View models and views are built afterwards, whenever something resolves
        // them.
        RegisterLogging();
        RegisterViewLocator();
        RegisterServices();
        RegisterFactories();
        RegisterViewModels();
        RegisterViewModelToView();
    }

    private void RegisterLogging()
    {
        // The maximum number of archived log files and the log level are read from settings once,
        // at startup. This call, and the later settings reads in RegisterServices, need
        // SettingsManager.Settings to be available before the bootstrapper is created.
        CYTEREN.Utils.LogUtils.ConfigureLogging(SettingsManager.Settings.MaxCountArchiveFiles, SettingsManager.Settings.LogLevel);
        
        // Registers an NLog-backed full logger in the given resolver. Logging done through Splat
        // or ReactiveUI then goes to the NLog configuration applied on the line above.
        _mutableResolver.UseNLogWithWrappingFullLogger();
    }
    
    private void RegisterViewLocator()
    {
        // The contract string keys this registration, so it sits beside any IViewLocator
        // registered without a contract rather than replacing it; only lookups that name the same
        // contract get it. It goes to the global Locator.CurrentMutable whatever resolver was
        // passed to the constructor, and the resolve on the next line creates the lazy singleton.
        Locator.CurrentMutable.RegisterLazySingleton(() => new CustomViewLocator(), typeof(IViewLocator), "customViewLocator");
        
        // Resolving here creates the CustomViewLocator instance and stores it in
        // ViewLocatorEx.Current. The lookup must use the same contract string as the registration;
        // if the two differ, GetService finds nothing and the result is null.
        ViewLocatorEx.Current = Locator.Current.GetService<IViewLocator>("customViewLocator");
    }

    private void RegisterServices()
    {
        // One shared event service, constructed with the event types LocalEvent, Error and the UCI
        // connection state, whose latest events it replays to receivers registered later (e.g. a
        // queue widget created after the login). Changing this list changes what the single
        // instance is set up with for the whole application.
        _mutableResolver.RegisterConstant<IEventService>(
            new EventService(new List<EventType>
                             {
                                 EventType.LocalEvent,
                                 EventType.Error,
                                 EventType.UciConnectionStateEvent
                             }));
        // The REST services are constructed here one after another. Each single instance is shared
        // by every consumer that resolves its interface, and none of them receives settings
        // through its constructor.
        _mutableResolver.RegisterConstant<IRestLoginService>(new RestLoginService());
        _mutableResolver.RegisterConstant<IRestContactsService>(new RestContactsService());
        _mutableResolver.RegisterConstant<IRestFunctionKeysService>(new RestFunctionKeysService());
        _mutableResolver.RegisterConstant<IRestUsersService>(new RestUsersService());
        _mutableResolver.RegisterConstant<IRestPhoneNumbersService>(new RestPhoneNumbersService());
        _mutableResolver.RegisterConstant<IRestNeonService>(new RestNeonService());
        _mutableResolver.RegisterConstant<IRestConferencesService>(new RestConferencesService());

        // HideOwnCountryCode is read once and passed in, so the converter starts with the value
        // the setting had at bootstrap time. Changing the setting later does not run this
        // constructor again.
        _mutableResolver.RegisterConstant<IPhoneNumberConverterService>(
            new PhoneNumberConverterService(SettingsManager.Settings.HideOwnCountryCode));

        // Every UCI service is a constant, so all consumers share one connection service, one call
        // service, one queue service and so on. They are constructed in the source order shown.
        _mutableResolver.RegisterConstant<IUciConnectionService>(new UciConnectionService());
        _mutableResolver.RegisterConstant<IUciAccountService>(new UciAccountService());
        _mutableResolver.RegisterConstant<IUciCallListService>(new UciCallListService());
        _mutableResolver.RegisterConstant<IUciGroupService>(new UciGroupService());
        _mutableResolver.RegisterConstant<IUciMonitorListService>(new UciMonitorListService());
        _mutableResolver.RegisterConstant<IUciCallService>(new UciCallService());
        _mutableResolver.RegisterConstant<IUciConferenceService>(new UciConferenceService());
        _mutableResolver.RegisterConstant<IUciVoicemailListService>(new UciVoicemailListService());
        _mutableResolver.RegisterConstant<IUciFaxListService>(new UciFaxListService());
        _mutableResolver.RegisterConstant<IUciModuleService>(new UciModuleService());
        _mutableResolver.RegisterConstant<IUciFunctionKeyService>(new UciFunctionKeyService());
        _mutableResolver.RegisterConstant<IUciUserStateService>(new UciUserStateService());
        _mutableResolver.RegisterConstant<IUciPhoneService>(new UciPhoneService());
        _mutableResolver.RegisterConstant<IUciCallCompletionBusySubscriberService>(new UciCallCompletionBusySubscriberService());
        _mutableResolver.RegisterConstant<IUciFaxService>(new UciFaxService());
        _mutableResolver.RegisterConstant<IUciQueueService>(new UciQueueService());
        _mutableResolver.RegisterConstant<IUciRedirectService>(new UciRedirectService());
        _mutableResolver.RegisterConstant<IUciFmcPhoneService>(new UciFmcPhoneService());
        
        _mutableResolver.RegisterConstant<IUciServicesService>(new UciServicesService());

        // The headset, busy light, ringer, SIP, phone, TAPI and chat services are likewise single
        // shared instances, created during bootstrap with no constructor arguments.
        _mutableResolver.RegisterConstant<IHeadsetService>(new HeadsetService());
        _mutableResolver.RegisterConstant<IBusyLightService>(new BusyLightService());

        _mutableResolver.RegisterConstant<IRingerService>(new RingerService());

        _mutableResolver.RegisterConstant<ISipService>(new SipService());

        _mutableResolver.RegisterConstant<IPhoneService>(new PhoneService());

        _mutableResolver.RegisterConstant<ITapiService>(new TapiService());

        _mutableResolver.RegisterConstant<IChatService>(new ChatService());

        // The IM provider receives the network host and login id as they stand in settings when
        // the bootstrapper runs. A later change to either setting does not reach this constructor.
        _mutableResolver.RegisterConstant<IImProviderService>(
            new ImProviderService(SettingsManager.Settings.NetworkHost,
                                  SettingsManager.Settings.LoginId));

        // These five list services use Register with a factory instead of RegisterConstant. Every
        // resolve runs the lambda and returns a new instance, so two consumers never share one
        // list service or its state, and nothing is built until the first resolve.
        _mutableResolver.Register<ICallListService>(() => new CallListService());
        _mutableResolver.Register<IVoicemailListService>(() => new VoicemailListService());
        _mutableResolver.Register<IMonitorListService>(() => new MonitorListService());
        _mutableResolver.Register<IFaxListService>(() => new FaxListService());
        _mutableResolver.Register<IAddressBookService>(() => new AddressBookService());

        // The custom join-meeting host is read from settings once and handed to the single
        // NeonService instance.
        _mutableResolver.RegisterConstant<INeonService>(
            new NeonService(SettingsManager.Settings.CustomNeonJoinMeetingHost));

        // The update service receives both the auto-update-check flag and the version to skip,
        // each read once here. Changing them in settings later does not run this constructor
        // again.
        _mutableResolver.RegisterConstant<IUpdateService>(
            new UpdateService(SettingsManager.Settings.IsAutoUpdateCheckEnabled,
                              SettingsManager.Settings.AutoUpdateCheckSkipVersion));

        _mutableResolver.RegisterConstant<IAudioPlayerService>(new AudioPlayerService());

        // The fax queue service is one shared instance, unlike FaxListService above, which is
        // created anew on each resolve.
        _mutableResolver.RegisterConstant<IFaxQueueService>(new FaxQueueService());

        // The hot key, auto-provisioning and chat status preset services are built with no
        // arguments, so no settings values are passed to them here.
        _mutableResolver.RegisterConstant<IHotKeyService>(new HotKeyService());

        _mutableResolver.RegisterConstant<IAutoProvService>(new AutoProvService());
        _mutableResolver.RegisterConstant<IChatStatusPresetsService>(new ChatStatusPresetsService());

        // The WCF service stays shared, while search is registered per resolve like the list
        // services, so each caller gets its own SearchService.
        _mutableResolver.RegisterConstant<IWcfService>(new WcfService());
        _mutableResolver.Register<ISearchService>(() => new SearchService());

        // The dialog, tray, notification, web view, workspace, toast and status services come
        // last, each as one shared instance. Because RegisterConstant builds them immediately,
        // they are constructed after every domain service above.
        _mutableResolver.RegisterConstant<IDialogService>(new DialogService());

        _mutableResolver.RegisterConstant<ITrayService>(new TrayService());

        _mutableResolver.RegisterConstant<INotificationService>(new NotificationService());
        _mutableResolver.RegisterConstant<IWebViewService>(new WebViewService());
        _mutableResolver.RegisterConstant<IWorkspaceService>(new WorkspaceService());
        _mutableResolver.RegisterConstant<IToastService>(new ToastService());
        _mutableResolver.RegisterConstant<IStatusService>(new StatusService());
    }
    
    private void RegisterFactories()
    {
        // This is the only factory registered. It is a shared constant, like most of the services.
        _mutableResolver.RegisterConstant<IContentFilterFactory>(new ContentFilterFactory());
    }

    private void RegisterViewModels()
    {
        // ReactiveUI asks every registered ICreatesObservableForProperty for its affinity to an
        // object and uses the highest-scoring one when building WhenAny observables. This line
        // therefore adds CustomPropertyResolver to the candidates rather than replacing the
        // built-in ones. Because it uses Register, a new resolver object is created on each
        // lookup.
        _mutableResolver.Register(() => new CustomPropertyResolver(), typeof(ICreatesObservableForProperty));

        // MainViewModel is built on its first resolve, and the same instance is returned
        // afterwards. Every other view model in this method is built anew on each resolve.
        _mutableResolver.RegisterLazySingleton(() => new MainViewModel());

        // The single-argument Register overload keys each factory by the concrete type the lambda
        // returns. These view models therefore resolve by class, not by an interface, and each
        // resolve creates a new instance.
        _mutableResolver.Register(() => new LoginViewModel());
        _mutableResolver.Register(() => new ChangePasswordRequiredViewModel());
        _mutableResolver.Register(() => new SettingsViewModel());
        _mutableResolver.Register(() => new CloseMessageViewModel());
        _mutableResolver.Register(() => new FloatingCallManagerViewModel());
        _mutableResolver.Register(() => new CreateSupportPackageViewModel());
        _mutableResolver.Register(() => new AboutViewModel());
        // The widget view models, from the address book through the three web views, are also
        // keyed by concrete type. View models such as OwnPresenceViewModel or the call action
        // controls have views mapped below but are not registered in this method.
        _mutableResolver.Register(() => new AddressBookViewModel());
        _mutableResolver.Register(() => new CallListViewModel());
        _mutableResolver.Register(() => new ConferencesViewModel());
        _mutableResolver.Register(() => new ChatViewModel());
        _mutableResolver.Register(() => new FavoritesViewModel());
        _mutableResolver.Register(() => new FaxListViewModel());
        _mutableResolver.Register(() => new FunctionKeysViewModel());
        _mutableResolver.Register(() => new FmcPhonesViewModel());
        _mutableResolver.Register(() => new GroupsViewModel());
        _mutableResolver.Register(() => new ModulesViewModel());
        _mutableResolver.Register(() => new QueueViewModel());
        _mutableResolver.Register(() => new AlwaysRedirectsViewModel());
        _mutableResolver.Register(() => new VoiceListViewModel());
        _mutableResolver.Register(() => new WebViewUrlViewModel());
        _mutableResolver.Register(() => new WebViewDoorCameraViewModel());
        _mutableResolver.Register(() => new WebViewNeonViewModel());
    }

    private void RegisterViewModelToView()
    {
        // Each view is registered as IViewFor of its view model type, with a factory, so every
        // lookup builds a fresh view control. This holds for MainView too, even though
        // MainViewModel itself is a singleton.
        _mutableResolver.Register<IViewFor<MainViewModel>>(() => new MainView());
        _mutableResolver.Register<IViewFor<OwnPresenceViewModel>>(() => new OwnPresenceView());
        _mutableResolver.Register<IViewFor<QuickSearchViewModel>>(() => new QuickSearchView());
        _mutableResolver.Register<IViewFor<QuickCallManagerViewModel>>(() => new QuickCallManagerView());
        _mutableResolver.Register<IViewFor<QuickSearchRedialsViewModel>>(() => new QuickSearchRedialsView());
        _mutableResolver.Register<IViewFor<RedialViewModel>>(() => new RedialView());

        // Shared controls for anchors, entity status and the voice player are keyed the same way:
        // the Splat key is the closed generic IViewFor type, so each view model class needs its
        // own line.
        _mutableResolver.Register<IViewFor<AnchorViewModel>>(() => new AnchorView());
        _mutableResolver.Register<IViewFor<EntityStatusViewModel>>(() => new EntityStatusView());
        _mutableResolver.Register<IViewFor<EntityStatusFieldViewModel>>(() => new EntityStatusFieldView());
        _mutableResolver.Register<IViewFor<VoicePlayerViewModel>>(() => new VoicePlayerView());

        _mutableResolver.Register<IViewFor<LoginViewModel>>(() => new LoginView());
        _mutableResolver.Register<IViewFor<ChangePasswordRequiredViewModel>>(() => new ChangePasswordRequiredView());
        _mutableResolver.Register<IViewFor<CreateSupportPackageViewModel>>(() => new CreateSupportPackageView());
        _mutableResolver.Register<IViewFor<AboutViewModel>>(() => new AboutView());

        // The floating call manager, its call groups and participants, and the per-state call
        // action controls are each keyed by their exact view model type. A new call action view
        // model class needs its own line here to get a view from this container.
        _mutableResolver.Register<IViewFor<FloatingCallManagerViewModel>>(() => new FloatingCallManagerView());
        _mutableResolver.Register<IViewFor<CallGroupViewModel>>(() => new CallGroupView());
        _mutableResolver.Register<IViewFor<CallParticipantViewModel>>(() => new CallParticipantView());

        _mutableResolver.Register<IViewFor<ActiveCallActionViewModel>>(() => new ActiveCallActionView());
        _mutableResolver.Register<IViewFor<IncomingCallActionViewModel>>(() => new IncomingCallActionView());
        _mutableResolver.Register<IViewFor<OutgoingCallActionViewModel>>(() => new OutgoingCallActionView());
        _mutableResolver.Register<IViewFor<ConferenceInactiveCallActionViewModel>>(() => new ConferenceInactiveCallActionView());
        _mutableResolver.Register<IViewFor<DoorLineCallActionViewModel>>(() => new DoorLineCallActionView());

        // The action menus follow the same one-line-per-view-model pattern. Each factory returns a
        // new menu view on every resolve.
        _mutableResolver.Register<IViewFor<CallGroupActionViewModel>>(() => new CallGroupActionView());
        _mutableResolver.Register<IViewFor<ChatActionMenuViewModel>>(() => new ChatActionMenuView());
        _mutableResolver.Register<IViewFor<ConferenceActionMenuViewModel>>(() => new ConferenceActionMenuView());
        _mutableResolver.Register<IViewFor<ExtrasActionMenuViewModel>>(() => new ExtrasActionMenuView());
        _mutableResolver.Register<IViewFor<ForwardActionMenuViewModel>>(() => new ForwardActionMenuView());
        _mutableResolver.Register<IViewFor<VoicemailActionMenuViewModel>>(() => new VoicemailActionMenuView());
        _mutableResolver.Register<IViewFor<ConsultationActionMenuViewModel>>(() => new ConsultationActionMenuView());

        _mutableResolver.Register<IViewFor<CloseMessageViewModel>>(() => new CloseMessageView());
        _mutableResolver.Register<IViewFor<MessageViewModel>>(() => new MessageView());
        _mutableResolver.Register<IViewFor<SendFaxViewModel>>(() => new SendFaxView());

        // These are the settings pages and their sub-controls. SettingsOverviewViewModel maps to a
        // class named SettingsOverview, and the registration alone ties the two together, whatever
        // the class names.
        _mutableResolver.Register<IViewFor<SettingsViewModel>>(() => new SettingsView());
        _mutableResolver.Register<IViewFor<SettingsBrowserViewModel>>(() => new SettingsBrowserView());
        _mutableResolver.Register<IViewFor<CreateWebViewViewModel>>(() => new CreateWebViewView());
        _mutableResolver.Register<IViewFor<SettingsBrowserDoorCamerasViewModel>>(() => new SettingsBrowserDoorCamerasView());
        _mutableResolver.Register<IViewFor<SettingsBrowserUrlsViewModel>>(() => new SettingsBrowserUrlsView());
        _mutableResolver.Register<IViewFor<SettingsChatViewModel>>(() => new SettingsChatView());
        _mutableResolver.Register<IViewFor<SettingsChatNotificationsViewModel>>(() => new SettingsChatNotificationsView());
        _mutableResolver.Register<IViewFor<SettingsChatReceiveFilesViewModel>>(() => new SettingsChatReceiveFilesView());
        _mutableResolver.Register<IViewFor<SettingsChatStatusViewModel>>(() => new SettingsChatStatusView());
        _mutableResolver.Register<IViewFor<SettingsExpertModeViewModel>>(() => new SettingsExpertModeView());
        _mutableResolver.Register<IViewFor<SettingsFunctionKeyEditorViewModel>>(() => new SettingsFunctionKeyEditorView());
        _mutableResolver.Register<IViewFor<SettingsOverviewViewModel>>(() => new SettingsOverview());
        _mutableResolver.Register<IViewFor<SettingsOverviewTabViewModel>>(() => new SettingsOverviewTabView());
        _mutableResolver.Register<IViewFor<SettingsPersonalizationViewModel>>(() => new SettingsPersonalizationView());
        _mutableResolver.Register<IViewFor<SettingsPersonalizationDisplayViewModel>>(() => new SettingsPersonalizationDisplayView());
        _mutableResolver.Register<IViewFor<SettingsPersonalizationHotKeysViewModel>>(() => new SettingsPersonalizationHotkeysView());
        _mutableResolver.Register<IViewFor<SettingsRedirectionViewModel>>(() => new SettingsRedirectionView());
        _mutableResolver.Register<IViewFor<SettingsVoicemailViewModel>>(() => new SettingsVoicemailView());
        _mutableResolver.Register<IViewFor<SettingsRedirectionsViewModel>>(() => new SettingsRedirectionsView());
        _mutableResolver.Register<IViewFor<SettingsRedirectSettingViewModel>>(() => new SettingsRedirectSettingView());
        _mutableResolver.Register<IViewFor<SettingsFmcPhonesViewModel>>(() => new SettingsFmcPhonesView());
        _mutableResolver.Register<IViewFor<SettingsFmcPhoneSettingViewModel>>(() => new SettingsFmcPhoneSettingView());
        _mutableResolver.Register<IViewFor<SettingsTelephonyViewModel>>(() => new SettingsTelephonyView());
        _mutableResolver.Register<IViewFor<SettingsTelephonyAudioViewModel>>(() => new SettingsTelephonyAudioView());
        _mutableResolver.Register<IViewFor<SettingsTelephonyBusylightViewModel>>(() => new SettingsTelephonyBusylightView());
        _mutableResolver.Register<IViewFor<SettingsTelephonyDisplayNumberViewModel>>(() => new SettingsTelephonyDisplayNumberView());
        _mutableResolver.Register<IViewFor<SettingsTelephonyRingtonesViewModel>>(() => new SettingsTelephonyRingtonesView());
        _mutableResolver.Register<IViewFor<SettingsUserAccountViewModel>>(() => new SettingsUserAccountView());
        _mutableResolver.Register<IViewFor<SettingsUserAccountProfileViewModel>>(() => new SettingsUserAccountProfileView());
        _mutableResolver.Register<IViewFor<SettingsUserAccountCredentialsViewModel>>(() => new SettingsUserAccountCredentialsView());
        _mutableResolver.Register<IViewFor<SettingsUserAccountChangePasswordViewModel>>(() => new SettingsUserAccountChangePasswordView());

        // The workspace setup dialog and its attachable and visual controls are keyed by their own
        // view model types.
        _mutableResolver.Register<IViewFor<WorkspaceSetupViewModel>>(() => new WorkspaceSetupView());
        _mutableResolver.Register<IViewFor<WorkspaceSetupAttachableViewModel>>(() => new WorkspaceSetupAttachableView());
        _mutableResolver.Register<IViewFor<WorkspaceSetupVisualViewModel>>(() => new WorkspaceSetupVisualView());

        // These cover the focus area and its notification, chat status preset, phone and
        // own-redirect controls, each created fresh on every lookup.
        _mutableResolver.Register<IViewFor<FocusAreaViewModel>>(() => new FocusAreaView());
        _mutableResolver.Register<IViewFor<CallNotificationViewModel>>(() => new CallNotificationView());
        _mutableResolver.Register<IViewFor<ChatMessageNotificationViewModel>>(() => new ChatMessageNotificationView());
        _mutableResolver.Register<IViewFor<FaxNotificationViewModel>>(() => new FaxNotificationView());
        _mutableResolver.Register<IViewFor<VoicemailNotificationViewModel>>(() => new VoicemailNotificationView());
        _mutableResolver.Register<IViewFor<ChatStatusPresetsViewModel>>(() => new ChatStatusPresetsView());
        _mutableResolver.Register<IViewFor<PhonesViewModel>>(() => new PhonesView());
        _mutableResolver.Register<IViewFor<OwnAlwaysRedirectsViewModel>>(() => new OwnAlwaysRedirectsView());

        // Each widget block pairs the widget view model with its filter, card or dialog view
        // models. For a widget created through the resolver, both RegisterViewModels and this
        // method need an entry, because one resolves the view model and the other its view.
        _mutableResolver.Register<IViewFor<AddressBookViewModel>>(() => new AddressBookView());
        _mutableResolver.Register<IViewFor<AddressBookFilterViewModel>>(() => new AddressBookFilterView());
        _mutableResolver.Register<IViewFor<AddressBookCardViewModel>>(() => new AddressBookCardView());
        _mutableResolver.Register<IViewFor<AddressBookEditCardViewModel>>(() => new AddressBookEditCardView());

        _mutableResolver.Register<IViewFor<CallListViewModel>>(() => new CallListView());
        _mutableResolver.Register<IViewFor<CallListFilterViewModel>>(() => new CallListFilterView());
        _mutableResolver.Register<IViewFor<EditCallListEntryCommentViewModel>>(() => new EditCallListEntryCommentView());

        // The chat widget maps its session, message, file transfer and search result view models.
        // Each lookup creates a new view, so every chat message row gets its own view instance.
        _mutableResolver.Register<IViewFor<ChatViewModel>>(() => new ChatView());
        _mutableResolver.Register<IViewFor<ChatFilterViewModel>>(() => new ChatFilterView());
        _mutableResolver.Register<IViewFor<ChatSessionViewModel>>(() => new ChatSessionView());
        _mutableResolver.Register<IViewFor<ChatMessageViewModel>>(() => new ChatMessageView());
        _mutableResolver.Register<IViewFor<ChatFileTransferViewModel>>(() => new ChatFileTransferView());
        _mutableResolver.Register<IViewFor<ChatSearchResultViewModel>>(() => new ChatSearchResultView());
        _mutableResolver.Register<IViewFor<ChatSearchResultMessageViewModel>>(() => new ChatSearchResultMessageView());

        // These are the add-chat-session dialog with its peer-to-peer and temporary multi-user
        // tabs and the entity field controls used in each tab.
        _mutableResolver.Register<IViewFor<AddChatSessionViewModel>>(() => new AddChatSessionView());
        _mutableResolver.Register<IViewFor<AddPeerToPeerChatSessionTabViewModel>>(() => new AddPeerToPeerChatSessionTabView());
        _mutableResolver.Register<IViewFor<AddTemporaryMultiUserChatSessionTabViewModel>>(() => new AddTemporaryMultiUserChatSessionTabView());
        _mutableResolver.Register<IViewFor<AddPeerToPeerChatSessionEntityFieldViewModel>>(() => new AddPeerToPeerChatSessionEntityFieldView());
        _mutableResolver.Register<IViewFor<AddTemporaryMultiUserChatSessionEntityFieldViewModel>>(() => new AddTemporaryMultiUserChatSessionEntityFieldView());

        // Conferences, favorites, fax list, function keys, groups and modules each map the widget
        // and, where present, its per-item or dialog view model.
        _mutableResolver.Register<IViewFor<ConferencesViewModel>>(() => new ConferencesView());
        _mutableResolver.Register<IViewFor<AddConferenceViewModel>>(() => new AddConferenceView());
        _mutableResolver.Register<IViewFor<AddParticipantManuallyViewModel>>(() => new AddParticipantManuallyView());

        _mutableResolver.Register<IViewFor<FavoritesViewModel>>(() => new FavoritesView());

        _mutableResolver.Register<IViewFor<FaxListViewModel>>(() => new FaxListView());
        _mutableResolver.Register<IViewFor<FaxListFilterViewModel>>(() => new FaxListFilterView());

        _mutableResolver.Register<IViewFor<FunctionKeysViewModel>>(() => new FunctionKeysView());
        _mutableResolver.Register<IViewFor<FunctionKeyViewModel>>(() => new FunctionKeyView());

        _mutableResolver.Register<IViewFor<GroupsViewModel>>(() => new GroupsView());
        _mutableResolver.Register<IViewFor<GroupViewModel>>(() => new GroupView());

        _mutableResolver.Register<IViewFor<ModulesViewModel>>(() => new ModulesView());
        _mutableResolver.Register<IViewFor<ModuleViewModel>>(() => new ModuleView());

        // The queue widget maps eight view models, from statistics, agents and the two calls tabs
        // down to single agent and call rows.
        _mutableResolver.Register<IViewFor<QueueViewModel>>(() => new QueueView());
        _mutableResolver.Register<IViewFor<QueueStatisticsViewModel>>(() => new QueueStatisticsView());
        _mutableResolver.Register<IViewFor<QueueAgentsViewModel>>(() => new QueueAgentsView());
        _mutableResolver.Register<IViewFor<QueueCallsViewModel>>(() => new QueueCallsView());
        _mutableResolver.Register<IViewFor<QueueCallsQueueTabViewModel>>(() => new QueueCallsQueueTabView());
        _mutableResolver.Register<IViewFor<QueueCallsListTabViewModel>>(() => new QueueCallsListTabView());
        _mutableResolver.Register<IViewFor<QueueAgentViewModel>>(() => new QueueAgentView());
        _mutableResolver.Register<IViewFor<QueueCallViewModel>>(() => new QueueCallView());

        _mutableResolver.Register<IViewFor<AlwaysRedirectsViewModel>>(() => new AlwaysRedirectsView());
        _mutableResolver.Register<IViewFor<AlwaysRedirectViewModel>>(() => new AlwaysRedirectView());

        // The FMC phones and voice list widgets follow the widget-plus-item or widget-plus-filter
        // pattern used above.
        _mutableResolver.Register<IViewFor<FmcPhonesViewModel>>(() => new FmcPhonesView());
        _mutableResolver.Register<IViewFor<FmcPhoneViewModel>>(() => new FmcPhoneView());

        _mutableResolver.Register<IViewFor<VoiceListViewModel>>(() => new VoiceListView());
        _mutableResolver.Register<IViewFor<VoiceListFilterViewModel>>(() => new VoiceListFilterView());

        // The three web view widgets each have their own view model type, and therefore their own
        // view registration, even though they share one namespace.
        _mutableResolver.Register<IViewFor<WebViewUrlViewModel>>(() => new WebViewUrlView());
        _mutableResolver.Register<IViewFor<WebViewDoorCameraViewModel>>(() => new WebViewDoorCameraView());
        _mutableResolver.Register<IViewFor<WebViewNeonViewModel>>(() => new WebViewNeonView());

        // WorkspaceViewModel and WorkspaceFrameViewModel are not registered in RegisterViewModels,
        // so only their views come from this container.
        _mutableResolver.Register<IViewFor<WorkspaceViewModel>>(() => new WorkspaceView());
        _mutableResolver.Register<IViewFor<WorkspaceFrameViewModel>>(() => new WorkspaceFrameView());

        _mutableResolver.Register<IViewFor<WorkspaceSetupViewModel>>(() => new WorkspaceSetupView());
    }
}
