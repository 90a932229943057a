<%@ Page Title="Supplier Account" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="InwardAccountRpt.aspx.cs" Inherits="LorvaFen.InwardAccountRpt" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" />
    <asp:Panel ID="Panel2" runat="server">
        <asp:Panel ID="Panel1" runat="server">
            Supplier Account
            <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
                    <asp:Label ID="lblError" runat="server"></asp:Label>
                </ContentTemplate></asp:UpdatePanel>
                Branch
                <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                    <asp:DropDownList ID="dpdBranchId" runat="server" OnSelectedIndexChanged="dpdBranchId_SelectedIndexChanged"></asp:DropDownList>
                </ContentTemplate></asp:UpdatePanel>
                Supplier
                <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                    <asp:DropDownList ID="dpdSupplierName1" runat="server"></asp:DropDownList>
                    <asp:Button ID="btnShowReport" runat="server" Text="Show Report" OnClick="btnShowReport_Click" />
                </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></asp:UpdatePanel>
        </asp:Panel>
    </asp:Panel>
</asp:Content>
