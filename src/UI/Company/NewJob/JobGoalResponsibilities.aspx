<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.JobGoalResponsibilities" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<script type="text/javascript" src="/en/UI/Company/NewJob/jobspec.js"></script>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Job Goal Responsibilities
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server">
<uc:CompanyNav ID="CompanyMain_LeftPanel1" runat="server" />
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Localize ID="resources1" runat="server" Text="<%$ Resources:resources1 %>" />
<asp:Image ID="imgQuestion" runat="server" />
<asp:Label ID="lblCurrentPosition" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="*" />
<asp:Panel ID="pnlGoalsList" runat="server" />
Goals of the position: <asp:ListBox ID="lstJobObjectives" runat="server" ClientIDMode="Static" SelectionMode="Multiple" /> <input type="button" value="Add goal" onclick="moveSelected('lstJobObjectives','lstSelectedResponsibilities','G')" />
<asp:Panel ID="pnlGoalsTextBox" runat="server" />
<asp:TextBox ID="txtAddGenricObjective" runat="server" Visible="false" />
<asp:Panel ID="pnlAddOtherGoal" runat="server" />
Other goal: <asp:TextBox ID="txtOtherJobObjectives" runat="server" ClientIDMode="Static" /> <input type="button" value="Add other goal" onclick="addText('txtOtherJobObjectives','lstSelectedResponsibilities','0G')" />
<asp:Panel ID="pnlListResponsibilites" runat="server" />
Responsibilities: <asp:ListBox ID="lstResponsibilities" runat="server" ClientIDMode="Static" SelectionMode="Multiple" /> <input type="button" value="Add responsibility" onclick="moveSelected('lstResponsibilities','lstSelectedResponsibilities','R')" />
<asp:Panel ID="pnlGenericResponsibilites" runat="server" />
<asp:TextBox ID="txtGenericResponsibilites" runat="server" Visible="false" />
<asp:Panel ID="pnlAddOtherResp" runat="server" />
Other responsibility: <asp:TextBox ID="txtOtherResponsibility" runat="server" ClientIDMode="Static" /> <input type="button" value="Add other responsibility" onclick="addText('txtOtherResponsibility','lstSelectedResponsibilities','0R')" />
Selected goals and responsibilities: <asp:ListBox ID="lstSelectedResponsibilities" runat="server" ClientIDMode="Static" SelectionMode="Multiple" /> <input type="button" value="Remove" onclick="removeSelected('lstSelectedResponsibilities')" />
<asp:Panel ID="pnlRemoveResponsibility" runat="server" />
<asp:Panel ID="pnlGenericRemoveResponsibility" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:LinkButton ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" OnClientClick="buildHiddenString('lstSelectedResponsibilities','positionResponsibilities')" />
<input type="hidden" id="positionResponsibilities" runat="server" ClientIDMode="Static" />
<input type="hidden" id="selectedList" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
