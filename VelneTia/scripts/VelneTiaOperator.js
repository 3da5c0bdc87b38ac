// The operator console: polls the web service, fills the tabs, keeps one chat window per joined
// chat, and runs the shortcut, requeue, away, logout, operator-chat and plugin commands. The page
// registers chatPollInterval, velneTia_Shortcuts, velneTia_OperatorName and the popups' ids.
var velneTia_Chats = {};
var velneTia_ActiveChatId = null;
var velneTia_RequeueChatId = null;
var velneTia_PluginChatId = null;
var velneTia_ShortcutEditHotkey = null;
var velneTia_NumPendingChats = 0;
var velneTia_Away = false;
var velneTiaTranscriptUrl;
var velneTia_FooterId;
var hmBootstrap;

function velneTia_Operator_PollServer() {
    var chats = [];
    for (var id in velneTia_Chats)
        if (!velneTia_Chats[id].ended)
            chats.push({ ChatId: id, IsTyping: $get('chatBox_' + id).value.length > 0 });
    VelneTia.VelneTiaWebService.OperatorPoll(chats, velneTia_Operator_PollSuccess, velneTia_Operator_PollFailed);
}

function velneTia_Operator_PollFailed(error) {
    // A session that has ended shows the login form again.
    if (error.get_exceptionType && error.get_exceptionType() == 'VelneTia.VelneTiaException') {
        window.location = window.location;
        return;
    }
    window.setTimeout(velneTia_Operator_PollServer, chatPollInterval * 2);
}

function velneTia_Operator_PollSuccess(r) {
    if (r.PendingChatsChanged)
        $get('pendingChatsContainer').innerHTML = r.PendingChats;
    if (r.CurrentChatsChanged)
        $get('currentChatsContainer').innerHTML = r.CurrentChats;
    if (r.EndedChatsChanged)
        $get('endedChatsContainer').innerHTML = r.EndedChats;
    if (r.AbandonedChatsChanged)
        $get('abandonedChatsContainer').innerHTML = r.AbandonedChats;
    if (r.ReferringUrlsChanged)
        $get('referringUrlsContainer').innerHTML = r.ReferringUrls;
    if (r.ShortcutsChanged) {
        $get(velneTia_ShortcutContainerId).innerHTML = r.Shortcuts;
        velneTia_Shortcuts = r.ShortcutsObj;
    }
    if (r.NumPendingChats > velneTia_NumPendingChats)
        window.open('../VelneTiaAttention.aspx', 'velneTiaAttention', 'width=300,height=200');
    velneTia_NumPendingChats = r.NumPendingChats;
    if (r.SetAway != velneTia_Away) {
        velneTia_Away = r.SetAway;
        $find(velneTia_SetAwayId)[velneTia_Away ? 'show' : 'hide']();
    }
    for (var i = 0; i < r.OperatorChats.length; i++) {
        var c = r.OperatorChats[i];
        var chat = velneTia_Chats[c.ChatId] || velneTia_OpenChatWindow(c.ChatId, c.OperatorId, c.Subject, c.UserName);
        if (c.NewChatLines)
            for (var j = 0; j < c.NewChatLines.length; j++)
                velneTia_AppendChatLine(c.ChatId, c.NewChatLines[j]);
        if (c.StatusMessage)
            velneTia_AppendChatLine(c.ChatId, c.StatusMessage);
        $get('chatStatus_' + c.ChatId).innerHTML = c.UserTyping ? c.UserName + ' is typing...' : '';
        if (c.ChatEnded)
            velneTia_ChatEnded(c.ChatId);
    }
    if (r.OperatorChatLines)
        for (var k = 0; k < r.OperatorChatLines.length; k++)
            velneTia_AppendHtml('operatorChatLines', r.OperatorChatLines[k]);
    window.setTimeout(velneTia_Operator_PollServer, chatPollInterval);
}

function velneTia_AppendHtml(id, html) {
    var w = $get(id);
    w.innerHTML += html;
    w.scrollTop = w.scrollHeight;
}

function velneTia_AppendChatLine(chatId, html) {
    velneTia_AppendHtml('chatLines_' + chatId, html);
}

