<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="lb" Namespace="scirecdotnet.Web.ListBoxes" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="AdCopyFooter" Src="~/UI/UserControls/AdCopyFooter.ascx" %>
<%@ Implements Interface="BrilaBex.Interfaces.ISearchActivated" %>
<script runat="server">
	// Search form: keeps the job-title text and the chosen province sids (comma-separated) in the candidate
	// cache as SEARCH_STRING and PROVINCE_LIST, which CandidateJobSearchResults.aspx reads. Below it, the job list
	// (AdCopyFooter), whose search asks the page IsSearchActivated.
	public bool IsSearchActivated { get { return true; } }
	void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack) { lstProvince.Initialize(""); lstProvince.RefreshData(); }
	}
	void btnSearch_Click(object sender, EventArgs e)
	{
		var ids = new System.Collections.Generic.List<string>();
		foreach (ListItem item in lstProvince.Items) if (item.Selected) ids.Add(item.Value);
		BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("SEARCH_STRING", Session, txtSearch.Text.Trim());
		BrilaBex.CommonClasses.BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("PROVINCE_LIST", Session, string.Join(",", ids));
		Response.Redirect("~/UI/Candidate/SearchJob/CandidateJobSearchResults.aspx", false);
	}
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Localize runat="server" Text="<%$ Resources:JobTitle %>" /> <asp:TextBox ID="txtSearch" runat="server" />
<asp:Localize runat="server" Text="<%$ Resources:Provinces %>" /> <lb:WebListBox_ProvinceMaster ID="lstProvince" runat="server" SelectionMode="Multiple" />
<asp:Button ID="btnSearch" runat="server" Text="<%$ Resources:Search %>" OnClick="btnSearch_Click" />
<uc:AdCopyFooter ID="AdCopyFooter1" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
