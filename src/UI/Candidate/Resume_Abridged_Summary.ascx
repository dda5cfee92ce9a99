<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.ResumeAbridgedSummary" %>
<h3>Education</h3>
<asp:DataGrid ID="dgEducation" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="degreeName" HeaderText="Degree" /><asp:TemplateColumn HeaderText="Major"><ItemTemplate><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("major"))) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="School"><ItemTemplate><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("schoolProgName"))) %></ItemTemplate></asp:TemplateColumn><asp:BoundColumn DataField="gradYear" HeaderText="Year" />
</Columns>
</asp:DataGrid>
<h3>Experience</h3>
<asp:DataGrid ID="dgExp" runat="server" AutoGenerateColumns="false" OnItemDataBound="dgExp_ItemDataBound">
<Columns>
<asp:TemplateColumn HeaderText="Dates"><ItemTemplate><asp:Label ID="txtDates" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Position"><ItemTemplate><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("positionName"))) %></ItemTemplate></asp:TemplateColumn><asp:TemplateColumn HeaderText="Company"><ItemTemplate><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("hiringDeptName"))) %></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
