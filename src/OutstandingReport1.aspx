<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OutstandingReport1.aspx.cs" Inherits="LorvaFen.OutstandingReport1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Outstanding Report</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
