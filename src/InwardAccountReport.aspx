<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InwardAccountReport.aspx.cs" Inherits="LorvaFen.InwardAccountReport" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Supplier Accounts</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
