<%@ Page Title="Supplier Outstanding" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="NewSupplierOutstandingReport.aspx.cs" Inherits="LorvaFen.NewSupplierOutstandingReport" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function openPopUp() { window.open('SupplierOutstandingReportViewer.aspx', 'SupplierOutstandingReport'); }
    </script>
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" />
    <asp:Panel ID="Panel2" runat="server">
        <asp:Panel ID="Panel1" runat="server">
            Supplier Outstanding
            <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
                    <asp:Label ID="lblError" runat="server"></asp:Label>
                </ContentTemplate></asp:UpdatePanel>
                Branch
                <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                    <asp:DropDownList ID="dpdBranchId" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdBranchId_SelectedIndexChanged"></asp:DropDownList>
                </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></asp:UpdatePanel>
        </asp:Panel>
    </asp:Panel>
</asp:Content>
