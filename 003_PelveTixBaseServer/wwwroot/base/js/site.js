// Script of the Blazor pages: the global functions they call through IJSRuntime.
(function () {
    var configKey = 'PelveTix.ThemeConfig';

    function readConfig() {
        try {
            return JSON.parse(sessionStorage.getItem(configKey)) || {};
        } catch (e) {
            return {};
        }
    }

    // Sets one attribute of the html element, e.g. data-layout="topnav" or data-menu-color="light".
    window.updateHtmlAttributes = function (name, value) {
        document.documentElement.setAttribute(name, value);
    };

    // Applies the theme settings chosen in the customizer this session, and wires its radio
    // inputs (name = html attribute, value = its value) and its reset button.
    window.loadConfig = function () {
        var config = readConfig();
        Object.keys(config).forEach(function (name) {
            window.updateHtmlAttributes(name, config[name]);
        });
        document.querySelectorAll('#theme-settings-offcanvas input[type=radio]').forEach(function (input) {
            input.checked = document.documentElement.getAttribute(input.name) === input.value;
            input.onchange = function () {
                config[input.name] = input.value;
                sessionStorage.setItem(configKey, JSON.stringify(config));
                window.updateHtmlAttributes(input.name, input.value);
            };
        });
        var reset = document.getElementById('reset-layout');
        if (reset) {
            reset.onclick = function () {
                sessionStorage.removeItem(configKey);
                location.reload();
            };
        }
    };

    // Page widgets that need no vendor script: close buttons (data-dismissible names the element
    // they remove) and counters (a span shows its data-target value).
    window.loadApps = function () {
        document.querySelectorAll('[data-dismissible]').forEach(function (button) {
            button.onclick = function () {
                var target = document.querySelector(button.getAttribute('data-dismissible'));
                if (target) {
                    target.remove();
                }
            };
        });
        document.querySelectorAll('span[data-target]').forEach(function (counter) {
            counter.textContent = counter.getAttribute('data-target');
        });
    };

    window.toggleSidebar = function () {
        var html = document.documentElement;
        html.setAttribute('data-sidenav-size', html.getAttribute('data-sidenav-size') === 'condensed' ? 'default' : 'condensed');
    };

    window.toggleOnHoverSidebar = function () {
        var html = document.documentElement;
        html.setAttribute('data-sidenav-size', html.getAttribute('data-sidenav-size') === 'on-hover-active' ? 'on-hover' : 'on-hover-active');
    };

    window.scrollSidenavToTop = function () {
        var menu = document.querySelector('.sidenav-menu .scrollbar');
        if (menu) {
            menu.scrollTop = 0;
        }
    };

    // Keeps the sign-in fresh: once the interval has passed since the time stored in the cookie
    // timeKey (shared by all tabs), the cookie is renewed and the server asked to refresh the claims.
    window.RefreshLoginManager = {
        Init: function (timeKey, interval) {
            if (this.timer || !(interval > 0)) {
                return;
            }
            this.timer = setInterval(function () {
                var match = document.cookie.match('(?:^|; )' + timeKey + '=([^;]*)');
                if (match && Date.now() - Number(match[1]) < interval) {
                    return;
                }
                document.cookie = timeKey + '=' + Date.now() + '; path=/';
                fetch('/Admin/AccountLocal/KeepAliveLoginRefresh', { method: 'POST', credentials: 'same-origin' });
            }, interval);
        }
    };

    // The theme's page scripts (charts, tables, maps, editors, plugins) are vendor code that cannot
    // be shipped: the loader each page calls after importing its script is a blank placeholder.
    [
    'loadApiKeys', 'loadAppsApiKeys', 'loadAppsEmail', 'loadAppsKanban', 'loadAuthPassword',
    'loadAuthTwoFactor', 'loadChartApexBubble', 'loadChartsApexArea', 'loadChartsApexBar',
    'loadChartsApexBoxplot', 'loadChartsApexCandlestick', 'loadChartsApexColumn',
    'loadChartsApexFunnle', 'loadChartsApexHeatmap', 'loadChartsApexLine', 'loadChartsApexMixed',
    'loadChartsApexPie', 'loadChartsApexPolarArea', 'loadChartsApexRadar', 'loadChartsApextree',
    'loadComingSoon', 'loadCustomTable', 'loadDashboard', 'loadDashboard2', 'loadDashboard3',
    'loadDataTableAddRows', 'loadDataTableAjax', 'loadDataTableBasic',
    'loadDataTableCheckboxSelect', 'loadDataTableChildRows', 'loadDataTableExportData',
    'loadDataTableFixedHeader', 'loadDataTableJavascriptSource', 'loadDataTableRangeSearch',
    'loadDataTableRendering', 'loadDataTableScroll', 'loadDataTableSelect',
    'loadDataTableShowHideColumns', 'loadEchartsArea', 'loadEchartsBar', 'loadEchartsCandlestick',
    'loadEchartsGauge', 'loadEchartsGeomap', 'loadEchartsHeatmap', 'loadEchartsLine',
    'loadEchartsOther', 'loadEchartsPie', 'loadEchartsRadar', 'loadEchartsScatter',
    'loadEcommerceProduct', 'loadEcommerceProductViews', 'loadEcommerceReviews',
    'loadEcommerceSales', 'loadFlagListing', 'loadFormChoice', 'loadFormFileUpload',
    'loadFormQuilljs', 'loadFormSelect', 'loadFormTagify', 'loadFormWizard', 'loadIdleTimer',
    'loadLeaflet', 'loadMapsVector', 'loadMetrics', 'loadMiscGallery', 'loadMiscSweetAlert',
    'loadMiscTinycon', 'loadMiscTour', 'loadMiscTreeview', 'loadModal', 'loadNestable',
    'loadNotifications', 'loadPagesGallery', 'loadPassMeter', 'loadPdfViewer',
    'loadPluginsAnimation', 'loadPluginsClipboard', 'loadPluginsIdleTimer',
    'loadPluginsLoadingButton', 'loadPluginsNestable', 'loadPluginsPdfViewer',
    'loadPluginsSweetalerts', 'loadPluginsTextDiff', 'loadPluginsTinycon', 'loadPluginsTour',
    'loadPluginsTreeview', 'loadProductViews', 'loadQuill', 'loadSellerDetails', 'loadSummernote',
    'loadTextDiff', 'loadTwoFactor'
    ].forEach(function (name) {
        window[name] = window[name] || function () { };
    });
})();
