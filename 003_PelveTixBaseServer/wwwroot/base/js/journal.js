// Script of the journal view component (Areas/Admin/Views/Shared/Components/Journal/Default.cshtml):
// lists, pages, adds, edits and deletes entries through /Admin/Journal (embedded: /Admin/Embed/Journal*).
// The site ships no SignalR client, so the list is reloaded from the server every 15 seconds instead
// of on hub messages.
var JournalModule = (function () {
    var pageSize = 20;
    var pollMilliseconds = 15000;

    function create(options) {
        var container = document.getElementById(options.containerId);
        var list = document.getElementById('journalEntries-' + options.journalId);
        var modal = document.getElementById('journalEntryModal-' + options.journalId);
        var textarea = document.getElementById('mde-textarea-' + options.journalId);
        var title = document.getElementById('journalEntryModalLabel-' + options.journalId);
        var scroller = container.querySelector('.journal-entries-container');
        var loader = container.querySelector('.infinite-scroll-loader');
        var entries = [];
        var editingId = null;
        var loading = false;
        var allLoaded = false;

        function token() {
            var input = document.querySelector('input[name="__RequestVerificationToken"]');
            return input ? input.value : '';
        }

        // On the embed page the embedded user (tenant, user, token) goes with each request to the
        // Embed controller's journal actions, which check it in place of a sign-in.
        var embeddedUser = document.getElementById('journalEmbeddedUser');

        function request(method, action, values) {
            var body = new URLSearchParams(embeddedUser ? new FormData(embeddedUser) : undefined);
            Object.keys(values).forEach(function (key) { body.append(key, values[key]); });
            var url = (embeddedUser ? '/Admin/Embed/Journal' : '/Admin/Journal/') + action;
            var init = { method: method, credentials: 'same-origin' };
            if (method === 'GET') {
                url += '?' + body.toString();
            } else {
                body.append('__RequestVerificationToken', token());
                init.body = body;
            }
            return fetch(url, init).then(function (response) {
                return response.ok ? response.json() : response.text().then(function (text) { throw new Error(text || response.statusText); });
            });
        }

        function small(text) {
            var element = document.createElement('small');
            element.className = 'text-super-muted';
            element.textContent = text;
            return element;
        }

        function button(css, icon, entryTitle, entryId) {
            var element = document.createElement('button');
            element.type = 'button';
            element.className = 'btn btn-xs btn-default ' + css;
            element.title = entryTitle;
            element.setAttribute('data-id', entryId);
            element.innerHTML = '<i class="fa ' + icon + '"></i>' + entryTitle;
            return element;
        }

        // One li per entry, as the view renders them; times are shown as "yyyy-MM-dd HH:mm" (UTC).
        function render() {
            list.innerHTML = '';
            entries.forEach(function (entry) {
                var item = document.createElement('li');
                item.className = 'list-group-item';
                item.id = 'entry-' + entry.journalEntryId;
                var content = document.createElement('div');
                content.className = 'entry-content markdown-body';
                content.style.whiteSpace = 'pre-wrap';
                content.textContent = entry.markdownContent;
                var metadata = document.createElement('div');
                metadata.className = 'd-flex justify-content-between entry-metadata text-super-muted';
                metadata.appendChild(small(entry.createdByPersonDisplayName + ', ' + entry.createdUtc.slice(0, 16).replace('T', ' ')));
                if (entry.modifiedUtc.slice(0, 19) !== entry.createdUtc.slice(0, 19)) {
                    metadata.appendChild(document.createElement('br'));
                    metadata.appendChild(small('uppdaterad ' + entry.modifiedUtc.slice(0, 16).replace('T', ' ')));
                }
                if (entry.canEdit) {
                    metadata.appendChild(button('delete-btn', 'fa-trash', 'Remove', entry.journalEntryId));
                    metadata.appendChild(button('edit-btn', 'fa-pencil', 'Edit', entry.journalEntryId));
                }
                item.appendChild(content);
                item.appendChild(metadata);
                list.appendChild(item);
            });
        }

        // Reloads the newest entries, at least as many as are shown.
        function refresh() {
            return request('GET', 'Entries', { journalId: options.journalId, pageSize: Math.max(pageSize, entries.length) })
                .then(function (result) {
                    allLoaded = result.length < Math.max(pageSize, entries.length);
                    entries = result;
                    render();
                });
        }

        function loadMore() {
            if (loading || allLoaded || entries.length === 0) {
                return;
            }
            loading = true;
            loader.style.display = '';
            request('GET', 'Entries', { journalId: options.journalId, pageSize: pageSize, lastLoadedUtc: entries[entries.length - 1].createdUtc })
                .then(function (result) {
                    allLoaded = result.length < pageSize;
                    entries = entries.concat(result);
                    render();
                })
                .catch(function (error) { alert(error.message); })
                .finally(function () {
                    loading = false;
                    loader.style.display = 'none';
                });
        }

        function showModal(entry) {
            editingId = entry ? entry.journalEntryId : null;
            title.textContent = entry ? 'Edit entry' : 'New entry';
            textarea.value = entry ? entry.markdownContent : '';
            modal.style.display = 'block';
            modal.classList.add('in', 'show');
            textarea.focus();
        }

        function hideModal() {
            modal.style.display = 'none';
            modal.classList.remove('in', 'show');
        }

        function save() {
            var values = { journalId: options.journalId, markdownContent: textarea.value };
            if (editingId) {
                values.journalEntryId = editingId;
            }
            request('POST', editingId ? 'Edit' : 'Add', values)
                .then(function () {
                    hideModal();
                    return refresh();
                })
                .catch(function (error) { alert(error.message); });
        }

        function remove(entryId) {
            if (!confirm('Remove this entry?')) {
                return;
            }
            request('POST', 'Delete', { journalId: options.journalId, journalEntryId: entryId })
                .then(refresh)
                .catch(function (error) { alert(error.message); });
        }

        hideModal();
        // Until the first reload, show the entries the server rendered.
        list.querySelectorAll('.entry-content').forEach(function (content) {
            content.textContent = content.getAttribute('data-markdown');
        });

        container.querySelector('.open-modal').addEventListener('click', function () { showModal(null); });
        modal.querySelectorAll('[data-dismiss="modal"]').forEach(function (element) {
            element.addEventListener('click', hideModal);
        });
        modal.querySelector('.save-entry-btn').addEventListener('click', save);
        list.addEventListener('click', function (event) {
            var target = event.target.closest('button[data-id]');
            if (!target) {
                return;
            }
            var entryId = target.getAttribute('data-id');
            if (target.classList.contains('delete-btn')) {
                remove(entryId);
            } else if (target.classList.contains('edit-btn')) {
                showModal(entries.find(function (entry) { return entry.journalEntryId === entryId; }));
            }
        });
        scroller.addEventListener('scroll', function () {
            if (scroller.scrollTop + scroller.clientHeight >= scroller.scrollHeight - 20) {
                loadMore();
            }
        });

        refresh();
        setInterval(refresh, pollMilliseconds);
    }

    return { create: create };
})();
