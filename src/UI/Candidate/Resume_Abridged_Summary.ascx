<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.ResumeAbridgedSummary" %>
<h3>Education</h3>
<asp:DataGrid ID="dgEducation" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="degreeName" HeaderText="Degree" /><asp:BoundColumn DataField="major" HeaderText="Major" />
<asp:BoundColumn DataField="schoolProgName" HeaderText="School" /><asp:BoundColumn DataField="gradYear" HeaderText="Year" />
</Columns>
</asp:DataGrid>
<h3>Experience</h3>
<asp:DataGrid ID="dgExp" runat="server" AutoGenerateColumns="false" OnItemDataBound="dgExp_ItemDataBound">
<Columns>
<asp:TemplateColumn HeaderText="Dates"><ItemTemplate><asp:Label ID="txtDates" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="positionName" HeaderText="Position" /><asp:BoundColumn DataField="hiringDeptName" HeaderText="Company" />
</Columns>
</asp:DataGrid>
