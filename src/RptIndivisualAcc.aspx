<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RptIndivisualAcc.aspx.cs" Inherits="LorvaFen.RptIndivisualAcc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Customer Accounts</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
