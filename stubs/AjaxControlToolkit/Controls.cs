// Stand-in for the AjaxControlToolkit (not served by the package registry here): only the
// controls and members that the site and the plugin use, each doing its plain job in the browser
// through the behaviours in AjaxControlToolkit.js.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

[assembly: WebResource("AjaxControlToolkit.AjaxControlToolkit.js", "text/javascript")]

namespace AjaxControlToolkit
{
	/// <summary>
	/// An extender whose client behaviour is created on the page with the extender's ClientID as
	/// its id, so scripts reach it with $find(extender.ClientID).
	/// </summary>
	public abstract class ToolkitExtender : ExtenderControl
	{
		protected abstract string ClientType { get; }

		protected virtual void AddProperties(ScriptBehaviorDescriptor descriptor)
		{
		}

		protected string ResolveClientId(string id)
		{
			Control c = string.IsNullOrEmpty(id) ? null : NamingContainer.FindControl(id);
			return c != null ? c.ClientID : id;
		}

		protected override IEnumerable<ScriptDescriptor> GetScriptDescriptors(Control targetControl)
		{
			ScriptBehaviorDescriptor descriptor = new ScriptBehaviorDescriptor(ClientType, targetControl.ClientID);
			descriptor.ID = ClientID;
			AddProperties(descriptor);
			return new ScriptDescriptor[] { descriptor };
		}

		protected override IEnumerable<ScriptReference> GetScriptReferences()
		{
			return new ScriptReference[] { new ScriptReference("AjaxControlToolkit.AjaxControlToolkit.js", "AjaxControlToolkit") };
		}
	}

	[TargetControlType(typeof(Control))]
	public class ModalPopupExtender : ToolkitExtender
	{
		public string PopupControlID { get; set; }

		protected override string ClientType { get { return "AjaxControlToolkit.ModalPopupBehavior"; } }

		protected override void AddProperties(ScriptBehaviorDescriptor descriptor)
		{
			descriptor.AddProperty("popupControlID", ResolveClientId(PopupControlID));
		}
	}

	public enum HoverMenuPopupPosition
	{
		Center,
		Top,
		Left,
		Bottom,
		Right
	}

	[TargetControlType(typeof(Control))]
	public class HoverMenuExtender : ToolkitExtender
	{
		public string PopupControlID { get; set; }
		/// <summary>
		/// The stub never passes PopupPosition to the browser, unlike the toolkit's
		/// HoverMenuExtender, which hands it to its client behaviour.
		/// </summary>
		public HoverMenuPopupPosition PopupPosition { get; set; }

		protected override string ClientType { get { return "AjaxControlToolkit.HoverMenuBehavior"; } }

		protected override void AddProperties(ScriptBehaviorDescriptor descriptor)
		{
			descriptor.AddProperty("popupControlID", ResolveClientId(PopupControlID));
		}
	}

	[TargetControlType(typeof(Control))]
	public class DragPanelExtender : ToolkitExtender
	{
		public string DragHandleID { get; set; }

		protected override string ClientType { get { return "AjaxControlToolkit.DragPanelBehavior"; } }

		protected override void AddProperties(ScriptBehaviorDescriptor descriptor)
		{
			descriptor.AddProperty("dragHandleID", ResolveClientId(DragHandleID));
		}
	}

	[TargetControlType(typeof(Control))]
	public class ResizableControlExtender : ToolkitExtender
	{
		protected override string ClientType { get { return "AjaxControlToolkit.ResizableControlBehavior"; } }
	}

