<%@ Page Title="Sales" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="OutwardTransaction.aspx.cs" Inherits="LorvaFen.OutwardTransaction" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <style type="text/css">.hidden { display:none; }</style>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false"></asp:ScriptManager>
    <asp:Panel ID="Panel2" runat="server">
        <asp:UpdatePanel ID="UpdatePanel31" runat="server"><ContentTemplate>
            <asp:Label ID="lblError1" runat="server"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:UpdatePanel ID="UpdatePanel34" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtOutWardIdSearch" runat="server"></asp:TextBox>
            <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtOutWardIdSearch" WatermarkText="Sales Id"></cc1:TextBoxWatermarkExtender>
        </ContentTemplate></asp:UpdatePanel>
        <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
        <%-- Of the two handlers the code has for this list, SelectedIndexChanged1 filters the branch's sales, as the list shows them. --%>
        Delivery <asp:DropDownList ID="chkDelivrysrch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkDelivrysrch_SelectedIndexChanged1">
            <asp:ListItem Value="">Select</asp:ListItem>
            <asp:ListItem>Pending</asp:ListItem>
            <asp:ListItem>Delivered</asp:ListItem>
        </asp:DropDownList>
        <asp:UpdatePanel ID="UpdatePanel5we" runat="server"><ContentTemplate>
            <asp:LinkButton ID="lbAddRec" runat="server" OnClick="lbAddRec_Click">Add Record</asp:LinkButton>
            <asp:HiddenField ID="HiddenField1" runat="server" OnValueChanged="HiddenField1_ValueChanged" />
            <cc1:ModalPopupExtender ID="ModalPopupExtender2" runat="server" TargetControlID="HiddenField1" PopupControlID="Panel1"></cc1:ModalPopupExtender>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:GridView ID="GvMaster" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="5"
                OnPageIndexChanging="GvMaster_PageIndexChanging" OnSorting="GvMaster_Sorting" OnSelectedIndexChanged="GvMaster_SelectedIndexChanged" OnRowEditing="GvMaster_RowEditing">
                <Columns>
                    <asp:BoundField DataField="OutWardId" HeaderText="Sales Id" SortExpression="OutWardId" />
                    <asp:BoundField DataField="OutWardDate" HeaderText="Date" SortExpression="OutWardDate" DataFormatString="{0:dd/MM/yyyy}" />
                    <asp:BoundField DataField="CustomerName" HeaderText="Customer" SortExpression="CustomerName" />
                    <asp:BoundField DataField="NetAmount" HeaderText="Net Amount" SortExpression="NetAmount" />
                    <asp:BoundField DataField="Narration" HeaderText="Narration" SortExpression="Narration" />
                    <asp:BoundField DataField="TotalAmount" HeaderText="Total Amount" SortExpression="TotalAmount" />
                    <asp:BoundField DataField="TotalQuantity" HeaderText="Total Quantity" SortExpression="TotalQuantity" />
                    <asp:TemplateField HeaderText="Delivery" SortExpression="DeliveryStatus"><ItemTemplate>
                        <asp:DropDownList ID="chkdelvry" runat="server" SelectedValue='<%# Bind("DeliveryStatus") %>'>
                            <asp:ListItem>Pending</asp:ListItem>
                            <asp:ListItem>Delivered</asp:ListItem>
                        </asp:DropDownList>
                    </ItemTemplate></asp:TemplateField>
                    <asp:BoundField DataField="DiscAmount" HeaderText="Discount" SortExpression="DiscAmount" />
                    <asp:BoundField DataField="DeliveryDate" HeaderText="Delivery Date" SortExpression="DeliveryDate" DataFormatString="{0:dd/MM/yyyy}" />
                    <asp:BoundField DataField="Address" ItemStyle-CssClass="hidden" HeaderStyle-CssClass="hidden" />
                    <asp:BoundField DataField="Type" ItemStyle-CssClass="hidden" HeaderStyle-CssClass="hidden" />
                    <asp:BoundField DataField="CustomerID" ItemStyle-CssClass="hidden" HeaderStyle-CssClass="hidden" />
                    <asp:TemplateField><ItemTemplate>
                        <asp:ImageButton ID="btnEdit" runat="server" AlternateText="Edit" OnClick="btnEdit_Click" />
                        <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" />
                    </ItemTemplate></asp:TemplateField>
                    <asp:CommandField ShowSelectButton="true" SelectText="Update Delivery" />
                </Columns>
            </asp:GridView>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate>
            Go to page <asp:DropDownList ID="dpdGTP" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdGTP_SelectedIndexChanged"></asp:DropDownList>
            Rows per page <asp:DropDownList ID="dpdRC" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdRC_SelectedIndexChanged"></asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel4dsds" runat="server"><ContentTemplate>
        <asp:Panel ID="Panel1" runat="server" OnLoad="Panel1_Load">
            <asp:Label ID="lblRecord" runat="server"></asp:Label>
            <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
            <asp:UpdatePanel ID="UpdatePanel33" runat="server"><ContentTemplate>
                <asp:Label ID="lblError" runat="server"></asp:Label>
                <asp:Label ID="lblUserId" runat="server" style="display:none"></asp:Label>
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="Label6" runat="server" Text="Payment Mode"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                <asp:DropDownList ID="dpdPaymentMode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdPaymentMode_SelectedIndexChanged"></asp:DropDownList>
                Sales Id <asp:Label ID="lblOutWardId" runat="server"></asp:Label>
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="Label1" runat="server" Text="Date"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel22" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtOutWardDate" runat="server" AutoPostBack="true" OnTextChanged="txtOutWardDate_TextChanged"></asp:TextBox>
                <cc1:CalendarExtender ID="txtOutWardDate_CalendarExtender" runat="server" TargetControlID="txtOutWardDate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="lblcustname" runat="server" Text="Customer"></asp:Label>
            <asp:Label ID="Label2" runat="server" Text=":"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                <asp:DropDownList ID="dpdCustomerID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdCustomerID_SelectedIndexChanged"></asp:DropDownList>
                <asp:Button ID="btnOther" runat="server" Text="Other" OnClick="btnOther_Click" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="lbladdress" runat="server" Text="Address"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel13" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtAddress" runat="server" OnTextChanged="txtAddress_TextChanged"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtOtherCust" runat="server" AutoPostBack="true" OnTextChanged="txtOtherCust_TextChanged"></asp:TextBox>
                <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender2" runat="server" TargetControlID="txtOtherCust" WatermarkText="Customer Name"></cc1:TextBoxWatermarkExtender>
                <asp:Button ID="btnHide" runat="server" Text="Hide" OnClick="btnHide_Click" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="lblrefname" runat="server" Text="Reference"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel123" runat="server"><ContentTemplate>
                <asp:DropDownList ID="dpdRef" runat="server" OnSelectedIndexChanged="dpdRef_SelectedIndexChanged1"></asp:DropDownList>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel23" runat="server"><ContentTemplate>
                <asp:Label ID="Label4" runat="server" Text="Sales Person"></asp:Label>
                <asp:UpdatePanel ID="UpdatePanel41" runat="server"><ContentTemplate>
                    <asp:DropDownList ID="dpdSalesPerson" runat="server"></asp:DropDownList>
                </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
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
                                <asp:TemplateField HeaderText="Description"><ItemTemplate>
                                    <asp:TextBox ID="txtDescription" runat="server" OnTextChanged="txtDescription_TextChanged"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Quantity"><ItemTemplate>
                                    <asp:TextBox ID="txtQuantity" runat="server" AutoPostBack="true" OnTextChanged="txtQuantity_TextChanged"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Loose"><ItemTemplate>
                                    <asp:TextBox ID="txtLoose" runat="server" AutoPostBack="true" OnTextChanged="txtLoose_TextChanged"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Rate"><ItemTemplate>
                                    <asp:TextBox ID="txtRate" runat="server" AutoPostBack="true" OnTextChanged="txtRate_TextChanged"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Disc %"><ItemTemplate>
                                    <asp:TextBox ID="txtDiscountPer" runat="server" AutoPostBack="true" OnTextChanged="txtDiscountPer_TextChanged"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Amount"><ItemTemplate>
                                    <asp:TextBox ID="txtAmount" runat="server" AutoPostBack="true" OnTextChanged="txtAmount_TextChanged"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Stock Qty"><ItemTemplate>
                                    <asp:TextBox ID="txtOpeningQty" runat="server" ReadOnly="true"></asp:TextBox>
                                </ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Stock Loose"><ItemTemplate>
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
            <asp:Label ID="Label3" runat="server" Text="Total Quantity / Amount"></asp:Label>
            <asp:TextBox ID="txtTotQuantity" runat="server" ReadOnly="true"></asp:TextBox>
            <asp:TextBox ID="txtTotalAmt" runat="server" ReadOnly="true"></asp:TextBox>
            <asp:Label ID="lblCustID" runat="server" style="display:none"></asp:Label>
            Discount <asp:TextBox ID="txtDiscAmount" runat="server" AutoPostBack="true" OnTextChanged="txtDiscAmount_TextChanged"></asp:TextBox>
            Narration <asp:TextBox ID="txtNarration" runat="server" OnTextChanged="txtNarration_TextChanged"></asp:TextBox>
            Net Total <asp:TextBox ID="txtNetTotal" runat="server" OnTextChanged="txtNetTotal_TextChanged"></asp:TextBox>
            VAT % <asp:TextBox ID="txtVat" runat="server" AutoPostBack="true" OnTextChanged="txtVat_TextChanged"></asp:TextBox>
            <asp:UpdatePanel ID="UpdatePanelchkDelievery" runat="server"><ContentTemplate>
                Delivery Date <asp:TextBox ID="txtdeliverydate" runat="server"></asp:TextBox>
                <cc1:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtdeliverydate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
                <asp:DropDownList ID="chkdelvry" runat="server">
                    <asp:ListItem>Pending</asp:ListItem>
                    <asp:ListItem>Delivered</asp:ListItem>
                </asp:DropDownList>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="Pay" runat="server" Text="Payment" />
                </ContentTemplate></asp:UpdatePanel>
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
