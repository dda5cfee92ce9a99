<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.JobGoalResponsibilities" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Job Goal Responsibilities
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server">
<uc:CompanyNav ID="CompanyMain_LeftPanel1" runat="server" />
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Localize ID="resources1" runat="server" />
<asp:Image ID="imgQuestion" runat="server" />
<asp:Label ID="lblCurrentPosition" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="*" />
<asp:Panel ID="pnlGoalsList" runat="server" />
<asp:ListBox ID="lstJobObjectives" runat="server" />
<asp:Panel ID="pnlGoalsTextBox" runat="server" />
<asp:TextBox ID="txtAddGenricObjective" runat="server" />
<asp:Panel ID="pnlAddOtherGoal" runat="server" />
<asp:TextBox ID="txtOtherJobObjectives" runat="server" />
<asp:Panel ID="pnlListResponsibilites" runat="server" />
<asp:ListBox ID="lstResponsibilities" runat="server" />
<asp:Panel ID="pnlGenericResponsibilites" runat="server" />
<asp:TextBox ID="txtGenericResponsibilites" runat="server" />
<asp:Panel ID="pnlAddOtherResp" runat="server" />
<asp:TextBox ID="txtOtherResponsibility" runat="server" />
<asp:ListBox ID="lstSelectedResponsibilities" runat="server" />
<asp:Panel ID="pnlRemoveResponsibility" runat="server" />
<asp:Panel ID="pnlGenericRemoveResponsibility" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:LinkButton ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" />
<input type="hidden" id="positionResponsibilities" runat="server" />
<input type="hidden" id="selectedList" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
