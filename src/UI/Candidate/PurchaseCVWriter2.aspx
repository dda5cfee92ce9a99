<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Candidate.PurchaseCVWriter2" %>
<%@ Register TagPrefix="uc" TagName="Template_Bottom" Src="~/UI/Templates/Template_Bottom.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<h2><asp:Localize ID="lingo" runat="server" Text="<%$ Resources:lingo %>" /></h2>
<p><asp:Localize ID="resources2t1x" runat="server" Text="<%$ Resources:resources2t1x %>" /></p>
<p><asp:Localize ID="resources2t1" runat="server" Text="<%$ Resources:resources2t1 %>" /></p>
<ul>
<li><asp:Localize ID="resources2t1a" runat="server" Text="<%$ Resources:resources2t1a %>" /></li>
<li><asp:Localize ID="resources2t1b" runat="server" Text="<%$ Resources:resources2t1b %>" /></li>
<li><asp:Localize ID="resources2t1c" runat="server" Text="<%$ Resources:resources2t1c %>" /></li>
<li><asp:Localize ID="resources2t1d" runat="server" Text="<%$ Resources:resources2t1d %>" /></li>
<li><asp:Localize ID="resources2t1e" runat="server" Text="<%$ Resources:resources2t1e %>" /></li>
<li><asp:Localize ID="resources2t1f" runat="server" Text="<%$ Resources:resources2t1f %>" /></li>
<li><asp:Localize ID="resources2t1g" runat="server" Text="<%$ Resources:resources2t1g %>" /></li>
<li><asp:Localize ID="resources2t1h" runat="server" Text="<%$ Resources:resources2t1h %>" /></li>
<li><asp:Localize ID="resources2t1i" runat="server" Text="<%$ Resources:resources2t1i %>" /></li>
<li><asp:Localize ID="resources2t1j" runat="server" Text="<%$ Resources:resources2t1j %>" /></li>
<li><asp:Localize ID="resources2t1k" runat="server" Text="<%$ Resources:resources2t1k %>" /></li>
<li><asp:Localize ID="resources2t1m" runat="server" Text="<%$ Resources:resources2t1m %>" /></li>
<li><asp:Localize ID="resources2t1n" runat="server" Text="<%$ Resources:resources2t1n %>" /></li>
<li><asp:Localize ID="resources2t1o" runat="server" Text="<%$ Resources:resources2t1o %>" /></li>
</ul>
<p><asp:Localize ID="resources2t1p" runat="server" Text="<%$ Resources:resources2t1p %>" /> <asp:Localize ID="resources21p2" runat="server" Text="<%$ Resources:resources21p2 %>" /> <asp:Localize ID="resources2t1q" runat="server" Text="<%$ Resources:resources2t1q %>" /></p>
<h3><asp:Localize ID="resources2e1" runat="server" Text="<%$ Resources:resources2e1 %>" /></h3>
<ul>
<li><asp:Localize ID="resources2e1a" runat="server" Text="<%$ Resources:resources2e1a %>" /></li>
<li><asp:Localize ID="resources2e1b" runat="server" Text="<%$ Resources:resources2e1b %>" /></li>
<li><asp:Localize ID="resources2e1c" runat="server" Text="<%$ Resources:resources2e1c %>" /></li>
<li><asp:Localize ID="resources2e1d" runat="server" Text="<%$ Resources:resources2e1d %>" /></li>
<li><asp:Localize ID="resources2e1f" runat="server" Text="<%$ Resources:resources2e1f %>" /></li>
<li><asp:Localize ID="resources2e1g" runat="server" Text="<%$ Resources:resources2e1g %>" /></li>
<li><asp:Localize ID="resources2e1h" runat="server" Text="<%$ Resources:resources2e1h %>" /></li>
<li><asp:Localize ID="resources2e1i" runat="server" Text="<%$ Resources:resources2e1i %>" /></li>
<li><asp:Localize ID="resources2e1j" runat="server" Text="<%$ Resources:resources2e1j %>" /></li>
</ul>
<h3><asp:Localize ID="Localize5" runat="server" Text="<%$ Resources:Localize5 %>" /></h3>
<p><asp:Localize ID="Localize6" runat="server" Text="<%$ Resources:Localize6 %>" /></p>
<table>
<tr><th><asp:Localize ID="Localize7" runat="server" Text="<%$ Resources:Localize7 %>" /></th><th><asp:Localize ID="Localize8" runat="server" Text="<%$ Resources:Localize8 %>" /></th></tr>
<tr><td><asp:Localize ID="Localize9" runat="server" Text="<%$ Resources:Localize9 %>" /></td><td><asp:Localize ID="Localize15" runat="server" Text="<%$ Resources:Localize15 %>" /></td></tr>
<tr><td><asp:Localize ID="Localize10" runat="server" Text="<%$ Resources:Localize10 %>" /></td><td><asp:Localize ID="Localize16" runat="server" Text="<%$ Resources:Localize16 %>" /></td></tr>
<tr><td><asp:Localize ID="Localize11" runat="server" Text="<%$ Resources:Localize11 %>" /></td><td><asp:Localize ID="Localize17" runat="server" Text="<%$ Resources:Localize17 %>" /></td></tr>
<tr><td><asp:Localize ID="Localize12" runat="server" Text="<%$ Resources:Localize12 %>" /></td><td><asp:Localize ID="Localize18" runat="server" Text="<%$ Resources:Localize18 %>" /></td></tr>
<tr><td><asp:Localize ID="Localize13" runat="server" Text="<%$ Resources:Localize13 %>" /></td><td><asp:Localize ID="Localize19" runat="server" Text="<%$ Resources:Localize19 %>" /></td></tr>
<tr><td><asp:Localize ID="Localize14" runat="server" Text="<%$ Resources:Localize14 %>" /></td><td><asp:Localize ID="Localize20" runat="server" Text="<%$ Resources:Localize20 %>" /></td></tr>
</table>
<h3><asp:Localize ID="Localize" runat="server" Text="<%$ Resources:Localize %>" /></h3>
<ol>
<li><asp:Localize ID="Localize1" runat="server" Text="<%$ Resources:Localize1 %>" /></li>
<li><asp:Localize ID="Localize2" runat="server" Text="<%$ Resources:Localize2 %>" /></li>
<li><asp:Localize ID="Localize3" runat="server" Text="<%$ Resources:Localize3 %>" /></li>
<li><asp:Localize ID="Localize4" runat="server" Text="<%$ Resources:Localize4 %>" /></li>
</ol>
<p><asp:Localize ID="Localize21" runat="server" Text="<%$ Resources:Localize21 %>" /> <asp:Localize ID="Localize22" runat="server" Text="<%$ Resources:Localize22 %>" /> <asp:Localize ID="Localize23" runat="server" Text="<%$ Resources:Localize23 %>" /></p>
<p><asp:ImageButton ID="imgAlipay" runat="server" AlternateText="Alipay" OnClick="imgAlipay_Click0" />
<asp:ImageButton ID="imgFreeTrial" runat="server" AlternateText="Free Trial" OnClick="imgFreeTrial_Click" /></p>
<p><asp:Localize ID="Localize25" runat="server" Text="<%$ Resources:Localize25 %>" /></p>
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</form>
<%-- PayPal: the gateway (setting PayPalUrl) posts its IPN to notify_url with custom = the candidate --%>
<form id="PayPal" action="<%= System.Configuration.ConfigurationManager.AppSettings["PayPalUrl"] %>" method="post" style="<%= style %>">
<input type="hidden" name="cmd" value="_xclick" /><input type="hidden" name="item_name" value="CV Writer" />
<input type="hidden" name="amount" value="6" /><input type="hidden" name="currency_code" value="USD" />
<input type="hidden" name="custom" value="<%= custom %>" /><input type="hidden" name="return" value="<%= return_url %>" />
<input type="hidden" name="notify_url" value="<%= notify_url %>" /><input type="hidden" name="cancel_return" value="<%= cancel_return %>" />
<asp:Localize ID="Localize24" runat="server" Text="<%$ Resources:Localize24 %>" /> <input type="submit" name="paypal" value="<%= GetLocalResourceObject("paypal") %>" />
</form>
<% if (isPaid == "1") { %><p><%= GetLocalResourceObject("enabled") %> <a href="ResumeBuilder/PersonalDetails/<%= pagePersonalInfo %>"><%= GetLocalResourceObject("goOn") %></a></p><% } %>
</body>
</html>