	public class RatingEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Five stars; the client behaviour keeps the value and raises its "rated" handlers.
	/// </summary>
	public class Rating : Panel, IScriptControl
	{
		public int CurrentRating { get; set; }
		public string StarCssClass { get; set; }
		public string FilledStarCssClass { get; set; }
		public string EmptyStarCssClass { get; set; }
		/// <summary>
		/// Nothing in this stub raises Changed; the toolkit's Rating raises it when a new rating is
		/// posted back.
		/// </summary>
		public event EventHandler<RatingEventArgs> Changed;

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			ScriptManager.GetCurrent(Page).RegisterScriptControl(this);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			// Always five stars here; the toolkit's Rating draws MaxRating stars, five by default.
			for (int i = 1; i <= 5; i++)
			{
				writer.Write(string.Format("<span class='{0} {1}' data-value='{2}'>&#9733;</span>", StarCssClass, i <= CurrentRating ? FilledStarCssClass : EmptyStarCssClass, i));
			}
			ScriptManager.GetCurrent(Page).RegisterScriptDescriptors(this);
		}

		IEnumerable<ScriptDescriptor> IScriptControl.GetScriptDescriptors()
		{
			ScriptBehaviorDescriptor descriptor = new ScriptBehaviorDescriptor("AjaxControlToolkit.RatingBehavior", ClientID);
			descriptor.ID = ClientID + "_RatingExtender";
			descriptor.AddProperty("rating", CurrentRating);
			descriptor.AddProperty("filledStarCssClass", FilledStarCssClass);
			descriptor.AddProperty("emptyStarCssClass", EmptyStarCssClass);
			return new ScriptDescriptor[] { descriptor };
		}

		IEnumerable<ScriptReference> IScriptControl.GetScriptReferences()
		{
			return new ScriptReference[] { new ScriptReference("AjaxControlToolkit.AjaxControlToolkit.js", "AjaxControlToolkit") };
		}
	}

	/// <summary>
	/// Tabs: a header per panel, a click shows that panel and hides the others.
	/// </summary>
	[ParseChildren(typeof(TabPanel))]
	public class TabContainer : WebControl, IScriptControl
	{
		public TabContainer() : base(HtmlTextWriterTag.Div)
		{
		}

		/// <summary>
		/// A tab picked in the browser is not sent back, so this keeps its server value across
		/// postbacks, unlike the toolkit's TabContainer, which posts the client's choice back.
		/// </summary>
		public int ActiveTabIndex { get; set; }

		protected override void RenderContents(HtmlTextWriter writer)
		{
			ScriptManager.GetCurrent(Page).RegisterScriptDescriptors(this);
			writer.Write("<div class='ajax__tab_header'>");
			int index = 0;
			foreach (Control c in Controls)
			{
				TabPanel panel = c as TabPanel;
				if (panel == null)
					continue;
				writer.Write(string.Format("<span id='{0}_tab' class='ajax__tab_tab{1}' onclick=\"AjaxControlToolkit.showTab('{2}', '{0}');\">{3}</span>",
					panel.ClientID, index == ActiveTabIndex ? " ajax__tab_active" : string.Empty, ClientID, panel.HeaderText));
				index++;
			}
			writer.Write("</div><div class='ajax__tab_body'>");
			index = 0;
			foreach (Control c in Controls)
			{
				TabPanel panel = c as TabPanel;
				if (panel == null)
					continue;
				panel.Active = index++ == ActiveTabIndex;
				panel.RenderControl(writer);
			}
			writer.Write("</div>");
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			ScriptManager.GetCurrent(Page).RegisterScriptControl(this);
		}

		IEnumerable<ScriptDescriptor> IScriptControl.GetScriptDescriptors()
		{
			return new ScriptDescriptor[0];
		}

		IEnumerable<ScriptReference> IScriptControl.GetScriptReferences()
		{
			return new ScriptReference[] { new ScriptReference("AjaxControlToolkit.AjaxControlToolkit.js", "AjaxControlToolkit") };
		}
	}

	[ParseChildren(true)]
	public class TabPanel : WebControl
	{
		public TabPanel() : base(HtmlTextWriterTag.Div)
		{
		}

		public string HeaderText { get; set; }

		internal bool Active;

		[TemplateInstance(TemplateInstance.Single)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
		public ITemplate ContentTemplate { get; set; }

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			if (ContentTemplate != null)
				ContentTemplate.InstantiateIn(this);
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "ajax__tab_panel");
			if (!Active)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
		}
	}
}
