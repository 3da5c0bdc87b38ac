/*
 * Returns a chat's log as UTF-8 plain text. The chat id comes from the cid query value, and the
 * chat is looked up with no second key. A missing id or an unknown chat gets an empty response.
 */
using System.Web;

namespace VelneTia
{
    public class VelneTiaLogFileHandler : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            string cid = context.Request.QueryString["cid"];
            if (string.IsNullOrEmpty(cid))
                return;
            DataLayer.ChatType type;
            DataLayer.Chat c = DataLayer.Utils.GetChat(cid,null, out type);
            if (c == null)
                return;
            context.Response.ContentType = "text/plain";
            context.Response.ContentEncoding = System.Text.Encoding.UTF8;
            context.Response.Charset = "utf-8";
            context.Response.Write(c.GetChatLog(false));
        }

        public bool IsReusable
        {
            get
            {
                // The handler keeps no per-request fields, so one instance can serve many
                // requests.
                return true;
            }
        }
    }
}
