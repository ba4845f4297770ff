namespace CYTEREN.UI.Various
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using ViewModels.Widgets.WebViews;
    using NLog;
    using ReactiveUI;
    using Splat;
    using SolvaRia.Utils.Utils;

    /// <inheritdoc />
    /// <summary>
    /// Do not use this ViewLocator directly. The correct way is to register
    /// this ViewLocator with the appropriate service locator:
    /// 
    /// Locator.CurrentMutable.RegisterConstant(new CustomViewLocator(),
    ///     typeof(IViewLocator));
    /// </summary>
    public sealed class CustomViewLocator : IViewLocator, IEnableLogger
    {
        private readonly Logger _logger;

        /// <summary>
        /// <see cref="WebViewNeonViewModel"/> is created with different instances. So this cache should assure that the right one is used.
        /// </summary>
        private KeyValuePair<WebViewNeonViewModel, IViewFor> _cachedNeonWidget;

        internal CustomViewLocator(Func<string, string> viewModelToViewFunc = null)
        {
            _logger = NLogConfigurator.GetLogger4CurrentClass();
            _cachedNeonWidget = new KeyValuePair<WebViewNeonViewModel, IViewFor>();
            // The default turns a type name such as Foo.BarViewModel into Foo.BarView, using the
            // assembly-qualified name.
            ViewModelToViewFunc = viewModelToViewFunc ?? (vm => vm.Replace("ViewModel", "View"));
        }

        /// <inheritdoc />
        /// <summary>
        /// This function converts a ViewModel-Name to a View-Name.
        /// </summary>
        public Func<string, string> ViewModelToViewFunc { get; set; }

        /// <inheritdoc />
        public IViewFor ResolveView<T>(T viewModel, string contract = null)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException(nameof(viewModel));
            }

            // After the first neon view model is resolved, every later instance gets that same
            // view, even if it is another instance.
            if (viewModel is WebViewNeonViewModel vm)
            {
                if (_cachedNeonWidget.Key is not null)
                {
                    return _cachedNeonWidget.Value;
                }

                var viewFor = GetViewFor(viewModel, contract);

                // A failed resolution is not cached, so the next call tries again.
                if (viewFor is not null)
                {
                    _cachedNeonWidget = new KeyValuePair<WebViewNeonViewModel, IViewFor>(vm, viewFor);
                }

                return viewFor;
            }

            return GetViewFor(viewModel, contract);
        }

        /// <summary>
        /// Returns the cached neon view rebound to the view model it was first cached with, or null
        /// when nothing is cached.
        /// </summary>
        public IViewFor GetNeonViewWithAssociatedViewModel()
        {
            if (_cachedNeonWidget.Key is null)
            {
                return null;
            }

            // Assure right mapping between view and view model.
            _cachedNeonWidget.Value.ViewModel = _cachedNeonWidget.Key;

            return _cachedNeonWidget.Value;
        }

        /// <summary>
        /// Tries four candidates in order: the runtime type, the static type T, then the interface
        /// or class counterpart of each. The first hit wins.
        /// </summary>
        private IViewFor GetViewFor<T>(T viewModel, string contract = null)
        {
            var viewFor = AttemptViewResolutionFor(viewModel.GetType(), contract);
            
            if (viewFor != null)
            {
                return viewFor;
            }

            viewFor = AttemptViewResolutionFor(typeof(T), contract);
            
            if (viewFor != null)
            {
                return viewFor;
            }

            viewFor = AttemptViewResolutionFor(ToggleViewModelType(viewModel.GetType()), contract);
            
            if (viewFor != null)
            {
                return viewFor;
            }

            viewFor = AttemptViewResolutionFor(ToggleViewModelType(typeof(T)), contract);
            
            if (viewFor != null)
            {
                return viewFor;
            }

            _logger.Warn($"Failed to resolve view for view model type '{typeof(T).FullName}'.");
            return null;
        }

        public void RemoveNeonView(WebViewNeonViewModel webViewNeonViewModel)
        {
            if (webViewNeonViewModel is null)
            {
                return;
            }

            // Clears the cache whatever instance is passed; only null is ignored.
            _cachedNeonWidget = new KeyValuePair<WebViewNeonViewModel, IViewFor>();
        }

        // takes an interface and removes the 'I' - for type cleanup and comparison
        // converts ISomeViewModel into SomeViewModel for the purposes of lookup
        private static Type ToggleViewModelType(Type viewModelType)
        {
            // Types without an assembly-qualified name, such as open generic parameters, cannot be
            // toggled.
            var typename = viewModelType.AssemblyQualifiedName;
            
            if (typename == null)
            {
                return null;
            }

            if (viewModelType.GetTypeInfo().IsInterface)
            {
                return viewModelType.Name.StartsWith('I') ? Reflection.ReallyFindType(DeinterfaceifyTypeName(typename), false) : null;
            }

            return Reflection.ReallyFindType(InterfaceifyTypeName(typename), false);
        }

        // routines for type names with commas
        // used for processing mixed assembly type names which include version and public key info

        // takes a standard interface type name and removes the 'I' preceding the class name 
        //   e.g. MyCompany.Models.Namespace.IMyClass, MyCompany.Models.Version=0.0.0.1, Culture=neutral, PublicKeyToken=null
        // into a standard class type name
        //   e.g. MyCompany.Models.Namespace.MyClass, MyCompany.Models.Version=0.0.0.1, Culture=neutral, PublicKeyToken=null
        private static string DeinterfaceifyTypeName(string typeName)
        {
            var commaLoc = typeName.IndexOf(",", 0, StringComparison.Ordinal);
            // Searches back from the first comma, so the dot found sits in the type name and not
            // in the assembly part.
            var lastDotLoc = typeName.LastIndexOf('.', commaLoc - 1);

            return typeName.Substring(0, lastDotLoc + 1) + typeName.Substring(lastDotLoc + 2);
        }

        // takes a standard type name and injects an 'I' before the class name
        //   e.g. MyCompany.Models.Namespace.MyClass, MyCompany.Models.Version=0.0.0.1, Culture=neutral, PublicKeyToken=null
        // into an interface type name
        //   e.g. MyCompany.Models.Namespace.IMyClass, MyCompany.Models.Version=0.0.0.1, Culture=neutral, PublicKeyToken=null
        private static string InterfaceifyTypeName(string typeName)
        {
            var commaLoc = typeName.IndexOf(",", 0, StringComparison.Ordinal);
            var lastDotLoc = typeName.LastIndexOf(".", commaLoc - 1, StringComparison.Ordinal);
            return typeName.Insert(lastDotLoc + 1, "I");
        }

        /// <summary>
        /// Checks by name convention first, then IViewFor&lt;T&gt; for the type, then for its
        /// direct base type only.
        /// </summary>
        private IViewFor AttemptViewResolutionFor(Type viewModelType, string contract)
        {
            if (viewModelType is null)
            {
                return null;
            }

            var fullName = viewModelType.AssemblyQualifiedName;

            if (fullName == null)
            {
                return null;
            }

            var newViewModelName = ViewModelToViewFunc(fullName);
            var viewType = AttemptViewResolution(newViewModelName, contract);

            if (viewType != null)
            {
                return viewType;
            }

            newViewModelName = typeof(IViewFor<>).MakeGenericType(viewModelType).AssemblyQualifiedName;
            viewType = AttemptViewResolution(newViewModelName, contract);

            if (viewType != null)
            {
                return viewType;
            }

            if (viewModelType.BaseType is null)
            {
                return null;
            }

            newViewModelName = typeof(IViewFor<>).MakeGenericType(viewModelType.BaseType).AssemblyQualifiedName;
            viewType = AttemptViewResolution(newViewModelName, contract);

            return viewType;
        }

        private IViewFor AttemptViewResolution(string viewTypeName, string contract)
        {
            try
            {
                var viewType = Reflection.ReallyFindType(viewTypeName, false);

                if (viewType is null)
                {
                    return null;
                }

                // A type that is found but not registered in Splat, or not an IViewFor, counts as
                // no match.
                var viewInstance = Locator.Current.GetService(viewType, contract) as IViewFor;

                if (viewInstance is null)
                {
                    return null;
                }

                _logger.Trace($"Resolved service type '{viewType.FullName}'");
                return viewInstance;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Exception occurred whilst attempting to resolve type {viewTypeName} into a view.");
                // Logged and rethrown, so a failed lookup stops the whole resolution instead of
                // moving on to the next candidate.
                throw;
            }
        }
    }
}
