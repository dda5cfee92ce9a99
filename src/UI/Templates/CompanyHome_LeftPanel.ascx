<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.Templates.CompanyHome_LeftPanel" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<asp:Label ID="lblCompanyName" runat="server" />
<uc:CompanyNav ID="CompanyNav1" runat="server" />
<asp:LinkButton ID="lnkNewJob" runat="server" CausesValidation="false" OnClick="ClearCompanySession" Text="<%$ Resources:NewJob %>" />
