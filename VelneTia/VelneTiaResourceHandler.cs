/*
 * Produces the JavaScript for the embeddable chat button. Requests without the h query value, or
 * naming a host outside a non-empty allowed list, get an empty response. The button-image and
 * chat-page URLs are derived from the request's own URL. Placeholders in the client script
 * resource are then filled with code for the current operator state: opening the chat window or
 * the unavailable page, swapping the button image, and polling again on a timer.
 */
using System;
using System.Text;
using System.Web;
using DataLayer=VelneTia.DataLayer;

namespace VelneTia
{
    public class VelneTiaResourceHandler : IHttpHandler
    {
        /// <summary>
        /// Settings and monitor are fetched again through Get on every access, not held in a field.
        /// </summary>
        private DataLayer.Settings _settings
        {
            get { return DataLayer.Settings.Get(); }
        }
        private VelneTiaMonitor _monitor
        {
            get { return VelneTiaMonitor.Get(); }
        }

        /// <summary>
        /// These start null in each instance and are filled on first use under the lock below.
        /// </summary>
        string _availableImageUrl;
        string _unavailableImageUrl;
        string _chatUrl;

        private static object _lockObject = new object();
        public void ProcessRequest(HttpContext context)
        {
            string host = context.Request.QueryString["h"];
            if(string.IsNullOrEmpty(host))
            {
                context.Response.End();
                return;
            }

            //Check for allowed domain
            if(_settings.AllowedDomains.Length > 0)
            {
                bool allowed = false;
                foreach(string allowedDomain in _settings.AllowedDomains)
                {
                    if(host.Equals(allowedDomain, StringComparison.CurrentCultureIgnoreCase))
                    {
                        allowed = true;
                        break;
                    }
                }
                if(!allowed)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("host {0} not found on allowed list.", host));
                    context.Response.End();
                    return;
                }
            }
            if (_availableImageUrl == null || _unavailableImageUrl == null || _chatUrl == null)
            {
                lock (_lockObject)
                {
                    
                    //Build the urls here to make sure that nothing happens
                    //that breaks the urls for the operator.
                    string url = context.Request.Url.AbsoluteUri;
                    url = url.Substring(0, url.LastIndexOf("/") + 1);

                    //Build the urls for background images for button.
                    if (_availableImageUrl == null || _unavailableImageUrl == null)
                    {

                        if (_availableImageUrl == null)
                        {
                            _availableImageUrl = url + _settings.ChatAvailableImageUrl;
                        }
                        if (_unavailableImageUrl == null)
                        {
                            // An empty unavailable-image setting becomes an empty string, which
                            // later renders a non-breaking space instead of an image.
                            if (!string.IsNullOrEmpty(_settings.ChatUnavailableImageUrl))
                                _unavailableImageUrl = url + _settings.ChatUnavailableImageUrl;
                            else
                                _unavailableImageUrl = string.Empty;                            
                        }
                    }
                    if (_chatUrl == null)
                        _chatUrl = url + "VelneTia.aspx";
                }
            }

            //Check to see if the operator is available, if so the open the
            //window of the postback of the chat request.
            bool operatorAvailable = _monitor.IsOperatorAvailable();
            // The resource text contains the [OPENWINDOW], [SETHTML] and [AUTOPOLL] placeholders,
            // and the variables r_u, o_h and i_d and the function pc_a_s used in the code spliced
            // in below.
            string javascript = resources.VelneTiaClientScript;
            string openWindowString = string.Empty;
            if (operatorAvailable)
            {
                openWindowString = string.Format("window.open('{0}?r=' + r_u, '_blank','width=500,height=420,resizable=0,scrollbars=yes,toolbar=no,location=no,directories=no,status=yes,menubar=no,copyhistory=no,personalbar=no');", _chatUrl);
            }
            else
            {
                // Unavailable with no UnavailableUrl leaves the open-window placeholder empty.
                if (!string.IsNullOrEmpty(_settings.UnavailableUrl))
                    openWindowString = string.Format("window.open('{0}');", _settings.UnavailableUrl);
            }
            javascript = javascript.Replace("[OPENWINDOW]", openWindowString);

            StringBuilder sb = new StringBuilder();
            if (operatorAvailable)
            {
                sb.AppendFormat("var n_h = '<img src=\"{0}\" border=\"0\" />';", _availableImageUrl);
            }
            else
            {
                if (!string.IsNullOrEmpty(_unavailableImageUrl))
                    sb.AppendFormat("var n_h = '<img src=\"{0}\" border=\"0\" />';", _unavailableImageUrl);
                else
                    sb.Append("var n_h = '&nbsp;';");

            }
            // innerHTML is replaced only when the markup differs from the previous value in o_h.
            sb.Append("if(n_h != o_h) { i_d.innerHTML = n_h; o_h = n_h;} ");

            javascript = javascript.Replace("[SETHTML]", sb.ToString());

            string autoPollString;
            // ChatRequestPoll is in seconds; for example, 30 gives a 30000 ms timeout, and zero or
            // less turns polling off.
            if (_settings.ChatRequestPoll > 0)
            {
                autoPollString = string.Format("window.setTimeout('pc_a_s();', {0});", _settings.ChatRequestPoll * 1000);
            }
            else
            {
                autoPollString = string.Empty;
            }
            javascript = javascript.Replace("[AUTOPOLL]", autoPollString);
        
            context.Response.ContentType = "text/javascript";
            context.Response.Write(javascript);

        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