function velneTia_OpenChatWindow(chatId, operatorId, subject, requestor) {
    var div = document.createElement('div');
    div.id = 'chat_' + chatId;
    div.className = 'VelneTia_Operator_ChatWindow';
    var commands = "<img src='" + closeWindowUrl + "' title='End chat' onclick=\"velneTia_EndChat('" + chatId + "');\" />" +
        "<img src='" + requeueUrl + "' title='Requeue chat' onclick=\"velneTia_RequeueChat('" + chatId + "');\" />";
    if (usePlugins)
        commands += "<img src='" + pluginsUrl + "' title='Plugins' onclick=\"velneTia_PluginMenu('" + chatId + "');\" />";
    div.innerHTML = "<div class='VelneTia_Operator_ChatHeader'>" + requestor + " - " + subject + " " + commands + "</div>" +
        "<div id='chatLines_" + chatId + "' class='VelneTia_ChatWindow'></div>" +
        "<div id='chatStatus_" + chatId + "' class='VelneTia_TypingStatus'></div>" +
        "<textarea id='chatBox_" + chatId + "' rows='2' class='VelneTia_ChatBox'></textarea>";
    $get('chatsContainer').appendChild(div);
    var box = $get('chatBox_' + chatId);
    $addHandler(box, 'keydown', function (e) { velneTia_ChatKeydown(e, chatId); });
    $addHandler(box, 'keypress', function (e) { velneTia_ChatKeypress(e, chatId); });
    $addHandler(box, 'focus', function () { velneTia_ActiveChatId = chatId; });
    velneTia_ActiveChatId = chatId;
    velneTia_Chats[chatId] = { operatorId: operatorId, ended: false };
    resizeChatContainer();
    return velneTia_Chats[chatId];
}

function velneTia_CloseChatWindow(chatId) {
    var div = $get('chat_' + chatId);
    div.parentNode.removeChild(div);
    delete velneTia_Chats[chatId];
}

function velneTia_ChatEnded(chatId) {
    velneTia_Chats[chatId].ended = true;
    $get('chatBox_' + chatId).disabled = true;
}

function velneTia_ChatKeydown(e, chatId) {
    // Ctrl+Shift+hotkey puts the shortcut's text in the box; the key's code, as no character comes with Ctrl.
    if (!e.ctrlKey || !e.shiftKey)
        return;
    var box = $get('chatBox_' + chatId);
    var key = String.fromCharCode(e.keyCode);
    for (var i = 0; i < velneTia_Shortcuts.length; i++)
        if (velneTia_Shortcuts[i].Hotkey.toLowerCase() == key.toLowerCase()) {
            box.value += velneTia_Shortcuts[i].Text;
            e.preventDefault();
        }
}

function velneTia_ChatKeypress(e, chatId) {
    var box = $get('chatBox_' + chatId);
    if ((e.charCode != 13 && e.keyCode != 13) || e.shiftKey)
        return;
    e.preventDefault();
    var text = box.value;
    if (text.replace(/\s/g, '').length == 0 || box.disabled)
        return;
    box.value = '';
    VelneTia.VelneTiaWebService.VelneTia_Chat(chatId, velneTia_Chats[chatId].operatorId, text,
        function (r) { velneTia_AppendChatLine(chatId, r.ChatLine); });
}

function velneTia_JoinChat(chatId, operatorId) {
    VelneTia.VelneTiaWebService.JoinChat(chatId, operatorId, function (r) {
        if (!velneTia_Chats[r.cid])
            velneTia_OpenChatWindow(r.cid, r.oid, r.Subject, r.Requestor);
    }, function (error) { alert(error.get_message()); });
}

function velneTia_EndChat(chatId) {
    if (velneTia_Chats[chatId].ended) {
        velneTia_CloseChatWindow(chatId);
        return;
    }
    if (!confirm('Do you want to end this chat?'))
        return;
    VelneTia.VelneTiaWebService.EndChat(chatId, velneTia_Chats[chatId].operatorId, function (message) {
        velneTia_AppendChatLine(chatId, "<div class='VelneTia_StatusMessage'>" + message + "</div>");
        velneTia_ChatEnded(chatId);
    });
}

function velneTia_RequeueChat(chatId) {
    velneTia_RequeueChatId = chatId;
    $get(velneTia_RequeueQuestionBoxId).value = '';
    $find(velneTia_RequeueId).show();
    $get(velneTia_RequeueQuestionBoxId).focus();
}

function velneTia_Operator_Requeue() {
    var question = $get(velneTia_RequeueQuestionBoxId).value, validator = $get(velneTia_RequeueQuestionValidatorId);
    if (validator)
        validator.style.visibility = question.length == 0 ? 'visible' : 'hidden';
    if (question.length == 0)
        return;
    var chatId = velneTia_RequeueChatId;
    VelneTia.VelneTiaWebService.RequeueChat(chatId, velneTia_Chats[chatId].operatorId, question, function () {
        $find(velneTia_RequeueId).hide();
        velneTia_CloseChatWindow(chatId);
    });
}

function velneTia_Operator_RequeueQuestionKeypress(e) {
    if (e.charCode == 13 || e.keyCode == 13) {
        e.preventDefault();
        velneTia_Operator_Requeue();
    }
}

