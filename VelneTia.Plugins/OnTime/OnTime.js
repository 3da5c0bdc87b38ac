// The OnTime plugin's controls: the success message, and the incident form's customer and
// contact popups, which call OnTimePluginService. The controls register the popups' ids,
// afterMessageFunc and url.
var messagePopupId, afterMessageFunc, url;
var searchCustomerContactPopupId, hidCustomerId, addCustomerPopupId, addCustomerContactPopupId, searchCustomerPopupId;
var selectedCustomerId = 0, selectedCustomerName = '';

// The message's {0} is the new item's id or link; the link's own {0} places stand for quotes.
function showSuccessMessage(message) {
    $get('messageText').innerHTML = message.replace('{0}', url.replace(/\{0\}/g, "'"));
    $find(messagePopupId).show();
}

function hideMessage() {
    $find(messagePopupId).hide();
    if (afterMessageFunc)
        afterMessageFunc();
}

function closeWindow() {
    window.close();
}

function searchCustomerContacts() {
    VelneTia.Plugins.OnTime.OnTimePluginService.SearchCustomerContacts($get('contactSearchTerm').value,
        function (html) { $get('contactSearchResults').innerHTML = html; });
}

function searchCustomers() {
    VelneTia.Plugins.OnTime.OnTimePluginService.SearchCustomers($get('customerSearchTerm').value,
        function (html) { $get('customerSearchResults').innerHTML = html; });
}

function selectCustomerSearchResult(customerId, customerName) {
    selectedCustomerId = customerId;
    selectedCustomerName = customerName;
    $get('contactCompanyName').innerHTML = customerName;
    $find(searchCustomerPopupId).hide();
    $find(addCustomerContactPopupId).show();
}

function selectCustomerContactSearchResult(contactId, contactName) {
    $get(hidCustomerId).value = contactId;
    $get('customerContactName').innerHTML = contactName;
    $find(searchCustomerContactPopupId).hide();
}

function addCustomer() {
    var name = $get('customerCompanyName').value;
    VelneTia.Plugins.OnTime.OnTimePluginService.AddCustomer(name, $get('customerUrl').value, function () {
        $find(addCustomerPopupId).hide();
        $get('customerSearchTerm').value = name;
        $find(searchCustomerPopupId).show();
        searchCustomers();
    });
}

function addCustomerContact() {
    VelneTia.Plugins.OnTime.OnTimePluginService.AddCustomerContact($get('contactFirstName').value, $get('contactLastName').value,
        $get('contactEmail').value, selectedCustomerId, selectedCustomerName, function (result) {
            $find(addCustomerContactPopupId).hide();
            selectCustomerContactSearchResult(result.ContactId, result.ContactDisplayName);
        });
}

if (typeof (Sys) !== 'undefined')
    Sys.Application.notifyScriptLoaded();
