<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.JobApplicants" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="JobSpecApplicants" Src="~/UI/UserControls/JobSpecApplicants.ascx" %>
<%@ Register TagPrefix="uc" TagName="SearchControl2" Src="~/UI/UserControls/SearchControl2.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Job Applicants
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Job <asp:Label ID="lblJobPositionSid" runat="server" />: <asp:Label ID="lblJobPositionName" runat="server" /></p>
<div style="display:none"><asp:Button ID="btnSaveAsShortList" runat="server" Text="Save As Short List" /><asp:DropDownList ID="cmdSearchOptions" runat="server" /></div>
<input type="hidden" id="jobApplicantsSubmitId" runat="server" />
<uc:SearchControl2 ID="ctrlLongListCriterias" runat="server" />
<asp:CustomValidator ID="custPercentage" runat="server" ErrorMessage="*" OnServerValidate="custPercentage_ServerValidate" />
<input type="submit" value="Save and search" onclick="document.getElementById('MPContainer_Template_body_jobApplicantsSubmitId').value='saveAllChangesAndConductSearch';" />
<p>Applicants matching the job spec: <asp:Label ID="lblPositionCounts" runat="server" /></p>
<uc:JobSpecApplicants ID="jobSpecApplicants" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
