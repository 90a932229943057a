<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="QuotationReportViewer.aspx.cs" Inherits="LorvaFen.QuotationReportViewer" %>
<%@ Register Assembly="CrystalDecisions" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Quotation</title>
</head>
<body>
    <form id="form1" runat="server">
        <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" />
    </form>
</body>
</html>
