<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.CandidateLongList" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="LongList" Src="~/UI/UserControls/LongList.ascx" %>
<%@ Register TagPrefix="uc" TagName="SearchControl2" Src="~/UI/UserControls/SearchControl2.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Candidate Long List
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Job <asp:Label ID="lblJobPositionSid" runat="server" />: <asp:Label ID="lblJobPositionName" runat="server" /> - <asp:Label ID="lblPositioncounts" runat="server" /> candidates on the long list</p>
<div style="display:none"><asp:DataGrid ID="dgLongList" runat="server" /></div>
<input type="hidden" id="candidateLongListSubmitId" runat="server" />
<uc:SearchControl2 ID="ctrlLongListCriterias" runat="server" />
<input type="submit" value="Save and search" onclick="document.getElementById('MPContainer_Template_body_candidateLongListSubmitId').value='saveAllChangesAndConductSearch';" />
<uc:LongList ID="longList" runat="server" />
<asp:Button ID="btnRemove" runat="server" Text="Remove" /> <asp:Button ID="btnNext" runat="server" Text="Next: short list" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
