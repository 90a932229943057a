<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProductWiseReportViewer.aspx.cs" Inherits="LorvaFen.ProductWiseReportViewer" %>
<%@ Register Assembly="CrystalDecisions" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Product-wise Purchases</title>
</head>
<body>
    <form id="form1" runat="server">
        <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" />
    </form>
</body>
</html>
