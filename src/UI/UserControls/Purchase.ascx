<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.Purchase" %>
<asp:Localize ID="Localize1" runat="server" Text="<%$ Resources:Localize1 %>" />
<asp:Localize ID="Localize2" runat="server" Text="<%$ Resources:Localize2 %>" />
<asp:Localize ID="Localize3" runat="server" Text="<%$ Resources:Localize3 %>" />
<asp:Localize ID="Localize4" runat="server" Text="<%$ Resources:Localize4 %>" />
<asp:Localize ID="Localize5" runat="server" Text="<%$ Resources:Localize5 %>" />
<asp:Localize ID="Localize6" runat="server" Text="<%$ Resources:Localize6 %>" />
Postings: <asp:TextBox ID="txtPostingNo" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtPostingNo" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtPostingNo" ValidationExpression="\d*" ErrorMessage="*" />
<asp:Localize ID="Localize18" runat="server" Text="<%$ Resources:Localize18 %>" />
<asp:CustomValidator ID="CustomValidatePlanAddition2" runat="server" ErrorMessage="*" />
<asp:Localize ID="Localize7" runat="server" Text="<%$ Resources:Localize7 %>" />
<asp:Localize ID="Localize8" runat="server" Text="<%$ Resources:Localize8 %>" />
<asp:CheckBox ID="chkFlash" runat="server" Text="Flash logo" AutoPostBack="true" OnCheckedChanged="chkFlash_Changed" />
<asp:Label ID="lblFlash" runat="server" />
<asp:Localize ID="Localize9" runat="server" Text="<%$ Resources:Localize9 %>" />
<asp:CheckBox ID="chkAvator" runat="server" Text="Star" AutoPostBack="true" OnCheckedChanged="chkAvator_Changed" />
<asp:Label ID="lblStart" runat="server" />
<asp:Localize ID="Localize10" runat="server" Text="<%$ Resources:Localize10 %>" />
<asp:CheckBox ID="chkBold" runat="server" Text="Bold" AutoPostBack="true" OnCheckedChanged="chkBold_Changed" />
<asp:Label ID="lblBold" runat="server" />
<asp:Localize ID="Localize11" runat="server" Text="<%$ Resources:Localize11 %>" />
<asp:CheckBox ID="chkColor" runat="server" Text="Color" AutoPostBack="true" OnCheckedChanged="chkColor_Changed" />
<asp:Label ID="lblColor" runat="server" />
<asp:Localize ID="Localize12" runat="server" Text="<%$ Resources:Localize12 %>" />
<asp:Localize ID="Localize13" runat="server" Text="<%$ Resources:Localize13 %>" />
<asp:Localize ID="Localize14" runat="server" Text="<%$ Resources:Localize14 %>" />
Per posting: <asp:Label ID="txtNumber" runat="server" />
Postings: <asp:Label ID="lblAmount" runat="server" />
Total: $<asp:Label ID="lblPay" runat="server" />
<asp:Label ID="lblException" runat="server" />
<asp:Label ID="lblCanPayment" runat="server" Visible="false" />
<asp:Button ID="btn_Test" runat="server" Text="Continue" OnClick="btnUpdate_Click" />
<asp:ImageButton ID="imgFreeTrial" runat="server" AlternateText="Free Trial" OnClick="btnUpdate_Click" />
<asp:Localize ID="Localize15" runat="server" Text="<%$ Resources:Localize15 %>" />
<asp:Localize ID="Localize16" runat="server" Text="<%$ Resources:Localize16 %>" />
<asp:Localize ID="Localize17" runat="server" Text="<%$ Resources:Localize17 %>" />
<asp:Image ID="imgStar" runat="server" />
<asp:Image ID="imgLogo" runat="server" />
<asp:Label ID="lblDemo" runat="server" />
<asp:Label ID="lblDemo2" runat="server" />
