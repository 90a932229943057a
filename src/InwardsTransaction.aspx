<%@ Page Title="Purchases" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="InwardsTransaction.aspx.cs" Inherits="LorvaFen.InwardsTransaction" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:Panel ID="Panel2" runat="server">
        <asp:UpdatePanel ID="UpdatePanel31" runat="server"><ContentTemplate>
            <asp:Label ID="lblError1" runat="server"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtInwardsIdSearch" runat="server"></asp:TextBox>
            <cc1:TextBoxWatermarkExtender ID="txtBillNoSearch_TextBoxWatermarkExtender" runat="server" TargetControlID="txtInwardsIdSearch" WatermarkText="Inwards Id"></cc1:TextBoxWatermarkExtender>
        </ContentTemplate></asp:UpdatePanel>
        <asp:Button ID="btnreset" runat="server" Text="Reset" OnClick="btnreset_Click1" />
        <asp:UpdatePanel ID="UpdatePanel5we" runat="server"><ContentTemplate>
            <asp:LinkButton ID="lbAddRec" runat="server" OnClick="lbAddRec_Click">Add Record</asp:LinkButton>
            <asp:HiddenField ID="HiddenField1" runat="server" OnValueChanged="HiddenField1_ValueChanged" />
            <cc1:ModalPopupExtender ID="ModalPopupExtender2" runat="server" TargetControlID="HiddenField1" PopupControlID="Panel1"></cc1:ModalPopupExtender>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:GridView ID="GvMaster" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="5"
                OnPageIndexChanging="GvMaster_PageIndexChanging" OnSorting="GvMaster_Sorting">
                <Columns>
                    <asp:BoundField DataField="InwardsId" HeaderText="Inwards Id" SortExpression="InwardsId" />
                    <asp:BoundField DataField="InwardsDate" HeaderText="Date" SortExpression="InwardsDate" DataFormatString="{0:dd/MM/yyyy}" />
                    <asp:BoundField DataField="SupplierName" HeaderText="Supplier" SortExpression="SupplierName" HtmlEncode="false" />
                    <asp:BoundField DataField="Narration" HeaderText="Narration" SortExpression="Narration" HtmlEncode="false" />
                    <asp:BoundField DataField="TotalAmount" HeaderText="Total Amount" SortExpression="TotalAmount" />
                    <asp:BoundField DataField="TotalQuantity" HeaderText="Total Quantity" SortExpression="TotalQuantity" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:ImageButton ID="btnEdit" runat="server" AlternateText="Edit" OnClick="btnEdit_Click" />
                            <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate>
            Go to page <asp:DropDownList ID="dpdGTP" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdGTP_SelectedIndexChanged"></asp:DropDownList>
            Rows per page <asp:DropDownList ID="dpdRC" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdRC_SelectedIndexChanged"></asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel4dsds" runat="server"><ContentTemplate>
        <asp:Panel ID="Panel1" runat="server">
            <asp:Label ID="lblRecord" runat="server"></asp:Label>
            <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
            <asp:UpdatePanel ID="UpdatePanel33" runat="server"><ContentTemplate>
                <asp:Label ID="lblError" runat="server"></asp:Label>
                <asp:Label ID="lblUserID" runat="server" style="display:none"></asp:Label>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                Inwards Id <asp:Label ID="lblInwardsId" runat="server"></asp:Label>
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="Label4" runat="server" Text="Date"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanelsdds4" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtDate" runat="server" OnTextChanged="txtDate_TextChanged"></asp:TextBox>
                <cc1:CalendarExtender ID="txtDate_CalendarExtender" runat="server" TargetControlID="txtDate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="Label2" runat="server" Text="Supplier"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                <asp:DropDownList ID="dpdSupplierName" runat="server" OnSelectedIndexChanged="dpdSupplierName_SelectedIndexChanged"></asp:DropDownList>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel22" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel23" runat="server"><ContentTemplate>
                    <asp:Panel ID="PanelProduct" runat="server">
                        <asp:GridView ID="gvProducts" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvProducts_RowDataBound">
                            <Columns>
                                <asp:TemplateField HeaderText="Product Id"><ItemTemplate>
                                    <asp:TextBox ID="txtProductID" runat="server" ReadOnly="true" OnTextChanged="txtProductID_TextChanged"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Product Code"><ItemTemplate>
                                    <asp:TextBox ID="txtProductCode" runat="server" AutoPostBack="true" OnTextChanged="txtProductCode_TextChanged"></asp:TextBox>
                                    <cc1:AutoCompleteExtender ID="txtProductCode_AutoCompleteExtender" runat="server" TargetControlID="txtProductCode" ServiceMethod="GetProductCode" MinimumPrefixLength="1"></cc1:AutoCompleteExtender>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Product Name"><ItemTemplate>
                                    <asp:TextBox ID="txtProductName" runat="server" ReadOnly="true" OnTextChanged="txtProductName_TextChanged"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Quantity"><ItemTemplate>
                                    <asp:TextBox ID="txtQuantity" runat="server" AutoPostBack="true" OnTextChanged="txtQuantity_TextChanged"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Rate"><ItemTemplate>
                                    <asp:TextBox ID="txtRate" runat="server" AutoPostBack="true" OnTextChanged="txtRate_TextChanged"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Amount"><ItemTemplate>
                                    <asp:TextBox ID="txtAmount" runat="server" AutoPostBack="true" OnTextChanged="txtAmount_TextChanged"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Opening Qty"><ItemTemplate>
                                    <asp:TextBox ID="txtOpeningQty" runat="server" ReadOnly="true"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Opening Loose"><ItemTemplate>
                                    <asp:TextBox ID="txtOpeningLoose" runat="server" ReadOnly="true"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Closing Qty"><ItemTemplate>
                                    <asp:TextBox ID="txtClosingQty" runat="server" ReadOnly="true"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Closing Loose"><ItemTemplate>
                                    <asp:TextBox ID="txtClosingLoose" runat="server" ReadOnly="true"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField><ItemTemplate>
                                    <asp:ImageButton ID="ImgBtnPlus" runat="server" AlternateText="+" OnClick="ImgBtnPlus_Click" />
                                    <asp:ImageButton ID="ImgBtnDelete" runat="server" AlternateText="x" OnClick="ImgBtnDelete_Click" />
                                </ItemTemplate></asp:TemplateField>
                            </Columns>
                        </asp:GridView>
                    </asp:Panel>
                </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="Label3" runat="server" Text="Total Quantity"></asp:Label>
            <asp:Label ID="Label6" runat="server" Text="Total Amount"></asp:Label>
            <asp:TextBox ID="txtTotQuantity" runat="server" ReadOnly="true"></asp:TextBox>
            <asp:TextBox ID="txtTotalAmt" runat="server" ReadOnly="true"></asp:TextBox>
            Narration <asp:TextBox ID="txtNarration" runat="server"></asp:TextBox>
            <asp:HiddenField ID="HiddenField2" runat="server" />
            <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel30" runat="server"><ContentTemplate>
                    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
                    <asp:Button ID="btnCancel1" runat="server" Text="Cancel" OnClick="btnCancel1_Click" />
                </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate>
                <asp:Label ID="lblITId" runat="server" style="display:none"></asp:Label>
                <asp:Label ID="lblEditId" runat="server" style="display:none"></asp:Label>
                <asp:Label ID="lblBranchId" runat="server" style="display:none"></asp:Label>
                <asp:Label ID="lblluser" runat="server" style="display:none"></asp:Label>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
            </ContentTemplate></asp:UpdatePanel>
        </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel21" runat="server"><ContentTemplate>
        <asp:LinkButton ID="lnkMsg" runat="server"></asp:LinkButton>
        <cc1:ModalPopupExtender ID="ModalPopupExtenderMsg" runat="server" TargetControlID="lnkMsg" PopupControlID="PanelMessage" OkControlID="Button1"></cc1:ModalPopupExtender>
        <asp:Panel ID="PanelMessage" runat="server">
            <asp:Label ID="lblheader" runat="server"></asp:Label>
            <asp:Label ID="lblMessage" runat="server"></asp:Label>
            <asp:Button ID="Button1" runat="server" Text="OK" OnClick="Button1_Click" />
        </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
