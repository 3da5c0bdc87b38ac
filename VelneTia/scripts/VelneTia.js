// The visitor's chat window: polls the web service, shows lines and status, sends lines, and
// shows the waiting and rating popups. The page writes chatBox, chatWindowId, modalWindowId,
// surveyWindowId, doSurvey, ratingControlId, chatPollInterval and cid.
var velneTia_OperatorJoined = false;
var velneTia_Closed = false;
var velneTia_SkipUnload = false;
var velneTia_Rated = false;

function velneTia_Append(html) {
    var w = $get(chatWindowId);
    w.innerHTML += html;
    w.scrollTop = w.scrollHeight;
}

// Popups are created when the page has loaded, which a poll's answer can come before.
function velneTia_Popup(id, show) {
    var popup = $find(id);
    if (popup)
        show ? popup.show() : popup.hide();
}

function velneTia_EnableControl(id, enabled) {
    $get(id).disabled = !enabled;
    if (enabled)
        $get(id).focus();
}

function velneTia_PollServer() {
    var typing = $get(chatBox) != null && $get(chatBox).value.length > 0;
    VelneTia.VelneTiaWebService.VelneTiaPoll(cid, typing, velneTia_PollSuccess, velneTia_PollFailed);
}

function velneTia_PollSuccess(r) {
    if (r.TopStatusMessage)
        velneTia_Append(r.TopStatusMessage);
    for (var i = 0; i < r.NewChatLines.length; i++)
        velneTia_Append(r.NewChatLines[i]);
    if (r.OperatorJoined && !velneTia_OperatorJoined) {
        velneTia_OperatorJoined = true;
        velneTia_Popup(modalWindowId, false);
        velneTia_EnableControl(chatBox, true);
    }
    $get('velneTiaStatus').innerHTML = r.OperatorJoined && r.OperatorTyping ? r.OperatorName + ' is typing...' : '';
    if (r.UserWaiting)
        velneTia_Popup(modalWindowId, true);
    if (r.Requeued) {
        if (r.BottomStatusMessage)
            velneTia_Append(r.BottomStatusMessage);
        velneTia_OperatorJoined = false;
        velneTia_EnableControl(chatBox, false);
    }
    if (r.ChatClosed) {
        velneTia_Closed = true;
        velneTia_Append(r.BottomStatusMessage);
        velneTia_EnableControl(chatBox, false);
        return;
    }
    window.setTimeout(velneTia_PollServer, chatPollInterval);
}

function velneTia_PollFailed(error) {
    window.setTimeout(velneTia_PollServer, chatPollInterval * 2);
}

function velneTia_HandleKeyPress(e) {
    if (e.charCode != 13 && e.keyCode != 13)
        return;
    if (e.shiftKey)
        return;
    e.preventDefault();
    var box = $get(chatBox);
    var text = box.value;
    if (text.replace(/\s/g, '').length == 0 || box.disabled)
        return;
    box.value = '';
    VelneTia.VelneTiaWebService.VelneTia_Chat(cid, '', text, function (r) { velneTia_Append(r.ChatLine); });
}

function velneTia_ContinueWaiting() {
    VelneTia.VelneTiaWebService.VelneTiaContinueWaiting(cid, function () { velneTia_Popup(modalWindowId, false); });
}

// The leave-a-message button posts the page back; that is no leaving of the chat.
function velneTia_SendMailPostback(id, arg) {
    velneTia_SkipUnload = true;
}

function velneTia_SetupSurveyOnUnload() {
    Sys.Application.add_load(function () {
        $find(ratingControlId).add_Rated(function (sender) {
            velneTia_Rated = true;
            VelneTia.VelneTiaWebService.VelneTiaRateChat(cid, sender.get_Rating());
        });
    });
    window.onbeforeunload = function () {
        if (velneTia_SkipUnload || velneTia_Rated || !(velneTia_OperatorJoined || velneTia_Closed))
            return;
        velneTia_Popup(surveyWindowId, true);
        return 'Please rate this chat before you leave.';
    };
}

function velneTia_CloseSurvey() {
    velneTia_Popup(surveyWindowId, false);
}

function velneTia_SetupTranscriptOnUnload() {
    window.onbeforeunload = function () {
        if (velneTia_SkipUnload || !(velneTia_OperatorJoined || velneTia_Closed))
            return;
        velneTia_Append("<a href='VelneTiaLogFileHandler.ashx?cid=" + cid + "' target='_blank'>Chat transcript</a>");
        return 'Your chat transcript is linked in the chat window.';
    };
}

function velneTia_OpenWindow(url) {
    window.open(decodeURIComponent(url), '_blank');
}

if (typeof (Sys) !== 'undefined')
    Sys.Application.notifyScriptLoaded();
