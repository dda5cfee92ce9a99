<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.CompanyProfessionalExp" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<script type="text/javascript" src="/en/UI/Company/NewJob/jobspec.js"></script>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
Professional experience: <asp:ListBox ID="lstProfExperience" runat="server" ClientIDMode="Static" SelectionMode="Multiple" /> <input type="button" value="Add" onclick="moveSelected('lstProfExperience','lstSelectedProfExp')" />
Selected experience: <asp:ListBox ID="lstSelectedProfExp" runat="server" ClientIDMode="Static" SelectionMode="Multiple" /> <input type="button" value="Remove" onclick="removeSelected('lstSelectedProfExp')" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
Years of experience, at least: <asp:DropDownList ID="cboYearFrom" runat="server"><asp:ListItem>0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem><asp:ListItem>13</asp:ListItem><asp:ListItem>14</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>16</asp:ListItem><asp:ListItem>17</asp:ListItem><asp:ListItem>18</asp:ListItem><asp:ListItem>19</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>21</asp:ListItem><asp:ListItem>22</asp:ListItem><asp:ListItem>23</asp:ListItem><asp:ListItem>24</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>26</asp:ListItem><asp:ListItem>27</asp:ListItem><asp:ListItem>28</asp:ListItem><asp:ListItem>29</asp:ListItem><asp:ListItem>30</asp:ListItem></asp:DropDownList>
<asp:Image ID="imgQuestion" runat="server" />
<input type="hidden" id="hdSelectedProfExp" runat="server" ClientIDMode="Static" /><input type="hidden" name="hdSelectedProfExp" />
<asp:Repeater ID="ObjectivesResponsibilitiesRepeater" runat="server" />
<asp:Label ID="lblPositionDescription" runat="server" />
<asp:CustomValidator ID="validatelstSelectedProfExp" runat="server" ErrorMessage="*" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
