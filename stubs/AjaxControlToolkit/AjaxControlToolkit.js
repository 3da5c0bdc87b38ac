// Stand-in for the AjaxControlToolkit's client side: only the behaviours that the site's and the
// plugin's scripts use, each doing its plain job.
Type.registerNamespace('AjaxControlToolkit');

AjaxControlToolkit.property = function (type, name) {
    type.prototype['get_' + name] = function () { return this['_' + name]; };
    type.prototype['set_' + name] = function (value) { this['_' + name] = value; };
};

// Shows the popup panel centred over a grey background, and hides it again.
AjaxControlToolkit.ModalPopupBehavior = function (element) {
    AjaxControlToolkit.ModalPopupBehavior.initializeBase(this, [element]);
};
AjaxControlToolkit.ModalPopupBehavior.prototype = {
    initialize: function () {
        AjaxControlToolkit.ModalPopupBehavior.callBaseMethod(this, 'initialize');
        this._popup = $get(this._popupControlID);
        this._popup.style.display = 'none';
        this._background = document.createElement('div');
        this._background.style.cssText = 'display: none; position: fixed; left: 0; top: 0; width: 100%; height: 100%; z-index: 10000; background-color: gray; opacity: 0.5;';
        this._popup.parentNode.appendChild(this._background);
    },
    show: function () {
        this._background.style.display = '';
        var p = this._popup;
        p.style.display = '';
        p.style.position = 'fixed';
        p.style.zIndex = 10001;
        p.style.left = Math.max(0, (document.documentElement.clientWidth - p.offsetWidth) / 2) + 'px';
        p.style.top = Math.max(0, (document.documentElement.clientHeight - p.offsetHeight) / 2) + 'px';
    },
    hide: function () {
        this._popup.style.display = 'none';
        this._background.style.display = 'none';
    }
};
AjaxControlToolkit.property(AjaxControlToolkit.ModalPopupBehavior, 'popupControlID');
AjaxControlToolkit.ModalPopupBehavior.registerClass('AjaxControlToolkit.ModalPopupBehavior', Sys.UI.Behavior);

// Shows the popup beside the target while the mouse is over either of them.
AjaxControlToolkit.HoverMenuBehavior = function (element) {
    AjaxControlToolkit.HoverMenuBehavior.initializeBase(this, [element]);
};
AjaxControlToolkit.HoverMenuBehavior.prototype = {
    initialize: function () {
        AjaxControlToolkit.HoverMenuBehavior.callBaseMethod(this, 'initialize');
        var self = this, popup = $get(this._popupControlID);
        var over = function () { window.clearTimeout(self._timer); popup.style.display = ''; };
        var out = function () { self._timer = window.setTimeout(function () { popup.style.display = 'none'; }, 300); };
        $addHandler(this.get_element(), 'mouseover', over);
        $addHandler(this.get_element(), 'mouseout', out);
        popup.style.display = 'none';
        if (popup != this.get_element()) {
            $addHandler(popup, 'mouseover', over);
            $addHandler(popup, 'mouseout', out);
        }
    }
};
AjaxControlToolkit.property(AjaxControlToolkit.HoverMenuBehavior, 'popupControlID');
AjaxControlToolkit.HoverMenuBehavior.registerClass('AjaxControlToolkit.HoverMenuBehavior', Sys.UI.Behavior);

// Moves the target with the mouse while its handle is held.
AjaxControlToolkit.DragPanelBehavior = function (element) {
    AjaxControlToolkit.DragPanelBehavior.initializeBase(this, [element]);
};
AjaxControlToolkit.DragPanelBehavior.prototype = {
    initialize: function () {
        AjaxControlToolkit.DragPanelBehavior.callBaseMethod(this, 'initialize');
        var panel = this.get_element(), handle = $get(this._dragHandleID) || panel, start = null;
        $addHandler(handle, 'mousedown', function (e) {
            start = { x: e.clientX - panel.offsetLeft, y: e.clientY - panel.offsetTop };
            e.preventDefault();
        });
        $addHandler(document, 'mousemove', function (e) {
            if (!start)
                return;
            panel.style.position = 'absolute';
            panel.style.left = (e.clientX - start.x) + 'px';
            panel.style.top = (e.clientY - start.y) + 'px';
        });
        $addHandler(document, 'mouseup', function () { start = null; });
    }
};
AjaxControlToolkit.property(AjaxControlToolkit.DragPanelBehavior, 'dragHandleID');
AjaxControlToolkit.DragPanelBehavior.registerClass('AjaxControlToolkit.DragPanelBehavior', Sys.UI.Behavior);

// Lets the browser resize the target.
AjaxControlToolkit.ResizableControlBehavior = function (element) {
    AjaxControlToolkit.ResizableControlBehavior.initializeBase(this, [element]);
};
AjaxControlToolkit.ResizableControlBehavior.prototype = {
    initialize: function () {
        AjaxControlToolkit.ResizableControlBehavior.callBaseMethod(this, 'initialize');
        this.get_element().style.resize = 'both';
        this.get_element().style.overflow = 'auto';
    }
};
AjaxControlToolkit.ResizableControlBehavior.registerClass('AjaxControlToolkit.ResizableControlBehavior', Sys.UI.Behavior);

// Stars 1..n: a click sets the rating, fills the stars up to it and raises "rated".
AjaxControlToolkit.RatingBehavior = function (element) {
    AjaxControlToolkit.RatingBehavior.initializeBase(this, [element]);
};
AjaxControlToolkit.RatingBehavior.prototype = {
    initialize: function () {
        AjaxControlToolkit.RatingBehavior.callBaseMethod(this, 'initialize');
        var self = this, stars = this.get_element().getElementsByTagName('span');
        for (var i = 0; i < stars.length; i++)
            $addHandler(stars[i], 'click', function (e) { self.set_Rating(parseInt(e.target.getAttribute('data-value'), 10)); });
    },
    get_Rating: function () { return this._rating; },
    set_Rating: function (value) {
        this._rating = value;
        var stars = this.get_element().getElementsByTagName('span');
        for (var i = 0; i < stars.length; i++)
            stars[i].className = i < value ? this._filledStarCssClass : this._emptyStarCssClass;
        var handler = this.get_events().getHandler('rated');
        if (handler && this.get_isInitialized())
            handler(this, Sys.EventArgs.Empty);
    },
    add_Rated: function (handler) { this.get_events().addHandler('rated', handler); },
    remove_Rated: function (handler) { this.get_events().removeHandler('rated', handler); }
};
AjaxControlToolkit.property(AjaxControlToolkit.RatingBehavior, 'rating');
AjaxControlToolkit.property(AjaxControlToolkit.RatingBehavior, 'filledStarCssClass');
AjaxControlToolkit.property(AjaxControlToolkit.RatingBehavior, 'emptyStarCssClass');
AjaxControlToolkit.RatingBehavior.registerClass('AjaxControlToolkit.RatingBehavior', Sys.UI.Behavior);

// Tabs: shows one panel of a TabContainer and hides the others.
AjaxControlToolkit.showTab = function (containerId, panelId) {
    var panels = $get(containerId).children[1].children;
    for (var i = 0; i < panels.length; i++) {
        if (!panels[i].id)
            continue;
        panels[i].style.display = panels[i].id == panelId ? '' : 'none';
        $get(panels[i].id + '_tab').className = 'ajax__tab_tab' + (panels[i].id == panelId ? ' ajax__tab_active' : '');
    }
};

if (typeof (Sys) !== 'undefined')
    Sys.Application.notifyScriptLoaded();
