<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Candidate.PurchaseCVWriter2" %>
<%@ Register TagPrefix="uc" TagName="Template_Bottom" Src="~/UI/Templates/Template_Bottom.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<h2>CV Writer service</h2>
<p>The CV Writer helps you write your resume: 38 RMB.</p>
<form id="Form1" runat="server">
<asp:Localize ID="lingo" runat="server" />
<asp:Localize ID="resources2t1x" runat="server" />
<asp:Localize ID="resources2t1" runat="server" />
<asp:Localize ID="resources2t1a" runat="server" />
<asp:Localize ID="resources2t1b" runat="server" />
<asp:Localize ID="resources2t1c" runat="server" />
<asp:Localize ID="resources2t1d" runat="server" />
<asp:Localize ID="resources2t1e" runat="server" />
<asp:Localize ID="resources2t1f" runat="server" />
<asp:Localize ID="resources2t1g" runat="server" />
<asp:Localize ID="resources2t1h" runat="server" />
<asp:Localize ID="resources2t1i" runat="server" />
<asp:Localize ID="resources2t1j" runat="server" />
<asp:Localize ID="resources2t1k" runat="server" />
<asp:Localize ID="resources2t1m" runat="server" />
<asp:Localize ID="resources2t1n" runat="server" />
<asp:Localize ID="resources2t1o" runat="server" />
<asp:Localize ID="resources2t1p" runat="server" />
<asp:Localize ID="resources21p2" runat="server" />
<asp:Localize ID="resources2t1q" runat="server" />
<asp:Localize ID="resources2e1" runat="server" />
<asp:Localize ID="resources2e1a" runat="server" />
<asp:Localize ID="resources2e1b" runat="server" />
<asp:Localize ID="resources2e1c" runat="server" />
<asp:Localize ID="resources2e1d" runat="server" />
<asp:Localize ID="resources2e1f" runat="server" />
<asp:Localize ID="resources2e1g" runat="server" />
<asp:Localize ID="resources2e1h" runat="server" />
<asp:Localize ID="resources2e1i" runat="server" />
<asp:Localize ID="resources2e1j" runat="server" />
<asp:Localize ID="Localize" runat="server" />
<asp:Localize ID="Localize1" runat="server" />
<asp:Localize ID="Localize2" runat="server" />
<asp:Localize ID="Localize3" runat="server" />
<asp:Localize ID="Localize4" runat="server" />
<asp:Localize ID="Localize5" runat="server" />
<asp:Localize ID="Localize6" runat="server" />
<asp:Localize ID="Localize7" runat="server" />
<asp:Localize ID="Localize8" runat="server" />
<asp:Localize ID="Localize9" runat="server" />
<asp:Localize ID="Localize15" runat="server" />
<asp:Localize ID="Localize10" runat="server" />
<asp:Localize ID="Localize16" runat="server" />
<asp:Localize ID="Localize11" runat="server" />
<asp:Localize ID="Localize17" runat="server" />
<asp:Localize ID="Localize12" runat="server" />
<asp:Localize ID="Localize18" runat="server" />
<asp:Localize ID="Localize13" runat="server" />
<asp:Localize ID="Localize19" runat="server" />
<asp:Localize ID="Localize14" runat="server" />
<asp:Localize ID="Localize20" runat="server" />
<asp:Localize ID="Localize21" runat="server" />
<asp:Localize ID="Localize22" runat="server" />
<asp:Localize ID="Localize23" runat="server" />
<asp:ImageButton ID="imgAlipay" runat="server" AlternateText="Alipay" OnClick="imgAlipay_Click0" />
<asp:ImageButton ID="imgFreeTrial" runat="server" AlternateText="Free Trial" OnClick="imgFreeTrial_Click" />
<asp:Localize ID="Localize24" runat="server" />
<asp:Localize ID="Localize25" runat="server" />
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</form>
<%-- PayPal: the gateway (setting PayPalUrl) posts its IPN to notify_url with custom = the candidate --%>
<form id="PayPal" action="<%= System.Configuration.ConfigurationManager.AppSettings["PayPalUrl"] %>" method="post" style="<%= style %>">
<input type="hidden" name="cmd" value="_xclick" /><input type="hidden" name="item_name" value="CV Writer" />
<input type="hidden" name="amount" value="6" /><input type="hidden" name="currency_code" value="USD" />
<input type="hidden" name="custom" value="<%= custom %>" /><input type="hidden" name="return" value="<%= return_url %>" />
<input type="hidden" name="notify_url" value="<%= notify_url %>" /><input type="hidden" name="cancel_return" value="<%= cancel_return %>" />
<input type="submit" name="paypal" value="Pay with PayPal" />
</form>
<% if (isPaid == "1") { %><p>Your CV Writer service is enabled. <a href="<%= pagePersonalInfo %>">Go on</a></p><% } %>
</body>
</html>
