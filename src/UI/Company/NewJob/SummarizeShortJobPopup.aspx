<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="UI.Company.NewJob.SummarizeShortJobPopup" %>
<%@ Register TagPrefix="uc" TagName="AdCopyHeader" Src="~/UI/UserControls/AdCopyHeader.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:AdCopyHeader ID="AdCopyHeader1" runat="server" isCompany="true" />
<asp:Panel ID="pnlBtns" runat="server" Visible="false">
<asp:Button ID="btnBack" runat="server" Visible="false" Text="Back" />
<asp:Button ID="btnClose" runat="server" Visible="false" Text="Close" OnClientClick="window.close();return false;" />
<asp:Button ID="btnCreateResume" runat="server" Visible="false" Text="Create Resume" />
<asp:Button ID="btnPublishResume" runat="server" Visible="false" Text="Publish Resume" />
<asp:Button ID="btnApply" runat="server" Visible="false" Text="Apply" />
<asp:Label ID="lblMessage1" runat="server" />
<asp:Label ID="lblMessage2" runat="server" Visible="false" />
</asp:Panel>
</form>
</body>
</html>
