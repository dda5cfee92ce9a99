<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="UI.Company.NewJob.SummarizeShortJobPopup" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="pnlBtns" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Button ID="btnClose" runat="server" Text="Close" />
<asp:Button ID="btnCreateResume" runat="server" Text="Create Resume" />
<asp:Button ID="btnPublishResume" runat="server" Text="Publish Resume" />
<asp:Button ID="btnApply" runat="server" Text="Apply" />
<asp:Label ID="lblMessage1" runat="server" />
<asp:Label ID="lblMessage2" runat="server" />
</form>
</body>
</html>
