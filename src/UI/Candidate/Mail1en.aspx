<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Candidate.Mail1En" %>
<html>
<body>
<p>Dear ${name},</p>
<p>Thank you for asking for a sample 2030CV. Here it is:</p>
<p><img src="${img}" width="${imgWidth}" height="${imgHeight}" alt="Sample CV" /></p>
<p><a href="${url}">View more sample CVs</a> | <a href="${url2}">Learn about BrilaBex</a> | <a href="${url3}">Write your own 2030CV</a></p>
<p>BrilaBex</p>
</body>
</html>