function velneTia_ViewChatTranscript(chatId, operatorId) {
    window.open(velneTiaTranscriptUrl + '?cid=' + chatId, '_blank', 'width=600,height=500,scrollbars=yes,resizable=1');
}

function velneTia_Operator_ShortcutClick(hotkey) {
    if (!velneTia_ActiveChatId || !$get('chatBox_' + velneTia_ActiveChatId))
        return;
    for (var i = 0; i < velneTia_Shortcuts.length; i++)
        if (velneTia_Shortcuts[i].Hotkey == hotkey)
            $get('chatBox_' + velneTia_ActiveChatId).value += velneTia_Shortcuts[i].Text;
    $get('chatBox_' + velneTia_ActiveChatId).focus();
}

function velneTia_AddShortcut() {
    velneTia_ShortcutEditHotkey = null;
    $get('shortcutHotkey').value = '';
    $get('shortcutText').value = '';
    $find(velneTia_ShortcutPanelId).show();
}

function velneTia_EditShortcut(hotkey) {
    velneTia_ShortcutEditHotkey = hotkey;
    $get('shortcutHotkey').value = hotkey;
    for (var i = 0; i < velneTia_Shortcuts.length; i++)
        if (velneTia_Shortcuts[i].Hotkey == hotkey)
            $get('shortcutText').value = velneTia_Shortcuts[i].Text;
    $find(velneTia_ShortcutPanelId).show();
}

function velneTia_SaveShortcut() {
    var hotkey = $get('shortcutHotkey').value, text = $get('shortcutText').value;
    if (hotkey.length == 0 || text.length == 0)
        return;
    VelneTia.VelneTiaWebService.AddEditShortcut(hotkey, text, velneTia_ShortcutEditHotkey != null, velneTia_ShortcutEditHotkey,
        function () { $find(velneTia_ShortcutPanelId).hide(); });
}

function velneTia_DeleteShortcut(hotkey) {
    if (confirm('Do you want to delete the shortcut [' + hotkey + ']?'))
        VelneTia.VelneTiaWebService.DeleteShortcut(hotkey);
}

function velneTia_Operator_SetOperatorAway(operatorName) {
    if (confirm('Set ' + operatorName + ' as away?'))
        VelneTia.VelneTiaWebService.SetOperatorAway(operatorName);
}

function velneTia_Operator_ComeBack() {
    VelneTia.VelneTiaWebService.ChangeStatus();
}

function velneTia_Operator_NameHover(element, out) {
    element.style.textDecoration = out ? 'none' : 'underline';
    element.style.cursor = 'pointer';
}

function velneTia_Operator_OperatorChatKeypress(e) {
    if ((e.charCode != 13 && e.keyCode != 13) || e.shiftKey)
        return;
    e.preventDefault();
    var box = $get('operatorChatBox'), text = box.value;
    if (text.replace(/\s/g, '').length == 0)
        return;
    box.value = '';
    VelneTia.VelneTiaWebService.OperatorChat(text, function (html) { velneTia_AppendHtml('operatorChatLines', html); });
}

function velneTia_Logout() {
    $find(velneTia_LogoutPanelId).show();
}

function velneTia_Operator_LogoutConfirmed() {
    VelneTia.VelneTiaWebService.LogoutOperator(function () { window.location = window.location; });
}

function velneTia_PluginMenu(chatId) {
    velneTia_PluginChatId = chatId;
    var menu = $get(pluginPanelId);
    if (menu.parentNode.id != 'pluginMenuHolder')
        $get('pluginMenuHolder').appendChild(menu);
    menu.style.display = '';
    $find(velneTia_PluginPanelId).show();
}

function velneTia_PluginMenu_ItemOver(element, over) {
    element.style.backgroundColor = over ? '#dde' : '';
    element.style.cursor = 'pointer';
}

function velneTia_PluginMenu_ItemClick(plugin, action) {
    $find(velneTia_PluginPanelId).hide();
    window.open('controlhandler.aspx?c=' + velneTia_PluginChatId + '&p=' + encodeURIComponent(plugin) + '&a=' + encodeURIComponent(action),
        '_blank', 'width=700,height=600,scrollbars=yes,resizable=1');
}

function velneTia_OpenWindow(url) {
    window.open(decodeURIComponent(url), '_blank');
}

function resizeChatContainer() {
    var container = $get('chatsContainer');
    if (container)
        container.style.height = Math.max(200, document.documentElement.clientHeight - 420) + 'px';
}

if (typeof (Sys) !== 'undefined')
    Sys.Application.notifyScriptLoaded();
