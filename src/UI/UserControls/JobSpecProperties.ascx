<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.JobSpecProperties" %>
<input type="checkbox" id="organizationalAttributes" runat="server" />
<input type="checkbox" id="reportingStructure" runat="server" />
<input type="checkbox" id="jobResponsibilities" runat="server" />
<input type="checkbox" id="personalCharacter" runat="server" />
<input type="checkbox" id="winningAttributes" runat="server" />
<input type="checkbox" id="formatQualifications" runat="server" />
<input type="checkbox" id="progressionProspect" runat="server" />
<input type="checkbox" id="compensation" runat="server" />
<input type="checkbox" id="buildAdCopy" runat="server" />
<input type="checkbox" id="keyCriteria" runat="server" />
<input type="radio" id="status0" runat="server" />
<input type="radio" id="status1" runat="server" />
<input type="radio" id="status2" runat="server" />
<input type="radio" id="status3" runat="server" />
<input type="hidden" id="status" runat="server" />
<input type="checkbox" id="candidates" runat="server" />
<input type="checkbox" id="jobGoals" runat="server" />
<asp:PlaceHolder ID="plhStatus" runat="server" />
