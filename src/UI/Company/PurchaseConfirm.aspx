<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.PurchaseConfirm" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<h1>Confirm your purchase</h1>
<p>Postings: <%= jobPostings %>; total: $<%= amount %></p>
<p><input type="checkbox" disabled <%= flash %> /> Flash logo <asp:Label ID="lblFlash" runat="server" />
<input type="checkbox" disabled <%= star %> /> Star <asp:Label ID="lblStart" runat="server" />
<input type="checkbox" disabled <%= bold %> /> Bold <asp:Label ID="lblBold" runat="server" />
<input type="checkbox" disabled <%= color %> /> Color <asp:Label ID="lblColor" runat="server" /></p>
<asp:ImageButton ID="imgAlipay" runat="server" AlternateText="Pay with Alipay" OnClick="imgAlipay_Click" />
<asp:ImageButton ID="imgManualPay" runat="server" AlternateText="Pay by bank transfer" OnClick="imgManualPay_Click" />
<asp:Label ID="lblPaid" runat="server" Visible="false" Text="A manual payment of your company is already recorded." />
</form>
<form id="paypal" action="<%= uRL %>" method="post">
<input type="hidden" name="cmd" value="_xclick" />
<input type="hidden" name="business" value="payments@brilabex.example" />
<input type="hidden" name="item_name" value="Job Posting Service" />
<input type="hidden" name="amount" value="<%= amount %>" />
<input type="hidden" name="currency_code" value="USD" />
<input type="hidden" name="custom" value="<%= HttpUtility.HtmlAttributeEncode(custom) %>" />
<input type="hidden" name="notify_url" value="<%= System.Configuration.ConfigurationManager.AppSettings["SiteURL"] %>/en/UI/Payment/Notify.aspx" />
<input type="hidden" name="return" value="<%= System.Configuration.ConfigurationManager.AppSettings["SiteURL"] %>/en/UI/Payment/Success.aspx" />
<input type="hidden" name="cancel_return" value="<%= System.Configuration.ConfigurationManager.AppSettings["SiteURL"] %>/en/UI/Payment/Fail.aspx" />
<input type="submit" name="paypalSubmit" value="Pay with PayPal" />
</form>
</body>
</html>
