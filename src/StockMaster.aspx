<%@ Page Title="Stock" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="StockMaster.aspx.cs" Inherits="LorvaFen.StockMaster" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // The stock panel is the popup of ModalPopupExtender2, opened from lbAddRec; HiddenField2
        // "ABC" keeps it open across postbacks until btnClose/btnCancel1 set "XYZ".
        function ShowStock() {
            var h = document.getElementById('<%= HiddenField2.ClientID %>'), p = document.getElementById('<%= Panel1.ClientID %>');
            if (h) h.value = 'ABC';
            if (p) p.style.display = '';
            return false;
        }
        window.onload = function () {
            var h = document.getElementById('<%= HiddenField2.ClientID %>');
            if (h && h.value == 'ABC') ShowStock();
        };
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:Panel ID="Panel2" runat="server">
        <asp:UpdatePanel ID="UpdatePanel31" runat="server"><ContentTemplate>
            <asp:Label ID="lblError1" runat="server"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
        <asp:Button ID="btnSearch" runat="server" Text="Search" />
        <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtInwardsIdSearch" runat="server"></asp:TextBox>
            <cc1:TextBoxWatermarkExtender ID="txtBillNoSearch_TextBoxWatermarkExtender" runat="server" TargetControlID="txtInwardsIdSearch" WatermarkText="Search"></cc1:TextBoxWatermarkExtender>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel5we" runat="server"><ContentTemplate>
            <asp:LinkButton ID="lbAddRec" runat="server" OnClientClick="return ShowStock();">Stock</asp:LinkButton>
            <asp:HiddenField ID="HiddenField1" runat="server" />
            <cc1:ModalPopupExtender ID="ModalPopupExtender2" runat="server" TargetControlID="lbAddRec" PopupControlID="Panel1"></cc1:ModalPopupExtender>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:GridView ID="GvMaster" runat="server"></asp:GridView>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate>
            <asp:DropDownList ID="dpdGTP" runat="server"></asp:DropDownList>
            <asp:DropDownList ID="dpdRC" runat="server"></asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel4dsds" runat="server"><ContentTemplate>
    <asp:Panel ID="Panel1" runat="server">
        <asp:Label ID="lblRecord" runat="server" Text="Stock"></asp:Label>
        <asp:Label ID="Label6" runat="server"></asp:Label>
        <asp:Button ID="btnClose" runat="server" Text="X" OnClick="btnClose_Click" />
        <asp:UpdatePanel ID="UpdatePanel33" runat="server"><ContentTemplate>
            <asp:Label ID="lblError" runat="server"></asp:Label>
            <asp:Label ID="lblUserID" runat="server" style="display:none"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
        <asp:Label ID="Label4" runat="server" style="display:none"></asp:Label>
        <asp:UpdatePanel ID="UpdatePanelsdds4" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtDate" runat="server"></asp:TextBox>
            <cc1:CalendarExtender ID="txtDate_CalendarExtender" runat="server" TargetControlID="txtDate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
        </ContentTemplate></asp:UpdatePanel>
        <p>Branch
        <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
            <asp:DropDownList ID="dpdSelectBranch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdSelectBranch_SelectedIndexChanged"></asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel></p>
        <p>Product
        <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
            <asp:DropDownList ID="dpdProduct" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdProduct_SelectedIndexChanged"></asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel></p>
        <asp:Panel ID="PanelProduct" runat="server">
            <asp:GridView ID="gvProducts" runat="server" AutoGenerateColumns="false"
                OnRowDataBound="gvProducts_RowDataBound" OnSelectedIndexChanged="gvProducts_SelectedIndexChanged">
                <Columns>
                    <asp:TemplateField HeaderText="Product Code"><ItemTemplate>
                        <asp:Label ID="lblProductID" runat="server" style="display:none"></asp:Label>
                        <asp:Label ID="lblProductCode" runat="server"></asp:Label>
                    </ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Description"><ItemTemplate>
                        <asp:Label ID="lblProductName" runat="server"></asp:Label>
                    </ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Quantity"><ItemTemplate>
                        <asp:TextBox ID="txtQuantity" runat="server" AutoPostBack="true" CausesValidation="true" OnTextChanged="txtQuantity_TextChanged"></asp:TextBox>
                        <asp:RegularExpressionValidator ID="revQuantity" runat="server" ControlToValidate="txtQuantity" ValidationExpression="\d*" ErrorMessage="Enter Proper Quantity" Display="Dynamic"></asp:RegularExpressionValidator>
                    </ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Loose"><ItemTemplate>
                        <asp:TextBox ID="txtLoose" runat="server" AutoPostBack="true" CausesValidation="true" OnTextChanged="txtLoose_TextChanged"></asp:TextBox>
                        <asp:RegularExpressionValidator ID="revLoose" runat="server" ControlToValidate="txtLoose" ValidationExpression="\d*" ErrorMessage="Enter Proper Loose" Display="Dynamic"></asp:RegularExpressionValidator>
                    </ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
        </asp:Panel>
        <asp:HiddenField ID="HiddenField2" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel30" runat="server"><ContentTemplate>
            <asp:Button ID="btnSave" runat="server" Text="Save" />
            <asp:Button ID="btnCancel1" runat="server" Text="Close" OnClick="btnCancel1_Click" />
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate>
            <asp:Label ID="lblITId" runat="server" style="display:none"></asp:Label>
            <asp:Label ID="lblEditId" runat="server" style="display:none"></asp:Label>
            <asp:Label ID="lblBranchId" runat="server" style="display:none"></asp:Label>
            <asp:Label ID="lblluser" runat="server" style="display:none"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel21" runat="server"><ContentTemplate>
        <asp:LinkButton ID="lnkMsg" runat="server"></asp:LinkButton>
        <cc1:ModalPopupExtender ID="ModalPopupExtenderMsg" runat="server" TargetControlID="lnkMsg" PopupControlID="PanelMessage" OkControlID="Button1"></cc1:ModalPopupExtender>
        <asp:Panel ID="PanelMessage" runat="server">
            <asp:Label ID="lblheader" runat="server"></asp:Label>
            <asp:Label ID="lblMessage" runat="server"></asp:Label>
            <asp:Button ID="Button1" runat="server" Text="OK" />
        </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
