using System.Web.UI;

// The embedded scripts and images that the pages and the web service name.
[assembly: WebResource("VelneTia.scripts.VelneTia.js", "application/x-javascript")]
[assembly: WebResource("VelneTia.scripts.VelneTiaOperator.js", "application/x-javascript")]
[assembly: WebResource("VelneTia.images.green-dot.png", "image/png")]
[assembly: WebResource("VelneTia.images.orange-dot.png", "image/png")]
[assembly: WebResource("VelneTia.images.message.png", "image/png")]
