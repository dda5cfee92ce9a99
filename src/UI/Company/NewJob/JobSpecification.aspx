<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.JobSpecification" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="body" runat="server">
<asp:TextBox ID="goalsAndRequirements" runat="server" Visible="false" />
<asp:TextBox ID="qualifAndRequirements" runat="server" Visible="false" />
<asp:CustomValidator ID="custValCompDesc" runat="server" ErrorMessage="*" />
Company description: <asp:TextBox ID="txtCompanyDescription" runat="server" />
Qualifications and requirements: <asp:TextBox ID="txtQualifAndRequirements" runat="server" />
Other information: <asp:TextBox ID="txtOtherInfo" runat="server" />
<asp:CustomValidator ID="cusValQualifAndRequire" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="cusValOtherInfo" runat="server" ErrorMessage="*" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Image ID="imgQuestion" runat="server" />
<asp:Label ID="lblJobTitle" runat="server" />
Goals and responsibilities: <asp:TextBox ID="txtGoalsAndRequirements" runat="server" />
<asp:CustomValidator ID="cusValGoalsAndResponsibilities" runat="server" ErrorMessage="*" />
<asp:Repeater ID="ObjectivesResponsibilitiesRepeater" runat="server"><ItemTemplate><%# Eval("ObjectiveSidAchievement") %><asp:Repeater runat="server" DataSource='<%# Eval("ObjectiveResp") %>'><ItemTemplate> - <%# Eval("ResponsibilitySidDescription") %><br /></ItemTemplate></asp:Repeater></ItemTemplate></asp:Repeater>
<asp:Repeater ID="ObjectivesCharactersRepeater" runat="server"><HeaderTemplate><asp:Localize runat="server" Text="<%$ Resources:Characters %>" /></HeaderTemplate><ItemTemplate> <%# Eval("strength") %><br /></ItemTemplate></asp:Repeater>
<asp:Repeater ID="ObjectivesWinningAttributesRepeater" runat="server"><HeaderTemplate><asp:Localize runat="server" Text="<%$ Resources:WinningAttributes %>" /></HeaderTemplate><ItemTemplate> <%# Eval("WinningAttributesSidDescription") %><br /></ItemTemplate></asp:Repeater>
<asp:TextBox ID="otherInfo" runat="server" Visible="false" />
</Template:ContentRegion>
<Template:ContentRegion ID="title" runat="server">
Job Specification
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /><asp:TextBox ID="companyDescription" runat="server" Visible="false" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
