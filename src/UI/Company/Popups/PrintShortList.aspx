<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.Popups.PrintShortList" %>
<%@ Register TagPrefix="uc" TagName="SelectedShortList" Src="~/UI/UserControls/SelectedShortList.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex - short list</title></head>
<body onload="window.print()">
<form id="Form1" runat="server">
<p><asp:Image ID="imgCompany" runat="server" /> <asp:Label ID="lblCompanyName" runat="server" /></p>
<p>Job <asp:Label ID="lblPositionID" runat="server" />: <asp:Label ID="lblPositionTitle" runat="server" /> - <asp:Label ID="lblNoOfCandidates" runat="server" Text="0" /> on the short list</p>
<uc:SelectedShortList ID="selectedShortList" runat="server" />
</form>
</body>
</html>
