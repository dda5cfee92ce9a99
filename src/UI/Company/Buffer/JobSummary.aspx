<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.Buffer.JobSummary" %>
<%@ Register TagPrefix="uc" TagName="BufferPageRedirect" Src="~/UI/UserControls/BufferPageRedirect.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:BufferPageRedirect ID="BufferPageRedirect1" runat="server" />
<asp:Button ID="btnApply" runat="server" Text="<%$ Resources:Resources, ApplyNow %>" />
</form>
</body>
</html>
