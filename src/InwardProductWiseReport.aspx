<%@ Page Title="Product-wise Purchases" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="InwardProductWiseReport.aspx.cs" Inherits="LorvaFen.InwardProductWiseReport" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function openPopUp() { window.open('ProductWiseReportViewer.aspx', 'ProductWiseReport'); }
    </script>
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" />
    <asp:Panel ID="Panel2" runat="server">
        <asp:Panel ID="Panel1" runat="server">
            Product-wise Purchases
            <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
                    <asp:Label ID="lblError" runat="server"></asp:Label>
                </ContentTemplate></asp:UpdatePanel>
                Branch
                <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                    <asp:DropDownList ID="dpdBranchId" runat="server"></asp:DropDownList>
                </ContentTemplate></asp:UpdatePanel>
                Product
                <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                    <asp:DropDownList ID="dpdProduct" runat="server"></asp:DropDownList>
                    <asp:Button ID="btnshowreport0" runat="server" Text="Show Report" OnClick="btnshowreport0_Click1" />
                </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></asp:UpdatePanel>
        </asp:Panel>
    </asp:Panel>
</asp:Content>
