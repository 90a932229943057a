<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SupplierOutstandingReportViewer.aspx.cs" Inherits="LorvaFen.SupplierOutstandingReportViewer" %>
<%@ Register Assembly="CrystalDecisions" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Supplier Outstanding</title>
</head>
<body>
    <form id="form1" runat="server">
        <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" />
    </form>
</body>
</html>
