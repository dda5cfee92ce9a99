<%@ Page Language="C#" AutoEventWireup="true" Inherits="BrilaBex.zennovex.en.For_CV_Writer" %>
<!DOCTYPE html>
<html><head><title>BrilaBex</title></head>
<body><form id="form1" runat="server"></form></body></html>
