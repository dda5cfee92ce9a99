<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.ResumeAbridgedSummary" %>
<asp:DataGrid ID="dgEducation" runat="server" AutoGenerateColumns="true" />
<asp:DataGrid ID="dgExp" runat="server" AutoGenerateColumns="true" OnItemDataBound="dgExp_ItemDataBound" />
