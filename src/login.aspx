<%@ Page Title="Login" Language="C#" MasterPageFile="~/Login.master" AutoEventWireup="true" CodeBehind="Login1.aspx.cs" Inherits="LorvaFen.Login1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:Panel ID="Panel1" runat="server">
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:Label ID="lblError" runat="server"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
        <p>User Id
        <asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtUserId" runat="server"></asp:TextBox>
        </ContentTemplate></asp:UpdatePanel></p>
        <p>Password
        <asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtPassword" runat="server" TextMode="Password"></asp:TextBox>
        </ContentTemplate></asp:UpdatePanel></p>
        <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
            <asp:Button ID="btnOk" runat="server" Text="Login" OnClick="btnOk_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
</asp:Content>
