<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.UserAccount" %>
<input type="hidden" id="hiddenCompanySid" runat="server" />
<asp:Label ID="lblCompanyname" runat="server" />
<asp:Localize ID="Localize1" runat="server" Text="<%$ Resources:Localize1 %>" />
<asp:TextBox ID="txtFName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFName" ErrorMessage="*" />
<asp:Localize ID="Localize2" runat="server" Text="<%$ Resources:Localize2 %>" />
<asp:TextBox ID="txtMname" runat="server" />
<asp:Localize ID="Localize3" runat="server" Text="<%$ Resources:Localize3 %>" />
<asp:TextBox ID="txtLname" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator7" runat="server" ControlToValidate="txtLname" ErrorMessage="*" />
<asp:Localize ID="Localize4" runat="server" Text="<%$ Resources:Localize4 %>" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtEmail" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" />
<asp:Localize ID="Localize5" runat="server" Text="<%$ Resources:Localize5 %>" />
<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtPassword" ErrorMessage="*" />
<asp:Localize ID="Localize6" runat="server" Text="<%$ Resources:Localize6 %>" />
<asp:TextBox ID="txtConfirmpass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtConfirmpass" ErrorMessage="*" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtConfirmpass" ControlToCompare="txtPassword" ErrorMessage="*" />
<asp:Button ID="btnUpdate" runat="server" Text="Update" />
<input type="hidden" id="hdCompanyUserSid" runat="server" />
<input type="hidden" id="hdUserType" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblException" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtFName" ErrorMessage="*" />
