<%@ Page Title="Menu" Language="C#" MasterPageFile="~/Main.Master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>Choose a page from the menu.</p>
</asp:Content>
