/*
 * Gates Admin Blazor content behind a per-circuit initialization that uses cookie values captured
 * on the prerender request. During the non-interactive prerender pass it reads the configured
 * cookies from the HTTP request and registers a callback that writes them into persistent
 * component state. The interactive instance then takes them back out, puts them into
 * CircuitCookieContext, applies culture and awaits AdminCircuitInitializer. The result maps to a
 * render state that shows child content, a loading or redirect message, or a retry or reload
 * prompt. After success, consumer initializers run in a fixed order and a one-time tenant seed
 * redirect may start.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Initialization;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Localization;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit
{
    /// <summary>
    /// Blazor Server guard component for initializing the current Admin Blazor circuit.
    ///
    /// Behavior
    /// - Blocks child content until the current Admin Blazor circuit has been initialized.
    /// - Uses Blazor Server component persisted state for Blazor Server applications so the
    ///   rebuilt component reads request cookies captured during prerender instead of reading
    ///   them again after the Blazor Server circuit starts.
    /// - Restores the captured cookie context before initialization and before child content renders.
    /// - Initializes current circuit request/context state through <see cref="AdminCircuitInitializer"/>.
    /// - Runs consumer circuit context initializers ordered by SortOrder after successful initialization.
    /// - Navigates to tenant selection or to the tenant seed page when required.
    ///
    /// Exceptions
    /// - Initialization failures render a retryable error with a retry button.
    /// - Cancellation during disposal is ignored so disconnected circuits do not generate noise.
    /// </summary>
    public class AdminCircuitStateHost : ComponentBase, IDisposable
    {
        /// <summary>
        /// Key under which prerender cookie values are written to and read from persistent
        /// component state; the persist callback and the interactive TryTakeFromJson must use the
        /// same key, or the interactive circuit starts with an empty snapshot.
        /// </summary>
        internal const string CircuitCookiePersistentStateKey = "PelveTix.CircuitCookies.v1";

        /// <summary>
        /// Cancelled once by Dispose; its token is passed to the base and consumer initializers,
        /// and the catch filters use its state to tell disposal-driven cancellation apart from
        /// other OperationCanceledExceptions.
        /// </summary>
        private readonly CancellationTokenSource _disposeCancellationSource = new();
        /// <summary>
        /// Starts empty, so an interactive instance that finds no persisted entry still has a
        /// non-null snapshot with no cookies.
        /// </summary>
        private CircuitCookieSnapshot _circuitCookieSnapshot = new(new Dictionary<string, string>(StringComparer.Ordinal));
        /// <summary>
        /// Only assigned on the prerender path; the flag below tells Dispose whether there is a
        /// registration to release.
        /// </summary>
        private PersistingComponentStateSubscription _persistenceSubscription;
        private bool _hasPersistenceSubscription;
        private bool _disposed;
        /// <summary>
        /// One-shot guards: OnAfterRenderAsync runs after every render, so without them each render
        /// would start the same redirect again.
        /// </summary>
        private bool _tenantSelectionNavigationAttempted;
        private bool _tenantSeedNavigationAttempted;
        /// <summary>
        /// Defaults to Loading (0), which the prerender path never changes, so the prerendered HTML
        /// only shows the loading status.
        /// </summary>
        private AdminCircuitStateHostRenderState _renderState;

        [Inject] private PersistentComponentState PersistentComponentState { get; set; } = default!;

        [Inject] private AdminCircuitInitializer AdminCircuitInitializer { get; set; } = default!;

        [Inject] private CircuitCookieContext CircuitCookieContext { get; set; } = default!;

        [Inject] private CultureSnapshotApplier CultureSnapshotApplier { get; set; } = default!;

        [Inject] private CircuitCookieSnapshotReader CircuitCookieSnapshotReader { get; set; } = default!;

        [Inject] private IHttpContextAccessor HttpContextAccessor { get; set; } = default!;

        [Inject] private IEnumerable<ICircuitContextInitializer> CircuitContextInitializers { get; set; } = Array.Empty<ICircuitContextInitializer>();

        [Inject] private ILogger<AdminCircuitStateHost> Logger { get; set; } = default!;

        [Inject] private NavigationManager NavigationManager { get; set; } = default!;

        [Inject] private ICurrentBaseContext CurrentBaseContext { get; set; } = default!;

        [Inject] private ITenantSeedInjectionService TenantSeedInjectionService { get; set; } = default!;

        /// <summary>
        /// Protected Admin Blazor content.
        ///
        /// The child content is rendered only after Blazor circuit initialization succeeds.
        /// </summary>
        [Parameter] public RenderFragment? ChildContent { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Prerender pass: no circuit exists yet and the request is reachable through
            // IHttpContextAccessor, so only capture cookies and arrange for them to be persisted;
            // initialization is left to the interactive instance.
            if (!RendererInfo.IsInteractive)
            {
                HttpContext? httpContext = HttpContextAccessor.HttpContext;
                _circuitCookieSnapshot = CircuitCookieSnapshotReader.CaptureFromRequest(httpContext);
                _persistenceSubscription = PersistentComponentState.RegisterOnPersisting(PersistInitialStateAsync);
                _hasPersistenceSubscription = true;
                return;
            }

            // Interactive pass: TryTakeFromJson returns the dictionary written by
            // PersistInitialStateAsync during prerender; when no entry exists, the empty snapshot
            // from the field initializer remains.
            if (PersistentComponentState.TryTakeFromJson<Dictionary<string, string>>(
                    CircuitCookiePersistentStateKey,
                    out Dictionary<string, string>? persistedValues)
                && persistedValues != null)
            {
                _circuitCookieSnapshot = new CircuitCookieSnapshot(persistedValues);
            }

            // The cookie context is set and culture applied before InitializeAsync, so the
            // initializer and anything it resolves already see the captured values.
            RestoreCircuitCookieContext();
            CultureSnapshotApplier.Apply(_circuitCookieSnapshot);
            await InitializeAsync();
        }

        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs after every render, including the prerender one; passing IsInteractive keeps
            // the forced navigation from being attempted outside a live circuit.
            StartMissingTenantNavigationIfRequired(RendererInfo.IsInteractive);
            return Task.CompletedTask;
        }

        private Task PersistInitialStateAsync()
        {
            // Copies the snapshot values into a new ordinal Dictionary, the same type the
            // interactive side asks TryTakeFromJson to deserialize.
            PersistentComponentState.PersistAsJson(
                CircuitCookiePersistentStateKey,
                new Dictionary<string, string>(_circuitCookieSnapshot.Values, StringComparer.Ordinal));
            return Task.CompletedTask;
        }

        private void RestoreCircuitCookieContext()
        {
            CircuitCookieContext.Set(_circuitCookieSnapshot);
        }

        /// <summary>
        /// Runs the base initializer with the snapshot, then, only on success, the consumer
        /// initializers and the tenant seed check, and finally stores the mapped render state. Any
        /// exception other than disposal cancellation becomes RetryableError; disposal cancellation
        /// leaves the state untouched.
        /// </summary>
        private async Task InitializeAsync()
        {
            try
            {
                AdminCircuitInitializationResult result = await AdminCircuitInitializer.EnsureInitializedAsync(
                    _circuitCookieSnapshot,
                    _disposeCancellationSource.Token);

                // The component may have been disposed while awaiting; stop before touching
                // navigation or render state.
                if (_disposed)
                {
                    return;
                }

                // Consumer failures are logged and stop later consumers but do not change the
                // outcome: with IsInitialized true, GetRenderState still returns Initialized.
                if (result?.IsInitialized == true)
                {
                    await RunConsumerContextInitializersAsync();

                    if (_disposed)
                    {
                        return;
                    }

                    // Runs only for a successful base result, and before the render state is
                    // stored.
                    StartTenantSeedNavigationIfRequired();
                }

                _renderState = GetRenderState(result);
            }
            catch (OperationCanceledException) when (_disposeCancellationSource.IsCancellationRequested)
            {
                // The Blazor component is disposed because the user navigated away or the circuit closed.
            }
            catch (Exception)
            {
                _renderState = AdminCircuitStateHostRenderState.RetryableError;
            }
        }

        private async Task RunConsumerContextInitializersAsync()
        {
            // Skips the whole pass when disposal has already been requested.
            if (_disposeCancellationSource.IsCancellationRequested)
            {
                return;
            }

            // Ordering is built before any initializer runs, so one invalid SortOrder or a failure
            // while reading the initializers means none of them run.
            if (!TryGetOrderedConsumerInitializers(out List<(ICircuitContextInitializer Initializer, double SortOrder, string AssemblyName, string TypeName)>? orderedInitializers))
            {
                return;
            }

            foreach ((ICircuitContextInitializer orderedInitializer, double sortOrder, _, string typeName) in orderedInitializers!)
            {
                // Checked between initializers so disposal stops the sequence before the next one
                // starts.
                if (_disposeCancellationSource.IsCancellationRequested)
                {
                    return;
                }

                try
                {
                    await orderedInitializer.InitializeAsync(_circuitCookieSnapshot, _disposeCancellationSource.Token);
                }
                catch (OperationCanceledException) when (_disposeCancellationSource.IsCancellationRequested)
                {
                    return;
                }
                catch (Exception ex)
                {
                    // The failing initializer is logged with its type name and SortOrder, and the
                    // loop ends, so the initializers after it in the order are skipped.
                    Logger.LogError(
                        ex,
                        "Consumer circuit context initializer {InitializerType} with SortOrder {SortOrder} failed after Base circuit initialization. Consumer initialization was stopped.",
                        typeName,
                        sortOrder);
                    return;
                }
            }
        }

        /// <summary>
        /// Builds the ordered consumer list, returning false with a null list if any SortOrder is
        /// invalid or enumerating or inspecting the initializers throws. Ties on SortOrder are
        /// broken by assembly name, then full type name, both ordinal, so order does not depend on
        /// registration: two initializers with SortOrder 10 from assemblies A and B run A first.
        /// </summary>
        private bool TryGetOrderedConsumerInitializers(
            out List<(ICircuitContextInitializer Initializer, double SortOrder, string AssemblyName, string TypeName)>? orderedInitializers)
        {
            orderedInitializers = new List<(ICircuitContextInitializer Initializer, double SortOrder, string AssemblyName, string TypeName)>();
            // Remembers the initializer being processed so the catch block can log its type if
            // reading SortOrder or the assembly name throws.
            ICircuitContextInitializer? currentInitializer = null;

            try
            {
                foreach (ICircuitContextInitializer initializer in CircuitContextInitializers)
                {
                    currentInitializer = initializer;
                    Type initializerType = initializer.GetType();
                    double sortOrder = initializer.SortOrder;
                    string typeName = initializerType.FullName ?? string.Empty;

                    // A single invalid value discards the whole list rather than skipping that one
                    // initializer.
                    if (!IsValidSortOrder(sortOrder))
                    {
                        Logger.LogError(
                            "Consumer circuit context initializer {InitializerType} has invalid SortOrder {SortOrder}. Consumer initialization was stopped.",
                            typeName,
                            sortOrder);
                        orderedInitializers = null;
                        return false;
                    }

                    orderedInitializers.Add((
                        initializer,
                        sortOrder,
                        initializerType.Assembly.GetName().Name ?? string.Empty,
                        typeName));
                }

                orderedInitializers = orderedInitializers
                    .OrderBy(initializer => initializer.SortOrder)
                    .ThenBy(initializer => initializer.AssemblyName, StringComparer.Ordinal)
                    .ThenBy(initializer => initializer.TypeName, StringComparer.Ordinal)
                    .ToList();

                return true;
            }
            catch (OperationCanceledException) when (_disposeCancellationSource.IsCancellationRequested)
            {
                orderedInitializers = null;
                return false;
            }
            catch (Exception ex)
            {
                Logger.LogError(
                    ex,
                    "Consumer circuit context initializer {InitializerType} failed during preparation. Consumer initialization was stopped.",
                    currentInitializer?.GetType().FullName ?? string.Empty);
                orderedInitializers = null;
                return false;
            }
        }

        private static bool IsValidSortOrder(double sortOrder)
        {
            // Accepts only positive finite numbers: 0, negatives, NaN (which fails the >
            // comparison) and both infinities are rejected, while 0.5 and 100 pass.
            return sortOrder > 0d && double.IsFinite(sortOrder);
        }

        /// <summary>
        /// Bound to the Try again button. The guard ignores clicks that arrive after the state has
        /// moved on or after disposal, and Loading is set first so a render during the await shows
        /// the loading status instead of the error.
        /// </summary>
        private async Task RetryAsync()
        {
            if (_renderState != AdminCircuitStateHostRenderState.RetryableError || _disposed)
            {
                return;
            }

            _renderState = AdminCircuitStateHostRenderState.Loading;
            await InitializeAsync();
        }

        private void Reload()
        {
            // A forced reload of the current URI starts a new HTTP request, so prerender captures
            // the cookies again and a new circuit is built.
            NavigationManager.NavigateTo(NavigationManager.Uri, forceLoad: true);
        }

        private void StartMissingTenantNavigationIfRequired(bool isInteractive)
        {
            if (!isInteractive
                || _disposed
                || _tenantSelectionNavigationAttempted
                || _renderState != AdminCircuitStateHostRenderState.MissingTenant)
            {
                return;
            }

            // The flag is set before the return URL is built, so a URL that cannot be made local
            // is logged once and not retried on later renders.
            _tenantSelectionNavigationAttempted = true;
            string returnUrl = GetLocalReturnUrl(NavigationManager.Uri);
            if (string.IsNullOrEmpty(returnUrl))
            {
                Logger.LogError("Could not create a local return URL for MissingTenant navigation.");
                return;
            }

            // Full page load to the tenant chooser with the current path and query escaped as
            // returnUrl; for example /admin/blazor/orders?page=2 becomes
            // returnUrl=%2Fadmin%2Fblazor%2Forders%3Fpage%3D2.
            string destinationUri = "/Admin/AccountLocal/ChooseTenantSignedIn?returnUrl=" + Uri.EscapeDataString(returnUrl);
            NavigationManager.NavigateTo(destinationUri, forceLoad: true);
        }

        private void StartTenantSeedNavigationIfRequired()
        {
            // Skipped when already attempted, when the base context is not initialized, when the
            // current page is already the seed page (which would otherwise redirect to itself) or
            // when the service reports no seed is needed; short-circuiting means the service is
            // asked only after the other checks pass.
            if (_disposed
                || _tenantSeedNavigationAttempted
                || !CurrentBaseContext.IsInitialized
                || IsTenantSeedPage()
                || !TenantSeedInjectionService.ShouldShowStartupSeed(CurrentBaseContext.TenantId))
            {
                return;
            }

            _tenantSeedNavigationAttempted = true;
            NavigationManager.NavigateTo("/admin/blazor/tenant-seed", forceLoad: true);
        }

        private bool IsTenantSeedPage()
        {
            // Compares only the absolute path, ignoring case, query and fragment, so
            // /Admin/Blazor/Tenant-Seed?x=1 also counts as the seed page.
            Uri currentUri = new Uri(NavigationManager.Uri);
            return currentUri.AbsolutePath.Equals(
                "/admin/blazor/tenant-seed",
                StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reduces the current absolute URI to its path and query; returns empty when it does not
        /// parse as absolute or the result is not local.
        /// </summary>
        private static string GetLocalReturnUrl(string absoluteUri)
        {
            if (!Uri.TryCreate(absoluteUri, UriKind.Absolute, out Uri? uri))
            {
                return string.Empty;
            }

            string pathAndQuery = uri.PathAndQuery;
            if (!IsLocalReturnUrl(pathAndQuery))
            {
                return string.Empty;
            }

            return pathAndQuery;
        }

        private static bool IsLocalReturnUrl(string returnUrl)
        {
            // Local means starting with a single '/': "/" and "/admin?x=1" pass, while
            // "//host/path" and "/\host" are rejected because browsers can read them as references
            // to another host.
            return !string.IsNullOrEmpty(returnUrl)
                && returnUrl[0] == '/'
                && (returnUrl.Length == 1 || (returnUrl[1] != '/' && returnUrl[1] != '\\'));
        }

        private static bool ShouldRenderChildContent(AdminCircuitStateHostRenderState renderState)
        {
            // LoginRequired also renders child content, so the unauthenticated case is handled by
            // the child content rather than by this host.
            return renderState == AdminCircuitStateHostRenderState.Initialized
                || renderState == AdminCircuitStateHostRenderState.LoginRequired;
        }

        private static AdminCircuitStateHostRenderState GetRenderState(AdminCircuitInitializationResult? result)
        {
            // A missing result or a Cancelled failure keeps the loading state rather than showing
            // an error.
            if (result is null || result.FailureReason == AdminCircuitInitializationFailureReason.Cancelled)
            {
                return AdminCircuitStateHostRenderState.Loading;
            }

            if (result.IsInitialized)
            {
                return AdminCircuitStateHostRenderState.Initialized;
            }

            if (result.FailureReason == AdminCircuitInitializationFailureReason.UserNotAuthenticated)
            {
                return AdminCircuitStateHostRenderState.LoginRequired;
            }

            // Checked after the authentication case, so an unauthenticated user gets LoginRequired
            // even if the result also asks for tenant selection.
            if (result.RequiresTenantSelection)
            {
                return AdminCircuitStateHostRenderState.MissingTenant;
            }

            // Only RollbackFailed is terminal and needs a page reload; every other remaining
            // failure can be retried in the same circuit.
            return result.FailureReason == AdminCircuitInitializationFailureReason.RollbackFailed
                ? AdminCircuitStateHostRenderState.TerminalError
                : AdminCircuitStateHostRenderState.RetryableError;
        }

        /// <summary>
        /// Idempotent: _disposed is set first so pending continuations see it, the token is
        /// cancelled before its source is disposed, and the persistence registration is released
        /// only when the prerender path created one.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            _disposeCancellationSource.Cancel();
            if (_hasPersistenceSubscription)
            {
                _persistenceSubscription.Dispose();
            }

            _disposeCancellationSource.Dispose();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Each branch uses its own range of sequence numbers, so the renderer's diff does not
            // pair frames from different states.
            if (ShouldRenderChildContent(_renderState))
            {
                builder.AddContent(0, ChildContent);
                return;
            }

            if (_renderState == AdminCircuitStateHostRenderState.MissingTenant)
            {
                builder.AddMarkupContent(1, "<div class=\"pelvetix-admin-circuit-loading\" role=\"status\">Redirecting</div>");
                return;
            }

            if (_renderState == AdminCircuitStateHostRenderState.RetryableError)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "pelvetix-admin-circuit-error");
                builder.AddAttribute(4, "role", "alert");
                builder.AddMarkupContent(5, "<p>Admin session could not be initialized.</p>");
                builder.OpenElement(6, "button");
                builder.AddAttribute(7, "type", "button");
                builder.AddAttribute(8, "onclick", EventCallback.Factory.Create(this, RetryAsync));
                builder.AddContent(9, "Try again");
                builder.CloseElement();
                builder.CloseElement();
                return;
            }

            if (_renderState == AdminCircuitStateHostRenderState.TerminalError)
            {
                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "pelvetix-admin-circuit-error");
                builder.AddAttribute(12, "role", "alert");
                builder.AddMarkupContent(13, "<p>Admin session is in an unsafe state. Reload the page to continue.</p>");
                builder.OpenElement(14, "button");
                builder.AddAttribute(15, "type", "button");
                builder.AddAttribute(16, "onclick", EventCallback.Factory.Create(this, Reload));
                builder.AddContent(17, "Reload page");
                builder.CloseElement();
                builder.CloseElement();
                return;
            }

            builder.AddMarkupContent(18, "<div class=\"pelvetix-admin-circuit-loading\" role=\"status\">Loading…</div>");
        }

        private enum AdminCircuitStateHostRenderState
        {
            Loading = 0,
            Initialized = 1,
            LoginRequired = 2,
            MissingTenant = 3,
            RetryableError = 4,
            TerminalError = 5,
        }
    }
}
