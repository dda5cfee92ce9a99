<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.HireCandidate" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Hire Candidate
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Job <asp:Label ID="lblJobPositionSid" runat="server" />: <asp:Label ID="lblJobTitleName" runat="server" /> - hire <asp:Label ID="lblCandidateName" runat="server" /></p>
<p>Annual salary <asp:TextBox ID="txtSalary" runat="server" />
<asp:RequiredFieldValidator ID="salaryRequiredvalidator" runat="server" ControlToValidate="txtSalary" ErrorMessage="*" /><asp:RegularExpressionValidator ID="salaryValidator" runat="server" ControlToValidate="txtSalary" ValidationExpression="\d{1,9}" ErrorMessage="Whole number" /></p>
<p>Start date (month / day / year) <asp:TextBox ID="txtMonth" runat="server" Columns="2" /> / <asp:TextBox ID="txtDate" runat="server" Columns="2" /> / <asp:TextBox ID="txtYear" runat="server" Columns="4" />
<asp:RequiredFieldValidator ID="monthRequiredValidator" runat="server" ControlToValidate="txtMonth" ErrorMessage="*" /><asp:RangeValidator ID="monthValidator" runat="server" ControlToValidate="txtMonth" ErrorMessage="Month 1-12" MinimumValue="1" MaximumValue="12" Type="Integer" />
<asp:RequiredFieldValidator ID="dateRequiredValidator" runat="server" ControlToValidate="txtDate" ErrorMessage="*" /><asp:RangeValidator ID="dateValidator" runat="server" ControlToValidate="txtDate" ErrorMessage="Day 1-31" MinimumValue="1" MaximumValue="31" Type="Integer" />
<asp:RequiredFieldValidator ID="yearRequiredValidator" runat="server" ControlToValidate="txtYear" ErrorMessage="*" /><asp:RangeValidator ID="yearValidator" runat="server" ControlToValidate="txtYear" ErrorMessage="Year" MinimumValue="1900" MaximumValue="2100" Type="Integer" />
<asp:CustomValidator ID="vdCheckStartDate" runat="server" ErrorMessage="Invalid start date" /></p>
<asp:Button ID="btnSubmit" runat="server" Text="Hire" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
