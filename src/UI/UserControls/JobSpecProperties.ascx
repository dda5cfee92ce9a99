<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.JobSpecProperties" %>
<input type="checkbox" id="organizationalAttributes" runat="server" />
<input type="checkbox" id="reportingStructure" runat="server" />
<input type="checkbox" id="jobGoals" runat="server" /> Job goals<br />
<input type="checkbox" id="jobResponsibilities" runat="server" /> Job responsibilities<br />
<input type="checkbox" id="winningAttributes" runat="server" /> Professional experience and winning attributes<br />
<input type="checkbox" id="personalCharacter" runat="server" /> Personal characteristics<br />
<input type="checkbox" id="formatQualifications" runat="server" /> Qualifications and languages<br />
<input type="checkbox" id="progressionProspect" runat="server" />
<input type="checkbox" id="compensation" runat="server" /> Compensation and benefits<br />
<input type="checkbox" id="buildAdCopy" runat="server" /> Job advertisement<br />
<input type="checkbox" id="keyCriteria" runat="server" /> Key selection criteria<br />
<input type="checkbox" id="candidates" runat="server" /> Candidates (long list)<br />
<asp:PlaceHolder ID="plhStatus" runat="server">
<input type="radio" id="status0" runat="server" />
<input type="radio" id="status1" runat="server" />
<input type="radio" id="status2" runat="server" />
<input type="radio" id="status3" runat="server" />
<input type="hidden" id="status" runat="server" />
</asp:PlaceHolder>
